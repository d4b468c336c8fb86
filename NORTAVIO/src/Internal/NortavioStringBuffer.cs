/*
 * Wraps a native string buffer in a SafeHandle, so the native destroy call runs once, on Dispose
 * or on finalization of the handle. Text is read through the shared UTF-8 decoder in
 * NortavioStringList.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace NORTAVIO.Internal
{
	internal class StringBufferSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		public StringBufferSafeHandle()
			: base(true)
		{
		}

		public IntPtr Ptr {
			get {
				return this.handle;
			}
		}

		/// <summary>
		/// Zeroing the handle makes IsInvalid true, so the checks in Dispose skip a second release.
		/// </summary>
		protected override bool ReleaseHandle()
		{
			NativeMethods.nortavio_destroyStringBuffer(this.handle);
			this.handle = IntPtr.Zero;
			return true;
		}
	}

	public class NortavioStringBuffer : IDisposable
	{
		internal StringBufferSafeHandle handle;

		public NortavioStringBuffer()
		{
			this.handle = NativeMethods.nortavio_createStringBuffer();
		}

		/// <summary>
		/// Setting the field to null makes repeated Dispose calls no-ops, but after disposal Ptr,
		/// getString, size and clear dereference a null handle.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (this.handle != null && !this.handle.IsInvalid) {
				handle.Dispose();
				handle = null;
			}
		}

		public IntPtr Ptr {
			get {
				return this.handle.Ptr;
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public String getString()
		{
			return intPtrToUtf8String(NativeMethods.nortavio_StringBuffer_getString(this.handle));
		}

		public UInt64 size()
		{
			// The native size arrives pointer-sized and is widened to UInt64, so the value is the
			// same on 32-bit and 64-bit processes.
			return ((UIntPtr)NativeMethods.nortavio_StringBuffer_size(this.handle)).ToUInt64();
		}

		public void clear()
		{
			NativeMethods.nortavio_StringBuffer_clear(this.handle);
		}

		/// <summary>
		/// Shares the decoder with NortavioStringList, so both wrappers treat a null pointer and an
		/// empty string the same way.
		/// </summary>
		internal static String intPtrToUtf8String(IntPtr ptr)
		{
			return NortavioStringList.intPtrToUtf8String(ptr);
		}
	}
}
