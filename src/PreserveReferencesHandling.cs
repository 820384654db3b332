/*
 * Declares flag values in which All (3) equals Objects (1) combined with Arrays (2).
 */
using System;

namespace Newtonsoft.Json
{
    [Flags]
    public enum PreserveReferencesHandling
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = 3
    }
}
