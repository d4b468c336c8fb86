/*
 * Controls a tunable HF antenna element: it reads firmware, chooses which tuner address receives
 * commands, switches to the antenna, runs tuning cycles and reads their results. Queries that
 * produce a value throw on a non-zero native result, while commands return the native status
 * unchanged for the caller to check. A typical sequence selects the tuner address first, then runs
 * startTuning or retune, then reads the outcome into a FunitHfAntValues object with
 * getAntennaValues.
 */
using System;
using NORTAVIO.Internal;

namespace NORTAVIO.FunctionUnit
{
	/*
	 *  \brief Tuner and receiver antenna for the high frequency band   
	 */
	public class FunitHfAntDynamic : FunitElement
	{
		internal FunitHfAntDynamic(int extModuleHandle, FunitElementSafeHandle safeHandle) : base(extModuleHandle, safeHandle) {}

		public FunitFirmwareVersion firmwareVersion()
		{
			FunitFirmwareVersion fwVersion = new FunitFirmwareVersion();
			// The version object starts invalid and the native call overwrites its struct in
			// place. A non-zero result throws instead of returning it.
			int ret = NativeMethods.nortavio_FunctionUnit_FunitHfAntDynamic_firmwareVersion(m_extModuleHandle, internalFunitElementSafeHandle.Ptr, ref fwVersion.internalFunitFirmwareVersion);

			if (ret != 0)
			{
				throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_FunitHfAntDynamic_firmwareVersion");
			}
			return fwVersion;
		}

		/*
		 * Before any command can be sent to &FunctionUnit;, the #NORTAVIO::FunctionUnit::FunitHfAntDynamic::useTunerAddress
		 * function must have been used to select the &FunctionUnit;
		 * that may receive any ongoing commands.
		 */
		public void useTunerAddress(ulong tunerAddr)
		{
			// The native result is discarded, so this call never reports a failure.
			NativeMethods.nortavio_FunctionUnit_FunitHfAntDynamic_useTunerAddress(m_extModuleHandle, internalFunitElementSafeHandle.Ptr, (UIntPtr)tunerAddr);
			return;
		}

		/*
		 * Returns the current tuner address to which the aerial is physically connected.
		 * For more information see description of:
		 * #NORTAVIO::FunctionUnit::FunitHfAntDynamic::changeTunerAddress and 
		 * #NORTAVIO::FunctionUnit::FunitHfAntDynamic::useTunerAddress.
		 */
		public ulong tunerAddress()
		{
			UIntPtr tunerAddr;
			// The address arrives through a pointer-sized out value and is widened to ulong; any
			// non-zero result throws.
			int ret = NativeMethods.nortavio_FunctionUnit_FunitHfAntDynamic_tunerAddress(m_extModuleHandle, internalFunitElementSafeHandle.Ptr, out tunerAddr);
			if (ret != 0)
			{
				throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_FunitHfAntDynamic_tunerAddress");
			}
			return tunerAddr.ToUInt64();
		}

		/*
		 * Switches the &FunctionUnit; to the connected antenna.
		 */
		public int selectAntenna()
		{
			// Returns the raw native status without raising an exception on failure. Every
			// int-returning command below does the same.
			return NativeMethods.nortavio_FunctionUnit_FunitHfAntDynamic_selectAntenna(m_extModuleHandle, internalFunitElementSafeHandle.Ptr);
		}

		/*
		 * Resets the internal microcontroller (MCU) of the &FunctionUnit;.
		 */
		public int resetCpu()
		{
			return NativeMethods.nortavio_FunctionUnit_FunitHfAntDynamic_resetCpu(m_extModuleHandle, internalFunitElementSafeHandle.Ptr);
		}

		/*
		 * Writes two predefined phase-shifted values to the FPGA. No new tuning cycle is started.
		 *
		 * \param c1 FPGA value for capacity one.
		 * \param c2 FPGA value for capacity two.
		 */
		public int setCapacities(uint c1, uint c2)
		{
			return NativeMethods.nortavio_FunctionUnit_FunitHfAntDynamic_setCapacities(m_extModuleHandle, internalFunitElementSafeHandle.Ptr, c1, c2);
		}

		/*
		 * Gets the values of the last executed calibrated tuning cycle that was initiated by #FunitHfAntDynamic::startTuning
		 * or #FunitHfAntDynamic::retune.
		 */
		public int getAntennaValues(FunitHfAntValues values)
		{
			// values must not be null, because its struct field is read. The struct is passed by
			// ref and overwritten in place, so results are read back through the same instance.
			return NativeMethods.nortavio_FunctionUnit_FunitHfAntDynamic_getAntennaValues(m_extModuleHandle, internalFunitElementSafeHandle.Ptr, ref values.internalFunitHfAntValues);
		}

		/*
		 * Sets the outputs of the &FunctionUnit;.
		 *
		 * \param outputs A valid value
		 */
		public int setOutputs(uint outputs)
		{
			return NativeMethods.nortavio_FunctionUnit_FunitHfAntDynamic_setOutputs(m_extModuleHandle, internalFunitElementSafeHandle.Ptr, outputs);
		}

		/*
		 * Performs a full retune cycle with the existing capacity values.
		 */
		public int retune()
		{
			return NativeMethods.nortavio_FunctionUnit_FunitHfAntDynamic_retune(m_extModuleHandle, internalFunitElementSafeHandle.Ptr);
		}

		/*
		 * Performs a full tuning cycle with calibration.
		 */
		public int startTuning()
		{
			return NativeMethods.nortavio_FunctionUnit_FunitHfAntDynamic_startTuning(m_extModuleHandle, internalFunitElementSafeHandle.Ptr);
		}

		public int detect()
		{
			return NativeMethods.nortavio_FunctionUnit_FunitHfAntDynamic_detect(m_extModuleHandle, internalFunitElementSafeHandle.Ptr);
		}

		/*
		 * Stores the tuner address to the EEPROM.
		 */
		public int storeSettings()
		{
			return NativeMethods.nortavio_FunctionUnit_FunitHfAntDynamic_storeSettings(m_extModuleHandle, internalFunitElementSafeHandle.Ptr);
		}

		/*
		 * Changes the tuner address to which the aerial is physically connected.
		 */
		public int changeTunerAddress(ulong newTunerAddr)
		{
			// The ulong address is converted to a pointer-sized value for the native call, as in
			// useTunerAddress.
			return NativeMethods.nortavio_FunctionUnit_FunitHfAntDynamic_changeTunerAddress(m_extModuleHandle, internalFunitElementSafeHandle.Ptr, (UIntPtr)newTunerAddr);
		}

		public int setMode(int mode)
		{
			// mode is passed through unchanged; this wrapper defines no mode constants.
			return NativeMethods.nortavio_FunctionUnit_FunitHfAntDynamic_setMode(m_extModuleHandle, internalFunitElementSafeHandle.Ptr, mode);
		}
	};
}
