/*
 * Listener settings passed to native code by value, in this exact order: a 40-byte Ansi address, a
 * one-byte bool, three 32-bit keep-alive values and a 256-byte identity buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_ListenerParam
    {
        internal Int32 m_listenType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
        internal string m_tcpIpAddress;
        internal Int32 m_tcpPort;
        [MarshalAs(UnmanagedType.I1)]
        internal bool m_isTcpKeepAlive;
        internal Int32 m_tcpKeepIdle;
        internal Int32 m_tcpKeepCount;
        internal Int32 m_tcpKeepInterval;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal string m_tlsPskIdentity;
    };
}
