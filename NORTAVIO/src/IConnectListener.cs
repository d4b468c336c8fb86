/*
 * Callback pair: onConnect receives the peer's PeerInfo, and onDisconnect takes no arguments.
 */
using NORTAVIO.Internal;

namespace NORTAVIO
{
	public interface IConnectListener
	{
		void onConnect(PeerInfo peerInfo);

		void onDisconnect();
	}
}
