/*
 * Holds OS and application firmware versions: a validity flag and major, minor and dev bytes for
 * each. All fields are single bytes, so the struct is seven bytes whatever the packing.
 */
using System.Runtime.InteropServices;

namespace NORTAVIO {
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_ReaderInfo_OsFw {
        [MarshalAs(UnmanagedType.I1)] internal bool m_isValid;
        internal byte m_majFwOsVer;
        internal byte m_minFwOsVer;
        internal byte m_devFwOsVer;
        internal byte m_majFwAppVer;
        internal byte m_minFwAppVer;
        internal byte m_devFwAppVer;
    }
}
