/*
 * Declares whether floating-point numbers are parsed as double or decimal.
 */
namespace Newtonsoft.Json
{
    public enum FloatParseHandling
    {
        Double,
        Decimal
    }
}
