/*
 * Declares two firmware blocks: the RFC firmware with version bytes, hardware, software and trType
 * codes, buffer sizes, revision, assembly, frame support and a config id, and the RF and ISO 7816
 * stack versions.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO {
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_ReaderInfo_RfcFw {
        [MarshalAs(UnmanagedType.I1)] internal bool m_isValid;
        internal byte m_majVer;
        internal byte m_minVer;
        internal byte m_devVer;

        internal byte m_hwType;
        internal byte m_swType;
        internal ushort m_trType;

        /// <summary>
        /// These are pointer-sized, so the offset of every field after this pair depends on process
        /// bitness.
        /// </summary>
        internal UIntPtr /* nuint */ m_rxBufferSize;
        internal UIntPtr /* nuint */ m_txBufferSize;
        internal UInt16 m_uhfTrType;
        internal byte m_readerRevision;
        internal byte m_readerAssembly;
        internal byte m_frameSupport;
        internal Native_NORTAVIO_ConfigId m_configId;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_ReaderInfo_RfStackFw {
        [MarshalAs(UnmanagedType.I1)] internal bool m_isValid;
        internal byte m_rfStackMajVer;
        internal byte m_rfStackMinVer;
        internal byte m_iso7816StackMajVer;
        internal byte m_iso7816StackMinVer;
    }
}
