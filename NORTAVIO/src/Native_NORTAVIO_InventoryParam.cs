/*
 * Inventory settings in native field order. The bool and two bytes take three bytes, one padding
 * byte aligns the 32-bit field, and the list always marshals as two integers.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_InventoryParam
    {
        [MarshalAs(UnmanagedType.I1)]
        internal bool m_auto;

        internal Byte m_mode;
        internal Byte m_antennas;
        internal Int32 m_responseTime;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        internal Int32[] m_trList;
        internal UIntPtr m_trListSize;
    };
}
