/*
 * Describes one buffered read record in native layout: a tag, a timestamp and six sector structs,
 * all embedded by value so the whole record marshals as one contiguous block. Field order in every
 * struct here must match the native declaration, because sequential layout places fields exactly
 * in the order written.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_BrmItem
    {
        internal Native_NORTAVIO_TagItem m_tag;
        internal Native_NORTAVIO_DateTime m_dateTime;
        internal Native_NORTAVIO_BrmItem_SectorDataBlocks m_dataBlocks;
        internal Native_NORTAVIO_BrmItem_SectorAntennas m_antennas;
        internal Native_NORTAVIO_BrmItem_SectorInput m_input;
        internal Native_NORTAVIO_BrmItem_SectorMac m_mac;
        internal Native_NORTAVIO_BrmItem_SectorScannerId m_scannerId;
        internal Native_NORTAVIO_BrmItem_SectorDirection m_direction;
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_BrmItem_SectorAntennas
    {
        internal UInt32 m_antennas;
        /// <summary>
        /// UIntPtr mirrors a native size type, so this field and the others like it are 4 bytes in
        /// a 32-bit process and 8 in a 64-bit one, which shifts every later offset.
        /// </summary>
        internal UIntPtr m_tagCount;
        internal Int32 m_rssiMax;
        internal Int32 m_rssiAvg;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_BrmItem_SectorDataBlocks
    {
        /// <summary>
        /// Always marshals as exactly 256 bytes; a managed array shorter than that cannot be copied
        /// to native memory.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        internal Byte[] m_blocks;
        internal UIntPtr m_blocksSize;
        internal UIntPtr m_blockSize;
        internal UIntPtr m_blockCount;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_BrmItem_SectorDirection
    {
        internal Int32 m_direction;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_BrmItem_SectorInput
    {
        internal UInt32 m_input;
        internal Int32 m_state;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_BrmItem_SectorMac
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        internal Byte[] m_macAddress;
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_BrmItem_SectorScannerId
    {
        internal Int32 m_type;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal String m_scannerId;
    };
}
