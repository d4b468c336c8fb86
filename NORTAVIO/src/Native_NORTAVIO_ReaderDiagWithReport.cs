/*
 * Wraps a diagnostic snapshot with ten 16-bit values, a 4096-byte Ansi report of at most 4095
 * characters, and a size-type length.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_ReaderDiagWithReport
    {
        internal Native_NORTAVIO_ReaderDiag readerDiag;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        internal UInt16[] modes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
        internal string report;
        internal UIntPtr reportLength;
    };
}
