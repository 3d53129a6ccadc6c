/*
 * Byte-backed enum naming nine value kinds: null, true, false, two floating-point widths, signed
 * and unsigned long, decimal, string.
 */
using System;

namespace MessagePack
{
    internal enum ValueType : byte
    {
        Null,
        True,
        False,
        Float,
        Double,
        Long,
        ULong,
        Decimal,
        String
    }
}
