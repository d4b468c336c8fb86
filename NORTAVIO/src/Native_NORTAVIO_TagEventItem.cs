/*
 * Describes one tag event in native form: the tag, a timestamp, three block sectors, input,
 * direction and a signal flag word, plus a separate layout configuration word. Offsets follow
 * declaration order, so field order and types must stay exactly as the native side expects.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO {
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_TagEventItem {
        internal Native_NORTAVIO_TagItem m_tag;
        internal Native_NORTAVIO_DateTime m_dateTime;
        internal Native_NORTAVIO_TagEventItem_SectorDataBlocks m_dbUser;
        internal Native_NORTAVIO_TagEventItem_SectorDataBlocks m_dbEpc;
        internal Native_NORTAVIO_TagEventItem_SectorDataBlocks m_dbTid;
        internal Native_NORTAVIO_TagEventItem_SectorInput m_input;
        internal Native_NORTAVIO_TagEventItem_SectorDirection m_direction;
        internal Native_NORTAVIO_TagEventSignals m_evtSignals;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_TagEventItem_SectorDataBlocks {
        /// <summary>
        /// Always marshalled inline as 256 bytes. The size and count fields below are separate
        /// values and are not taken from the array length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        internal byte[] m_blocks;
        /// <summary>
        /// Pointer-sized, so each of these four fields is 4 bytes in a 32-bit process and 8 in a
        /// 64-bit one, and the struct's size follows process bitness.
        /// </summary>
        internal UIntPtr /* nuint */ m_blocksSize;
        internal UIntPtr /* nuint */ m_blockAddress;
        internal UIntPtr /* nuint */ m_blockSize;
        internal UIntPtr /* nuint */ m_blockCount;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_TagEventItem_SectorDirection {
        internal int m_direction;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_TagEventItem_SectorInput {
        internal uint m_input;
        internal int m_state;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_TagEventLayout {
        internal uint m_layoutConfiguration;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_TagEventSignals {
        internal uint m_signalFlags;
    }
}
