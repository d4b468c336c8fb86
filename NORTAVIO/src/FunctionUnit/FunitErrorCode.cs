/*
 * Lists the driver's error codes as constants counting down from CodeBase and turns any code into
 * text through the native library. Specific codes sit at fixed offsets below CodeBase. CodeLast
 * marks the lower end of the reserved block.
 */
using System;
using System.Text;

namespace NORTAVIO.FunctionUnit
{
	/*
	 * This class specifies the error codes of the Funit PC Driver
	 */
	public class FunitErrorCode
	{
		public const int Ok       =  0;                // FUNIT.OK
		public const int CodeBase = -300;
		/// <summary>
		/// -300 - 99 = -399, so the block runs from -300 down to -399; Ok sits outside it at 0.
		/// </summary>
		public const int CodeLast = (CodeBase - 99);

		/// <summary>
		/// For example, CommandParameter is -300 - 1 = -301, and AutoAddressTooLittle is -300 - 20
		/// = -320.
		/// </summary>
		public const int CommandParameter           = (CodeBase - 1);  // Called function with at least one invalid parameter.
		public const int PayloadLength              = (CodeBase - 2);  // Detected payload is too small.
		public const int PayloadBuilder             = (CodeBase - 3);  // Error while constructing the payload structure.
		public const int PayloadParser              = (CodeBase - 4);  // Error while parsing the payload structure.
		public const int InvalidParentUnitType      = (CodeBase - 10); // Action called on an invalid parent unit type.
		public const int InvalidParentUnitChannel   = (CodeBase - 11); // Action called on an invalid parent unit channel.
		public const int ParentUnitChannelOccupied  = (CodeBase - 12); // Action called on an already occupied parent unit channel.
		public const int InvalidUnitAddress         = (CodeBase - 13); // Action called on an invalid unit address.
		public const int UnexpectedUnitType         = (CodeBase - 14); // Discovered unexpected unit type.
		public const int UnsupportedByFirmware      = (CodeBase - 15); // Action called on an unsupported function by the selected firmware version of the unit.
		public const int AutoAddressTooLittle       = (CodeBase - 20); // tooLittle Output from autodetection. Not enough units could be found.

		// Do not allow class instantiations as this class just provides constants.
		private FunitErrorCode() {}


		/*
		* Returns an error code as string
		*
		* \param[in]  errorCode  Error code
		* \return     Error message
		*/
		public static string toString(int errorCode)
		{
			// This function should not instantiate anything of NORTAVIO-C++. Thus no NortavioStringBuffer here.
			StringBuilder sb = new StringBuilder(512);
			// The builder capacity of 512 is passed as the buffer size. Only negative results
			// count as errors, so zero or a positive value means the text was written.
			int ret = NortavioFunitNativeMethods.nortavio_FunctionUnit_FunitErrorCode_toString(errorCode, sb, (UIntPtr)sb.Capacity);

			if (ret < 0)
			{
				throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_FunctionUnit_FunitErrorCode_toString");
			}
			return sb.ToString();
		}
	};
}
