/*
 * Wraps a single 32-bit value so it can be embedded by value in other native structs.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_ConfigId
    {
        internal UInt32 m_id;
    };
}
