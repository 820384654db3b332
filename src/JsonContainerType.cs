/*
 * Declares four container kinds: none, object, array and constructor.
 */
namespace Newtonsoft.Json
{
    internal enum JsonContainerType
    {
        None,
        Object,
        Array,
        Constructor
    }
}
