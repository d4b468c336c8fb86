/*
 * Six raw bytes marshalled inline; the managed array must hold at least six bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_MacAddress
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        internal Byte[] m_array;
    };
}
