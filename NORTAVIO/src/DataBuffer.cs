using System;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using NORTAVIO.Utility;

namespace NORTAVIO
{
	/// <summary>
	/// This class represents an data buffer of variable size.
	/// 
	/// Actually there is no need for you to modify a databuffer as all interfaces allocate an internal databuffer on their own.
	/// </summary>
	public class DataBuffer : IDisposable
	{
		internal DataBufferSafeHandle handle = null;
		

		/// <summary>
		/// Allocates new databuffer.
		/// 
		/// Usually you do not need to handle databuffers.
		/// </summary>
		public DataBuffer()
		{
			handle = NativeMethods.nortavio_createBuffer();
			if(handle.Ptr == IntPtr.Zero)
				throw new InvalidOperationException("Unable to allocate memory in native library");
		}

		/// <summary>
		/// Constructor with initial data.
		/// </summary>
		public DataBuffer(byte[] data) : this()
		{
			setData(data);
		}

		/// <summary>
		/// Constructor with an allocated data bufferhandle
		/// </summary>
		/// <param name="dataBufferHandle">A DataBufferHandle</param>
		internal DataBuffer(DataBufferSafeHandle dataBufferHandle) {
			handle = dataBufferHandle;
		}
		protected virtual void Dispose(bool disposing)
		{
			if (handle != null && !handle.IsInvalid)
			{
				handle.Dispose();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Returns a copy of the buffer's current data. The returned array length is the current size.
		/// </summary>
		/// <returns>Buffer's current data. </returns>
		public byte[] data()
		{
			NativeMethods.nortavio_Buffer_capacity(handle);

			IntPtr dataPtr;
			UIntPtr size = NativeMethods.nortavio_Buffer_getData(handle, out dataPtr);

			if(size == UIntPtr.Zero || dataPtr == IntPtr.Zero)
				return new byte[0];

			int actualSize = (int)size;
			byte[] buffer = new byte[actualSize];
            Marshal.Copy(dataPtr, buffer, 0, actualSize);
			return buffer;
		}

		/// <summary>
		/// Discards old content and fills the buffer with new content.
		/// </summary>
		public void setData(byte[] data)
		{
			NativeMethods.nortavio_Buffer_fill(handle, data, (UIntPtr)data.Length);
		}

		/// <summary>
		/// Returns the current size.
		/// </summary>
		public UInt64 size()
		{
			return NativeMethods.nortavio_Buffer_size(handle).ToUInt64();
		}

		/// <summary>
		/// Clears the content of the buffer and sets it's size to zero.
		/// </summary>
		public void clear()
		{
			NativeMethods.nortavio_Buffer_clear(handle);
		}

		/// <summary>
		/// Converts the data buffer into a hex string with space separation.
		/// </summary>
		public String toHexString()
		{
			return HexConvert.toHexString(this.data());
		}
		
		/// <summary>
		/// Converts the data buffer into a hex string.
		/// </summary>
		public String toHexString(String separator)
		{
			return HexConvert.toHexString(this.data(), separator);
		}

		/// <summary>
		/// Converts a hex string into a data buffer.
		/// </summary>
		public static DataBuffer fromHexString(String hexString)
		{
			return new DataBuffer(HexConvert.fromHexString(hexString));
		}

		/// <summary>
		/// Creates an empty DataBuffer instance.
		/// </summary>
		internal static DataBuffer emptyDataBufferForOptionalParameter()
		{
			return new DataBuffer(new DataBufferSafeHandle());
		}
	}

	/// <summary>
	/// This class wrap a pointer to a handle for databuffers.
	/// </summary>
	internal class DataBufferSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		/// <summary>
		/// Constructor for SafeHandle.
		/// </summary>
		public DataBufferSafeHandle() : base(true) { }

		/// <summary>
		/// Returns the pointer.
		/// </summary>
		public IntPtr Ptr {
			get { return handle; }
		}

		/// <summary>
		/// Releases the handle.
		/// Do not call release outside of the finalizer. Use Close instead.
		/// </summary>
		/// <returns>true if success.</returns>
		protected override bool ReleaseHandle()
		{
			NativeMethods.nortavio_destroyBuffer(handle);
			handle = IntPtr.Zero;

			return true;
		}
	}
}
