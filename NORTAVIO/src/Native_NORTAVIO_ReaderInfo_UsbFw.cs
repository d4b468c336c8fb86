/*
 * Holds USB firmware info: a validity flag, major, minor and dev version bytes, and a hardware
 * type, five bytes in all.
 */
using System.Runtime.InteropServices;

namespace NORTAVIO {
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_ReaderInfo_UsbFw {
        [MarshalAs(UnmanagedType.I1)] internal bool m_isValid;
        internal byte m_majVer;
        internal byte m_minVer;
        internal byte m_devVer;
        internal byte m_hwType;
    }
}
