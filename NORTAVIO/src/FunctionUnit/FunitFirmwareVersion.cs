/*
 * Holds a firmware version record that native calls fill in through a ref to the struct, with
 * getters for each field and native-backed text conversion. Every field starts at -1, so a version
 * that no native call has filled reads as invalid. Once filled, the software type can be compared
 * against the SwType constants.
 */
using NORTAVIO.Internal;


namespace NORTAVIO.FunctionUnit
{
	/*!
	 *  \brief Function Unit Firmware version 
	 */
	public class FunitFirmwareVersion
	{
		public const int SwTypeHfMux            =   10;
		public const int SwTypeHfMuxM5          =   16;
		public const int SwTypeHfAntTuner       =   11;
		public const int SwTypeUhfMux           =   12;

		internal Native_NORTAVIO_FunctionUnit_FunitFirmwareVersion internalFunitFirmwareVersion;


		/// <summary>
		/// All fields use -1 as the unset marker, which is why isValid only needs to look at the
		/// software type.
		/// </summary>
		public FunitFirmwareVersion()
		{
			// Initially the version is invalid. Thus ensure the following.
			internalFunitFirmwareVersion.m_swType          = -1;
			internalFunitFirmwareVersion.m_fwMajorRevision = -1;
			internalFunitFirmwareVersion.m_fwMinorRevision = -1;
			internalFunitFirmwareVersion.m_hwRevision      = -1;
			internalFunitFirmwareVersion.m_dipSwitches     = -1;
		}

		public int swType()           { return internalFunitFirmwareVersion.m_swType; }
		public int fwMajorRevision()  { return internalFunitFirmwareVersion.m_fwMajorRevision; }
		public int fwMinorRevision()  { return internalFunitFirmwareVersion.m_fwMinorRevision; }
		public int hwRevision()       { return internalFunitFirmwareVersion.m_hwRevision; }
		public int dipSwitches()      { return internalFunitFirmwareVersion.m_dipSwitches; }

		public bool isValid()
		{
			// Only the software type is checked, so a record whose type is set but whose other
			// fields are still -1 counts as valid.
			return (internalFunitFirmwareVersion.m_swType >= 0);
		}

		/*
		 * Returns string describing the software type.
		 */
		public string swTypeToString()
		{
			using (var buffer = new NortavioStringBuffer())
			{
				// Both text methods pass the struct by ref to the native formatter and throw on
				// any non-zero result.
				int ret = NativeMethods.nortavio_FunctionUnit_FunitFirmwareVersion_swTypeToString(ref internalFunitFirmwareVersion, buffer.Ptr);
				if (ret != 0)
				{
					throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_FunitFirmwareVersion_swTypeToString");
				}
				return buffer.getString();
			}
		}

		/*
		 * Returns string describing the version.
		 */
		public string toString()
		{
			using (var buffer = new NortavioStringBuffer())
			{
				int ret = NativeMethods.nortavio_FunctionUnit_FunitFirmwareVersion_toString(ref internalFunitFirmwareVersion, buffer.Ptr);
				if (ret != 0)
				{
					throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_FunitFirmwareVersion_toString");
				}
				return buffer.getString();
			}
		}
	};
}
