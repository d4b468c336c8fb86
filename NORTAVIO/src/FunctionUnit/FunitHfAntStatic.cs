/*
 * Wraps a fixed HF antenna element whose only command switches to it, returning the native status
 * unchecked rather than throwing.
 */
namespace NORTAVIO.FunctionUnit
{
	/*
	 *  \brief Static tuner and receiver antenna for the high frequency band   
	 */
	public class FunitHfAntStatic : FunitElement
	{
		internal FunitHfAntStatic(int extModuleHandle, FunitElementSafeHandle safeHandle) : base(extModuleHandle, safeHandle) {}

		/*
		 * Switches the &FunctionUnit; to the connected antenna.
		 */
		public int selectAntenna()
		{
			return NativeMethods.nortavio_FunctionUnit_FunitHfAntStatic_selectAntenna(m_extModuleHandle, internalFunitElementSafeHandle.Ptr);
		}
	};
}
