/*
 * Holds trace logging options in native form: a time flag, a switch for each output target with
 * the file path and UDP endpoint, and per-component enable flags.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO {
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_TraceLogParameter {
        /// <summary>
        /// I1 marshals each bool as a single byte. The default four-byte BOOL would shift every
        /// later offset.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)] internal bool m_absTime;
        [MarshalAs(UnmanagedType.I1)] internal bool m_logToConsole;
        [MarshalAs(UnmanagedType.I1)] internal bool m_logToFile;
        /// <summary>
        /// ByValTStr reserves 256 ANSI bytes inline, which leaves 255 characters plus the
        /// terminator. By the same rule, the UDP address keeps 39 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] internal String m_logPath;
        [MarshalAs(UnmanagedType.I1)] internal bool m_logToUdp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)] internal String m_logUdpAddress;
        internal int m_logUdpPort;
        [MarshalAs(UnmanagedType.I1)] internal bool m_logToAndroidLogCat;
        [MarshalAs(UnmanagedType.I1)] internal bool m_logFeisp;
        [MarshalAs(UnmanagedType.I1)] internal bool m_logFeispCommunication;
        [MarshalAs(UnmanagedType.I1)] internal bool m_logFeispManager;
        [MarshalAs(UnmanagedType.I1)] internal bool m_logFeispError;
        [MarshalAs(UnmanagedType.I1)] internal bool m_logNortavio;
        [MarshalAs(UnmanagedType.I1)] internal bool m_logNortavioTrace;
        [MarshalAs(UnmanagedType.I1)] internal bool m_logNortavioError;
    }
}
