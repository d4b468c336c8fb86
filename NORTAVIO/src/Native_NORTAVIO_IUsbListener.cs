/*
 * One delegate becomes a native function pointer, so the delegate object must outlive any native
 * use of it.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_IUsbListener
    {
        [MarshalAs(UnmanagedType.FunctionPtr)]
        internal NORTAVIO_IUsbListeneronUsbEventDelegate onUsbEvent;
        internal IntPtr any;
    };
}
