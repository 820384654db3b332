/*
 * Declares two date output formats: ISO style or the Microsoft format.
 */
namespace Newtonsoft.Json
{
    public enum DateFormatHandling
    {
        IsoDateFormat,
        MicrosoftDateFormat
    }
}
