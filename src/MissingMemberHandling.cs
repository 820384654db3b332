/*
 * Declares whether missing members are ignored or treated as errors.
 */
namespace Newtonsoft.Json
{
    public enum MissingMemberHandling
    {
        Ignore,
        Error
    }
}
