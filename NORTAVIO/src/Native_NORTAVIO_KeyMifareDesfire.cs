/*
 * Authentication mode, a size-type key length and a 24-byte buffer that marshals at full size
 * whatever the length field holds.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_KeyMifareDesfire
    {
        internal KeyMifareDesfire.AuthenticationMode m_authMode;
        internal UIntPtr m_keyLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        internal Byte[] m_key;
    };
}
