/*
 * Two bytes and a 16-bit value pack into four bytes with no padding, matching the native struct.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_OutputSetting
    {
        internal Byte m_outN;
        internal Byte m_outS;
        internal UInt16 m_holdTime;
    };
}
