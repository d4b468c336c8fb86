/*
 * A peer address in a 16-byte Ansi buffer, so at most 15 characters, followed by a 32-bit port.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_PeerInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        internal string m_ipAddress;
        internal Int32 m_port;
    };
}
