/*
 * Mirrors the native listener struct: a callback function pointer, which is null when the delegate
 * is null, followed by an opaque context pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO {


    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct Native_NORTAVIO_IFwUpdateListener {

        [MarshalAs(UnmanagedType.FunctionPtr)]
        internal InternalOnNewFwUpdMessageDelegate onNewFwUpdMessage;
        internal IntPtr any;

    } // Struct Native_NORTAVIO_IFwUpdateListener


} // Namespace NORTAVIO
