/*
 * Declares flag values in which IgnoreAndPopulate (3) equals Ignore (1) combined with Populate
 * (2).
 */
using System;

namespace Newtonsoft.Json
{
    [Flags]
    public enum DefaultValueHandling
    {
        Include = 0,
        Ignore = 1,
        Populate = 2,
        IgnoreAndPopulate = 3
    }
}
