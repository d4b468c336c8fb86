/*
 * Describes a peripheral device list: a validity flag, an inline table of type and bus-address
 * pairs, and a pointer-sized count.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO {
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_ReaderInfo_PeriphAddr {
        internal byte m_type;        
        internal byte m_busAddr;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_ReaderInfo_PeriphDev {
        [MarshalAs(UnmanagedType.I1)] internal bool m_isValid;
        /// <summary>
        /// Always ten two-byte entries inline. The count field below is a separate value, not the
        /// array length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        internal Native_NORTAVIO_ReaderInfo_PeriphAddr[] m_addresses;
        internal UIntPtr /* nuint */ m_addressesSize;
    }
}
