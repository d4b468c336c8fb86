/*
 * Two one-byte bools, so the struct is two bytes wide and matches a native pair of bool fields.
 */
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_FlagState
    {
        [MarshalAs(UnmanagedType.I1)]
        internal bool m_isSupportedByReader;
        [MarshalAs(UnmanagedType.I1)]
        internal bool m_isOn;
    }
}
