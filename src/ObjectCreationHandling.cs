/*
 * Declares three object creation modes: auto, reuse or replace.
 */
namespace Newtonsoft.Json
{
    public enum ObjectCreationHandling
    {
        Auto,
        Reuse,
        Replace
    }
}
