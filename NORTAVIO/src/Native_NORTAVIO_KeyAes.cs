/*
 * Key type, a size-type length and a buffer that always marshals as 32 bytes, whatever the length
 * field says.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_KeyAes
    {
        internal KeyAes.AesKeyType m_type;
        internal UIntPtr m_keyLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal Byte[] m_key;
    };
}
