/*
 * Declares four requirement levels: default, allow null, always and disallow null.
 */
namespace Newtonsoft.Json
{
    public enum Required
    {
        Default,
        AllowNull,
        Always,
        DisallowNull
    }
}
