/*
 * Declares three choices for writing floats: as string, as symbol, or as default value.
 */
namespace Newtonsoft.Json
{
    public enum FloatFormatHandling
    {
        String,
        Symbol,
        DefaultValue
    }
}
