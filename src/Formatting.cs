/*
 * Declares two output formatting modes: none or indented.
 */
namespace Newtonsoft.Json
{
    public enum Formatting
    {
        None,
        Indented
    }
}
