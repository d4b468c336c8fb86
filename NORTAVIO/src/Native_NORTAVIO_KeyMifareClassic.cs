/*
 * An enum key type followed by a key buffer that always marshals as exactly six bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_KeyMifareClassic
    {
        internal KeyMifareClassic.KeyType m_type;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        internal Byte[] m_key;
    }
}
