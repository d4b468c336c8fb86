/*
 * Adds TagItHfiPlus two-block write and lock calls on top of the TI ISO15693 wrapper.
 */
using System;

namespace NORTAVIO.TagHandler
{
	public class ThIso15693_TI_TagItHfiPlus : ThIso15693_TI
	{
		/// <summary>
		/// Both addresses and sizes are converted to pointer size, and the even and odd block
		/// buffers are passed as separate native handles.
		/// </summary>
		public int write2Blocks(UInt64 dbAddr, UInt64 dbSize, DataBuffer evenDb, DataBuffer oddDb)
		{
			return NativeMethods.nortavio_TagHandler_ThIso15693_TI_TagItHfiPlus_write2Blocks(internalTagHandlerSafeHandle.Ptr, (UIntPtr)dbAddr, (UIntPtr)dbSize, evenDb.handle, oddDb.handle);
		}

		public int lock2Blocks(UInt64 dbAddr)
		{
			return NativeMethods.nortavio_TagHandler_ThIso15693_TI_TagItHfiPlus_lock2Blocks(internalTagHandlerSafeHandle.Ptr, (UIntPtr)dbAddr);
		}
	}
}
