/*
 * Describes one diagnostic event from native code: a timestamp, three sector structs that each
 * pair two 64-byte arrays with size-type fields, and a table of eight antenna states. Everything
 * is embedded inline, so the record is one contiguous block whose layout depends on field order
 * and on the width of the size type.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_DiagEventItem
    {
        internal Native_NORTAVIO_DateTime m_dateTime;
        internal Native_NORTAVIO_DiagEventItem_SectorError m_error;
        internal Native_NORTAVIO_DiagEventItem_SectorAlert m_alert;
        internal Native_NORTAVIO_DiagEventItem_SectorWarning m_warning;

        /// <summary>
        /// Always eight consecutive 8-byte antenna-state entries; the array itself never records
        /// how many of them are in use.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal Native_NORTAVIO_DiagEventItem_AntennaState[] m_hfState;
        internal UIntPtr m_hfStateSize;
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_DiagEventItem_AntennaState
    {
        internal UInt32 m_address;
        internal Int32 m_state;
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_DiagEventItem_SectorAlert
    {
        /// <summary>
        /// Each byte array in these sectors marshals as exactly 64 bytes and is followed by a
        /// size-type field that is 4 or 8 bytes wide.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal Byte[] m_alerts;
        internal UIntPtr m_alertsSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal Byte[] m_supports;
        internal UIntPtr m_supportsSize;
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_DiagEventItem_SectorError
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal Byte[] m_errors;
        internal UIntPtr m_errorsSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal Byte[] m_supports;
        internal UIntPtr m_supportsSize;
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_DiagEventItem_SectorWarning
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal Byte[] m_warnings;
        internal UIntPtr m_warningsSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal Byte[] m_supports;
        internal UIntPtr m_supportsSize;
    };
}
