/*
 * Cdecl callback signature that receives a native connector struct by reference plus an opaque
 * pointer.
 */
using System;
using System.Runtime.InteropServices;
using NORTAVIO.Internal;

namespace NORTAVIO
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void InternalOnTryDetectDelegate(ref Native_NORTAVIO_Connector connector, IntPtr any);
}
