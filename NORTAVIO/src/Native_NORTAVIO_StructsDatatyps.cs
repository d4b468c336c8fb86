/*
 * Defines the native tag record and its RSSI entry. The tag item holds ID bytes, fields for
 * several tag standards, an inline RSSI table, and model and mask designer data.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 649 // disable empty field warning
namespace NORTAVIO {
    #region BasicBlocks

    /// <summary>
    /// Declared without StructLayout, so C#'s default sequential layout applies. Five Int32 fields
    /// make 20 bytes with no padding under any packing.
    /// </summary>
    internal struct Native_NORTAVIO_RssiItem {
        internal Int32 m_antennaNumber;
        internal Int32 m_rssi;
        internal Int32 m_state;
        internal Int32 m_rawPhaseAngle;
        internal Int32 m_reserved;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_TagItem {
        /// <summary>
        /// Always 96 bytes inline. m_iddSize is a separate pointer-sized value, not the array
        /// length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 96)]
        internal byte[] m_idd;
        internal UIntPtr /* nuint */ m_iddSize;
        internal Int32 m_trType;
        internal Int32 m_iso15693_Afi;
        internal Int32 m_iso15693_DsfId;
        internal Int32 m_iso15693_TagStatus;
        internal Int32 m_iso15693_NewAfi;
        internal Int32 m_iso14443A_TrInfo;
        internal Int32 m_iso14443A_OptInfo;
        internal Int32 m_iso14443B_ProtocolInfo;
        internal Int32 m_sr_ChipId;
        internal Int32 m_innovatron_Verlog;
        internal Int32 m_innovatron_Config;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
        internal byte[] m_innovatron_Atr;
        internal UIntPtr /* nuint */ m_innovatron_AtrSize;
        internal Int32 m_askCtx_ProductCode;
        internal Int32 m_askCtx_FabCode;
        internal Int32 m_askCtx_AppCode;
        internal Int32 m_askCtx_EmbedderCode;
        internal Int32 m_epcC1G2_IddType;
        internal UInt16 m_epcC1G2_Pc;
        internal UInt16 m_epcC1G2_XpcW1;
        /// <summary>
        /// Eight RssiItem records inline, 8 × 20 = 160 bytes, whatever the array holds.
        /// m_rssiValuesSize is kept separately.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal Native_NORTAVIO_RssiItem[] m_rssiValues;
        internal UIntPtr /* nuint */ m_rssiValuesSize;
        internal UIntPtr /* nuint */ tidIndex;
        internal Int32 mfrCode;
        internal Int32 epcC1G2_TagModelNumber;
        internal Int32 epcC1G2_MaskDesignerID;
        /// <summary>
        /// A 64-byte inline ANSI buffer, which holds at most 63 characters plus the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal String epcC1G2_MaskDesignerName;
    }

    #endregion
}
#pragma warning restore 649
// restore warning
