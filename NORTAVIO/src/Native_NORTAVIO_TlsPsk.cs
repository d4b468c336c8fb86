/*
 * Holds a TLS pre-shared key in native form: an identity of up to 255 ANSI characters, 32 inline
 * key bytes, and a pointer-sized size field.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 649 // disable empty field warning
namespace NORTAVIO {
    internal struct Native_NORTAVIO_TlsPsk {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal String m_identity;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] m_psk;
        internal UIntPtr m_pskSize;
    }
}
#pragma warning restore 649
// restore warning
