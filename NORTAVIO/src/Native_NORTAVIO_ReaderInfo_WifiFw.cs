/*
 * Holds WiFi firmware info: a validity flag, 30 inline data bytes that are always marshalled in
 * full, and a pointer-sized size field.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO {
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_ReaderInfo_WifiFw {
        [MarshalAs(UnmanagedType.I1)] internal bool m_isValid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        internal byte[] m_data;
        internal UIntPtr /* nuint */ m_dataSize;
    }
}
