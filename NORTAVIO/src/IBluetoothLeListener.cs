/*
 * Callback contract with one parameterless method for Bluetooth LE event notifications.
 */
using NORTAVIO.Internal;

namespace NORTAVIO
{
	public interface IBluetoothLeListener
	{
		void onBluetoothLeEvent();
	}
}
