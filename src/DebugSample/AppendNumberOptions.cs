/*
 * Bit flags that choose optional number formatting; combine them with bitwise OR.
 */
using System;

namespace DebugSample
{
    [Flags]
    public enum AppendNumberOptions
    {
        None = 0,
        PositiveSign = (1 << 0),
        NumberGroup = (1 << 1),
    }
}
