/*
 * Cdecl callback signature for native Bluetooth LE events, carrying one opaque pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using NORTAVIO.Internal;

namespace NORTAVIO
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void InternalOnBluetoothLeEventDelegate(IntPtr any);
}
