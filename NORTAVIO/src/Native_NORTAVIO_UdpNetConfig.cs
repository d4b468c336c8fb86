/*
 * Holds a reader's network configuration record: state, reader type and device id, network type,
 * address strings, port, host and domain names, and two enable flags.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO {
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_UdpNetConfig {
        internal int m_state;
        internal uint m_readerType;
        internal uint m_deviceId;
        internal int m_networkType;
        /// <summary>
        /// Each string is an inline ANSI buffer that holds one character less than SizeConst. The
        /// MAC therefore fits 17 characters, and each 16-byte address fits 15, which is exactly the
        /// length of 255.255.255.255.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
        internal String m_macAddress;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        internal String m_ipAddress;
        internal int m_port;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        internal String m_netMask;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        internal String m_gateway;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal String m_hostname;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal String m_domain;
        [MarshalAs(UnmanagedType.I1)] internal bool m_dhcpEnabled;
        [MarshalAs(UnmanagedType.I1)] internal bool m_hostnameEnabled;
    }
}
