/*
 * Cdecl callback signature the native messenger calls with each update message and a context
 * pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace NORTAVIO {

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void InternalOnNewFwUpdMessageDelegate(ref Native_NORTAVIO_FwUpdateMessage message, IntPtr any);

} // Namespace NORTAVIO
