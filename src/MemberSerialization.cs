/*
 * Declares three member serialization modes: opt-out, opt-in or fields.
 */
namespace Newtonsoft.Json
{
    public enum MemberSerialization
    {
        OptOut,
        OptIn,
        Fields
    }
}
