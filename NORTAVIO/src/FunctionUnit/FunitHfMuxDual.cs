/*
 * Wraps an HF dual multiplexer element: it reads firmware, finds the element attached to an output
 * channel, and reads the number of channel pairs and the two selected outputs. Value queries
 * return through pointer-sized out values widened to ulong and throw on any non-zero native
 * result. resetCpu and detect return the native status unchanged.
 */
using System;


namespace NORTAVIO.FunctionUnit
{
	/*
	 *  \brief Dual Mux for the high frequency band   
	 */
	public class FunitHfMuxDual : FunitElement
	{
		internal FunitHfMuxDual(int extModuleHandle, FunitElementSafeHandle safeHandle) : base(extModuleHandle, safeHandle) {}

		public FunitFirmwareVersion firmwareVersion()
		{
			FunitFirmwareVersion fwVersion = new FunitFirmwareVersion();
			// The version struct is filled in place through the ref. On a non-zero result it is
			// dropped and an exception is thrown.
			int ret = NativeMethods.nortavio_FunctionUnit_FunitHfMuxDual_firmwareVersion(m_extModuleHandle, internalFunitElementSafeHandle.Ptr, ref fwVersion.internalFunitFirmwareVersion);

			if (ret != 0)
			{
				throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_FunitHfMuxDual_firmwareVersion");
			}
			return fwVersion;
		}

		/*
		 * Returns the connected element of the specific output channel of the mux module.
		 *
		 * \param outChannel Must be a valid output channel.
		 */
		public FunitElement child(int outChannel)
		{
			// outChannel is converted to a pointer-sized value. A zero pointer coming back means
			// nothing is attached there, and the factory returns null; otherwise the child comes
			// back as its typed subclass.
			IntPtr ptr = NativeMethods.nortavio_FunctionUnit_FunitHfMuxDual_child(m_extModuleHandle, internalFunitElementSafeHandle.Ptr, (UIntPtr)outChannel);
			return FunitElement.createFunitElement(m_extModuleHandle, new FunitElementSafeHandle( ptr ));
		}

		/*
		 * Returns the number of output channel pairs.
		 */
		public ulong outChannelPairCount()
		{
			UIntPtr count;
			// The count arrives through the out parameter; the return value is only a status.
			int ret = NativeMethods.nortavio_FunctionUnit_FunitHfMuxDual_outChannelPairCount(m_extModuleHandle, internalFunitElementSafeHandle.Ptr, out count);
			if (ret != 0)
			{
				throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_FunitHfMuxDual_outChannelPairCount");
			}
			return count.ToUInt64();
		}

		/*
		 * Returns the primary selected channel
		 */
		public ulong currentOutChannel1()
		{
			UIntPtr channel;
			// currentOutChannel1 and currentOutChannel2 differ only in which native query they
			// call; each reports one of the two selected outputs.
			int ret = NativeMethods.nortavio_FunctionUnit_FunitHfMuxDual_currentOutChannel1(m_extModuleHandle, internalFunitElementSafeHandle.Ptr, out channel);
			if (ret != 0)
			{
				throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_FunitHfMuxDual_currentOutChannel1");
			}
			return channel.ToUInt64();
		}

		/*
		 * Returns the secondary selected channel
		 */
		public ulong currentOutChannel2()
		{
			UIntPtr channel;
			int ret = NativeMethods.nortavio_FunctionUnit_FunitHfMuxDual_currentOutChannel2(m_extModuleHandle, internalFunitElementSafeHandle.Ptr, out channel);
			if (ret != 0)
			{
				throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_FunitHfMuxDual_currentOutChannel2");
			}
			return channel.ToUInt64();
		}

		/*
		 * Resets the internal microcontroller (MCU) of the &FunctionUnit;.
		 */
		public int resetCpu()
		{
			return NativeMethods.nortavio_FunctionUnit_FunitHfMuxDual_resetCpu(m_extModuleHandle, internalFunitElementSafeHandle.Ptr);
		}

		/*
		 * Detects the mux unit.
		 */
		public int detect()
		{
			return NativeMethods.nortavio_FunctionUnit_FunitHfMuxDual_detect( m_extModuleHandle, internalFunitElementSafeHandle.Ptr );
		}
	};
}
