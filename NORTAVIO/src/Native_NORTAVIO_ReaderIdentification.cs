/*
 * Holds reader identification returned by native code: a timestamp, a 32-bit id, single-byte and
 * 16-bit fields, size-type fields, an embedded ConfigId and four 64-byte Ansi text fields, all
 * inline in native order.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_ReaderIdentification
    {
        internal Native_NORTAVIO_DateTime m_dateTime;
        internal UInt32 m_deviceId;
        internal Byte m_majVer;
        internal Byte m_minVer;
        internal Byte m_devVer;
        internal Byte m_hwType;
        internal Byte m_swType;

        /// <summary>
        /// The 28-byte timestamp and 32-bit id end at offset 32, and the five bytes end at 37, so
        /// one padding byte aligns this field to offset 38.
        /// </summary>
        internal UInt16 m_trType;

        internal UIntPtr m_rxBufferSize;
        internal UIntPtr m_txBufferSize;
        internal UInt16 m_uhfTrType;
        internal Byte m_readerRevision;
        internal Byte m_readerAssembly;
        internal Byte m_frameSupport;
        internal Native_NORTAVIO_ConfigId m_configId;

        /// <summary>
        /// Each customer text field keeps at most 63 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal String m_customerReaderId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal String m_customerLocation;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal String m_customerField1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        internal String m_customerField2;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ReaderIdentificationLayout
    {
        internal UInt32 m_layoutConfiguration;
    };
}
