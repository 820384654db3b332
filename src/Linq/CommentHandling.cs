/*
 * Declares whether comments are ignored or loaded.
 */
namespace Newtonsoft.Json.Linq
{
    public enum CommentHandling
    {
        Ignore,
        Load
    }
}
