/*
 * Thin managed wrapper over the native ST25DVxxK tag handler calls. Each method passes the
 * inherited raw handle pointer and its arguments straight through and returns the native int
 * status unchanged, so callers must check that status themselves. The wrapper works only once a
 * native handle has been set, as the tag handler factory does. DataBuffer arguments are passed by
 * their native handles.
 */
using System;
using NORTAVIO.Internal;

namespace NORTAVIO.TagHandler
{
	public class ThIso15693_STM_ST25DVxxK : ThIso15693_STM
	{
		/// <summary>
		/// The dynamic register pointers used by readDynCfg and writeDynCfg, with values 0, 2 and
		/// 13.
		/// </summary>
		public enum PointerAddress
		{
			/// <summary>
			/// GPO_CTRL_Dyn
			/// </summary>
			GPO_CTRL_Dyn = 0,

			/// <summary>
			/// EH_CTRL_Dyn
			/// </summary>
			EH_CTRL_Dyn = 2,

			/// <summary>
			/// MB_CTRL_Dyn
			/// </summary>
			MB_CTRL_Dyn = 13,
		};

		/// <summary>
		/// This is the only method here that returns nothing, so no native status is reported to
		/// the caller.
		/// </summary>
		public void setCommandResponseDelay(UInt64 cmdRspDelay)
		{
			NativeMethods.nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_setCommandResponseDelay(internalTagHandlerSafeHandle.Ptr, (UIntPtr)cmdRspDelay);
		}

		/// <summary>
		/// Unlike the dynamic variants, readCfg and writeCfg take a raw byte pointer with no
		/// managed range check.
		/// </summary>
		public int readCfg(byte pointer, out byte data)
		{
			return NativeMethods.nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_readCfg(internalTagHandlerSafeHandle.Ptr, pointer, out data);
		}

		public int writeCfg(byte pointer, byte regVal)
		{
			return NativeMethods.nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_writeCfg(internalTagHandlerSafeHandle.Ptr, pointer, regVal);
		}

		public int manageGpo(byte gpoVal)
		{
			return NativeMethods.nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_manageGpo(internalTagHandlerSafeHandle.Ptr, gpoVal);
		}

		public int writeMBMsg(DataBuffer msg)
		{
			// Only msg's native handle is passed, so msg must stay undisposed for the duration of
			// the call.
			return NativeMethods.nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_writeMBMsg(internalTagHandlerSafeHandle.Ptr, msg.handle);
		}

		public int readMBMsgLength(out UInt64 msgLen)
		{
			// The pointer-sized length is widened and assigned even when the status is nonzero, so
			// check result before trusting msgLen.
			UIntPtr tmpMsgLen = UIntPtr.Zero;
			int result = NativeMethods.nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_readMBMsgLength(internalTagHandlerSafeHandle.Ptr, out tmpMsgLen);
			msgLen = (UInt64)tmpMsgLen;
			return result;
		}

		public int readMBMsg(byte mailBoxAddress, UInt64 numberOfBytes, DataBuffer msg)
		{
			// numberOfBytes is narrowed to pointer size, and msg's native handle is passed to the
			// native call.
			return NativeMethods.nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_readMBMsg(internalTagHandlerSafeHandle.Ptr, mailBoxAddress, (UIntPtr)numberOfBytes, msg.handle);
		}

		public int readDynCfg(PointerAddress ptrAddr, out byte regVal)
		{
			// The enum is passed as it stands, so its numeric values must match the register
			// addresses the native side expects.
			return NativeMethods.nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_readDynCfg(internalTagHandlerSafeHandle.Ptr, ptrAddr, out regVal);
		}

		public int writeDynCfg(PointerAddress ptrAddr, byte regVal)
		{
			return NativeMethods.nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_writeDynCfg(internalTagHandlerSafeHandle.Ptr, ptrAddr, regVal);
		}

		public int writePassword(PasswordNumber passwordNumber, DataBuffer password)
		{
			// Both password methods pass the password bytes only by the DataBuffer handle.
			return NativeMethods.nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_writePassword(internalTagHandlerSafeHandle.Ptr, passwordNumber, password.handle);
		}

		public int presentPassword(PasswordNumber passwordNumber, DataBuffer password)
		{
			return NativeMethods.nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_presentPassword(internalTagHandlerSafeHandle.Ptr, passwordNumber, password.handle);
		}
	}
}
