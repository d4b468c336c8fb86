/*
 * Five native size-type values in fixed order, so the struct is 20 bytes in a 32-bit process and
 * 40 in a 64-bit one.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ConfigParamInfo
    {
        internal UIntPtr m_page;
        internal UIntPtr m_startByte;
        internal UIntPtr m_byteLength;
        internal UIntPtr m_startBit;
        internal UIntPtr m_bitLength;
    };
}
