/*
 * Receives a full diagnostic snapshot from native code as one block: a reader type followed by
 * eleven status sectors embedded by value. Every sector struct below starts with a one-byte
 * m_isValid flag ahead of its data, so the padding after that flag sets each sector's size.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_ReaderDiag
    {
        internal UInt32 m_readerType;
        /// <summary>
        /// Sectors are embedded inline rather than by pointer, so a change to any sector's size or
        /// padding moves every offset after it.
        /// </summary>
        internal Native_NORTAVIO_ReaderDiag_DiagStatus m_diagStatus;
        internal Native_NORTAVIO_ReaderDiag_ExtMuxStatus m_extMuxStatus;
        internal Native_NORTAVIO_ReaderDiag_ErrorAndDecoderStatus m_errorAndDecoderStatus;
        internal Native_NORTAVIO_ReaderDiag_ExtMuxOutStatus m_extMuxOutStatus;
        internal Native_NORTAVIO_ReaderDiag_MaxStatus m_maxStatus;
        internal Native_NORTAVIO_ReaderDiag_PRH200_Status m_prh200_Status;
        internal Native_NORTAVIO_ReaderDiag_LR2500B_AntTuningStatus m_lr2500b_AntTuningStatus;
        internal Native_NORTAVIO_ReaderDiag_LRU500i_HardwareSwitches m_lru500i_HardwareSwitches;
        internal Native_NORTAVIO_ReaderDiag_BatteryStatus m_batteryStatus;
        internal Native_NORTAVIO_ReaderDiag_FwStatus m_fwStatus;
        internal Native_NORTAVIO_ReaderDiag_CfgChange m_cfgChange;
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_ReaderDiag_BatteryStatus
    {
        /// <summary>
        /// One padding byte sits between the one-byte flag and the 16-bit value, so this struct is
        /// four bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        internal UInt16 m_voltage;
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_ReaderDiag_CfgChange
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        internal Byte m_status;
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_ReaderDiag_DiagStatus
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        internal Byte m_flagsA;
        internal Byte m_flagsB;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderDiag_ErrorAndDecoderStatus
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        internal Byte m_intErrorA;
        internal Byte m_intErrorB;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderDiag_ExtMuxOutStatus
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        /// <summary>
        /// Always 30 bytes inline. Flag plus array end at offset 31, so one padding byte puts the
        /// size-type field at offset 32 in both 32- and 64-bit processes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        internal Byte[] m_data;
        internal UIntPtr m_dataSize;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderDiag_ExtMuxStatus
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        internal Byte[] m_data;
        internal UIntPtr m_dataSize;
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_ReaderDiag_FwStatus
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        /// <summary>
        /// A fixed 256-byte Ansi buffer, so at most 255 characters of status text come back.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        internal string m_statusText;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderDiag_LR2500B_AntTuningStatus
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        /// <summary>
        /// After the flag and one padding byte, four 16-bit fields sit at offsets 2, 4, 6 and 8,
        /// the last one signed, giving a 10-byte struct.
        /// </summary>
        internal UInt16 m_voltage;
        internal UInt16 m_current;
        internal UInt16 m_phase_mV;
        internal Int16 m_phase_deg;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderDiag_LRU500i_HardwareSwitches
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        internal Byte m_dip;
        internal Byte m_settings;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderDiag_MaxStatus
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        /// <summary>
        /// The 16-bit field sits at offset 2. The two size-type fields then start at offset 4 in a
        /// 32-bit process and at 8 in a 64-bit one.
        /// </summary>
        internal UInt16 m_error;
        internal UIntPtr m_eventTableCapacity;
        internal UIntPtr m_eventCount;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderDiag_PRH200_Status
    {
        [MarshalAs(UnmanagedType.I1)]
        internal Boolean m_isValid;
        /// <summary>
        /// Five single-byte fields follow the flag directly, so no padding is needed and the struct
        /// is six bytes.
        /// </summary>
        internal Byte m_ledStateHf;
        internal Byte m_ledStateCust;
        internal Byte m_ledStateWlan;
        internal Byte m_ledStateBat;
        internal Byte m_ledStateMode;
    };
}
