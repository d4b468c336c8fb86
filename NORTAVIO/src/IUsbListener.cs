/*
 * Callback contract with one parameterless method for USB event notifications.
 */
namespace NORTAVIO
{
	public interface IUsbListener
	{
		void onUsbEvent();
	}
}
