/*
 * Wraps a native list of strings behind a SafeHandle and turns the native char pointers into
 * managed strings. Indexed reads go through a status-returning native getter, and a failure
 * becomes an exception. The static decoder here is also used by NortavioStringBuffer.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace NORTAVIO.Internal
{
	internal class StringListSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		public StringListSafeHandle()
			: base(true)
		{
		}

		public IntPtr Ptr {
			get {
				return this.handle;
			}
		}

		protected override bool ReleaseHandle()
		{
			NativeMethods.nortavio_destroyStringList(this.handle);
			this.handle = IntPtr.Zero;
			return true;
		}
	}

	internal class NortavioStringList : IDisposable
	{
		internal StringListSafeHandle handle;

		public NortavioStringList()
		{
			this.handle = NativeMethods.nortavio_createStringList();
		}

		protected virtual void Dispose(bool disposing)
		{
			// The handle is not nulled here, but ReleaseHandle zeroes it, so IsInvalid stops a
			// repeated release.
			if (this.handle != null && !this.handle.IsInvalid) {
				handle.Dispose();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public String getString(UInt64 index)
		{
			IntPtr retStringPtr;
			// A status of 0 means success; any other status is reported as
			// IndexOutOfRangeException, whatever the native cause was.
			if (NativeMethods.nortavio_StringList_get(this.handle, (UIntPtr)index, out retStringPtr) == 0) {
				return intPtrToUtf8String(retStringPtr);
			}
			else {
				throw new IndexOutOfRangeException();
			}
		}

		public UInt64 size()
		{
			return ((UIntPtr)NativeMethods.nortavio_StringList_size(this.handle)).ToUInt64();
		}

		public void clear()
		{
			NativeMethods.nortavio_StringList_clear(this.handle);
		}

		/// <summary>
		/// Scans byte by byte up to the NUL terminator, copies that many bytes, and decodes them as
		/// UTF-8; for example, bytes 'h','i',0 give a length of 2 and the string "hi".
		/// </summary>
		internal static String intPtrToUtf8String(IntPtr ptr)
		{
			// A null pointer yields an empty string instead of a read fault, so callers cannot
			// tell it apart from a real empty string.
			if (ptr == IntPtr.Zero) {
				return "";
			}

			int len = 0;
			while (Marshal.ReadByte(ptr, len) != 0) len++;
			if (len == 0) {
				return "";
			}
			byte[] buffer = new byte[len];
			Marshal.Copy(ptr, buffer, 0, len);
			return Encoding.UTF8.GetString(buffer);
		}
	}
}
