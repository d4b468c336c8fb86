/*
 * A timestamp followed by two 32-bit input values, all embedded inline in native field order.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_InputEventItem
    {
        internal Native_NORTAVIO_DateTime m_dateTime;
        internal UInt32 m_previousInput;
        internal UInt32 m_currentInput;
    };
}
