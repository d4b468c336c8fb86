/*
 * Three byte fields in native order; byte alignment needs no padding, so the struct is three bytes
 * wide.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_BrmLayout
    {
        internal Byte m_trData1;
        internal Byte m_trData2;
        internal Byte m_trData3;
    };
}
