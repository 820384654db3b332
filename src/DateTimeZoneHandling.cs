/*
 * Declares four time-zone handling modes: local, UTC, unspecified or round-trip kind.
 */
namespace Newtonsoft.Json
{
    public enum DateTimeZoneHandling
    {
        Local,
        Utc,
        Unspecified,
        RoundtripKind
    }
}
