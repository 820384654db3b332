/*
 * Declares three date parsing modes: none, DateTime or DateTimeOffset.
 */
namespace Newtonsoft.Json
{
    public enum DateParseHandling
    {
        None,
        DateTime,
        DateTimeOffset
    }
}
