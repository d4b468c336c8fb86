/*
 * Two delegates marshalled as function pointers, plus a pointer-sized value. Each delegate must
 * stay referenced in managed code for as long as native code can call it.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_IConnectListener
    {
        [MarshalAs(UnmanagedType.FunctionPtr)]
        internal InternalOnConnectDelegate onConnect;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        internal InternalOnDisConnectDelegate onDisconnect;
        internal IntPtr any;
    };
}
