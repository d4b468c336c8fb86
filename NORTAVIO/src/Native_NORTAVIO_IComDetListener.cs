/*
 * A single callback marshalled as a function pointer, followed by a pointer-sized value.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_IComDetListener
    {
        [MarshalAs(UnmanagedType.FunctionPtr)]
        internal InternalOnTryDetectDelegate onTryDetect;
        internal IntPtr any;
    };
}
