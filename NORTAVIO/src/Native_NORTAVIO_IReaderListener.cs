/*
 * Exposes one delegate to native code as a function pointer, next to a pointer-sized field.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Native_NORTAVIO_IReaderListener
    {
        [MarshalAs(UnmanagedType.FunctionPtr)]
        internal InternalOnNewRequestDelegate onNewRequest;
        internal IntPtr any;
    };
}
