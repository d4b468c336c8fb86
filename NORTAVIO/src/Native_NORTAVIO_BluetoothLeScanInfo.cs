/*
 * Receives one Bluetooth LE scan result from native code. The two strings arrive in fixed Ansi
 * buffers of 37 and 33 bytes, so each keeps at most one character less than its size.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_BluetoothLeScanInfo
    {
        internal Int32 m_state;
        internal UInt32 m_readerType;
        internal UInt32 m_deviceId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 37)]
        internal string m_macAddress;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
        internal string m_localName;
    };
}
