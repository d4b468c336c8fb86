/*
 * Carries the connection settings for every transport in one by-value struct, so fields for unused
 * transports still take their fixed space. Strings are fixed Ansi buffers: each keeps at most one
 * character less than its size, and longer values are cut short when marshalled.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_Connector
    {
        internal Int32 m_connectType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal string m_comPort;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        internal string m_comFrame;

        internal Int32 m_comBaudrate;
        internal Int32 m_comBusAddress;
        internal UInt32 m_usbDeviceId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal string m_tcpIpAddress;
        internal Int32 m_tcpPort;
        internal Int32 m_tcpConnectTimeout;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal string m_tlsPskIdentity;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 37)]
        internal string m_bluetoothLeMacAddress;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
        internal string m_bluetoothSppMacAddress;

        /// <summary>
        /// Marshalled as one byte, matching a native one-byte bool rather than the default
        /// four-byte form.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        internal bool m_bluetoothSppSecure;

        internal Int32 m_postConnectDelay;
        internal Int32 m_receiveTimeout;
        /// <summary>
        /// Marshals as its underlying integer, whose width must match the native field.
        /// </summary>
        internal ReaderInfoPolicy m_readerInfoPolicy;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        internal string m_username;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        internal string m_password;
    };
}
