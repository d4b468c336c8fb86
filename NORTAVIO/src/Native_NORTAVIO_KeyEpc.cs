/*
 * A single four-byte key buffer; the managed array must hold at least four bytes to marshal.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_KeyEpc
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        internal Byte[] m_key;
    };
}
