/*
 * Keeps a peer's IP address text and port in a native-layout value. The value is set empty, taken
 * from a native value passed by reference, or set from an address and port, and can be read back
 * or joined as address:port.
 */
namespace NORTAVIO
{
	public class  PeerInfo
	{
		public const int ModeSlow = 0;
		public const int ModeFast = 1;
		
		public PeerInfo()
		{
			internalPeerInfo = new Native_NORTAVIO_PeerInfo();
			clear();
		}
		
		internal Native_NORTAVIO_PeerInfo internalPeerInfo;
		
		internal PeerInfo(ref Native_NORTAVIO_PeerInfo nativePeerInfo)
		{
			internalPeerInfo = nativePeerInfo;
		}
		
		public PeerInfo(string ipAddress, int port)
		{
			this.internalPeerInfo = new Native_NORTAVIO_PeerInfo();
			internalPeerInfo.m_ipAddress = ipAddress;
			internalPeerInfo.m_port = port;
		}
		
		public void clear()
		{
			internalPeerInfo.m_ipAddress = "";
			internalPeerInfo.m_port = 0;
		}
		
		public string ipAddress()
		{
			return internalPeerInfo.m_ipAddress;
		}
		
		public int port()
		{
			return internalPeerInfo.m_port;
		}
		
		public string toString()
		{
			// Address "host" with port 80 gives "host:80"; after clear() the result is ":0".
			return internalPeerInfo.m_ipAddress + ":" + "" + internalPeerInfo.m_port;
		}
	}
}
