/*
 * Declares three metadata property modes: default, read-ahead or ignore.
 */
namespace Newtonsoft.Json
{
    public enum MetadataPropertyHandling
    {
        Default,
        ReadAhead,
        Ignore
    }
}
