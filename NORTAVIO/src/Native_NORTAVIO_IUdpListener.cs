/*
 * One delegate marshalled as a native function pointer, followed by a pointer-sized field.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_IUdpListener
    {
        [MarshalAs(UnmanagedType.FunctionPtr)]
        internal InternalOnUdpEventDelegate onUdpEvent;
        internal IntPtr any;
    };
}
