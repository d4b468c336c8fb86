/*
 * Mirrors a native logging-settings struct field for field so it can be passed by value.
 * Sequential layout, the one-byte bools and the fixed Ansi buffers must all match the native
 * declaration exactly.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_AppLoggingParam
    {
        [MarshalAs(UnmanagedType.I1)]
        internal bool m_logToQueue;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal string m_logToFile;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        internal string m_logToUdpAddr;
        internal Int32 m_logToUdpPort;
        [MarshalAs(UnmanagedType.I1)]
        internal bool m_logToAndroidLogCat;
    };
}
