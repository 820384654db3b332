/*
 * Declares flag values; All (3) combines Objects and Arrays, while Auto (4) is a separate bit.
 */
using System;

namespace Newtonsoft.Json
{
    [Flags]
    public enum TypeNameHandling
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = 3,
        Auto = 4
    }
}
