/*
 * Declares three string escaping modes: default, non-ASCII or HTML.
 */
namespace Newtonsoft.Json
{
    public enum StringEscapeHandling
    {
        Default,
        EscapeNonAscii,
        EscapeHtml
    }
}
