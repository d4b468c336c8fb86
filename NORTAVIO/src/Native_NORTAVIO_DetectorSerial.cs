/*
 * Serial-port settings in native layout: the port name fills a fixed 256-byte Ansi buffer ahead of
 * the integer fields and an enum whose width must match native.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_DetectorSerial
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal string m_comPort;			///< Serial port name
        internal Int32 m_busAddress;
        internal Int32 m_mode;
        internal Int32 m_delay;
        internal ReaderInfoPolicy m_readerInfoPolicy;
    };
}
