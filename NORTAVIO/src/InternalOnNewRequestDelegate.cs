/*
 * Cdecl callback signature for native new-request notifications, carrying one opaque pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace NORTAVIO
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void InternalOnNewRequestDelegate(IntPtr any);
}
