/*
 * Adds password-based kill and single-block write calls for TagItHfiPro tags.
 */
namespace NORTAVIO.TagHandler
{
	public class ThIso15693_TI_TagItHfiPro : ThIso15693_TI
	{
		public int kill(DataBuffer password)
		{
			return NativeMethods.nortavio_TagHandler_ThIso15693_TI_TagItHfiPro_kill(internalTagHandlerSafeHandle.Ptr, password.handle);
		}

		/// <summary>
		/// The password and data block are passed as DataBuffer handles, and dbAddr is converted to
		/// pointer size.
		/// </summary>
		public int writeSingleBlockPwd(DataBuffer password, ulong dbAddr, DataBuffer db)
		{
			return NativeMethods.nortavio_TagHandler_ThIso15693_TI_TagItHfiPro_writeSingleBlockPwd(internalTagHandlerSafeHandle.Ptr, password.handle, (System.UIntPtr)dbAddr, db.handle);
		}
	}
}
