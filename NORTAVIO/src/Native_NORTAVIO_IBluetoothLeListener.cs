/*
 * Passes a delegate to native code as a function pointer, followed by a pointer-sized value.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_IBluetoothLeListener
    {
        [MarshalAs(UnmanagedType.FunctionPtr)]
        internal InternalOnBluetoothLeEventDelegate onBluetoothLeEvent;
        internal IntPtr any;
    };
}
