/*
 * Cdecl callback signature that receives a native peer-info struct by reference plus an opaque
 * pointer.
 */
using System;
using System.Runtime.InteropServices;
using NORTAVIO.Internal;

namespace NORTAVIO
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate void InternalOnConnectDelegate(ref Native_NORTAVIO_PeerInfo peerInfo, IntPtr any);
}
