/*
 * Cdecl callback signature for native USB events, carrying one opaque pointer.
 */
using System;
using System.Runtime.InteropServices;
using NORTAVIO.Internal;

namespace NORTAVIO
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void NORTAVIO_IUsbListeneronUsbEventDelegate(IntPtr any);
}
