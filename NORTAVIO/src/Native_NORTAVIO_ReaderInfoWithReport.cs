/*
 * Combines a reader-information block with ten 16-bit values, a 4096-byte Ansi report of at most
 * 4095 characters, and a size-type length.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_ReaderInfoWithReport
    {
        public Native_NORTAVIO_ReaderInfo readerInfo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
        public UInt16[] modes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
        public string report;
        public UIntPtr reportLength;
    };
}
