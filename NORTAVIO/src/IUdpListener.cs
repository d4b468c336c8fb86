/*
 * Callback contract with one parameterless method for UDP event notifications.
 */
namespace NORTAVIO
{
	public interface IUdpListener
	{
		void onUdpEvent();
	}
}
