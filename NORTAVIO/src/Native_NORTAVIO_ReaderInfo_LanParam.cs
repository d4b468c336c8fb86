/*
 * Holds a reader's LAN parameters in native form: interface flags, MAC, then IP address, net mask
 * and gateway, each carried in both IPv4 and IPv6 form.
 */
using System.Runtime.InteropServices;

namespace NORTAVIO {
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = StructLayoutValues.StructPack)]
    internal struct Native_NORTAVIO_ReaderInfo_LanParam {
        internal byte m_ethFlags;
        [MarshalAs(UnmanagedType.I1)] internal bool m_isWifi;
        [MarshalAs(UnmanagedType.I1)] internal bool m_isMacValid;
        internal Native_NORTAVIO_MacAddress m_mac;
        internal byte m_ethInfo;
        /// <summary>
        /// I1 keeps each validity flag one byte wide. The IPv4 and IPv6 forms after it are both
        /// always present in the layout, whichever one is in use.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)] internal bool m_isIpAddressValid;
        internal IpV4Address.Native_NORTAVIO_IpV4Address m_ipAddressV4;
        internal IpV6Address.Native_NORTAVIO_IpV6Address m_ipAddressV6;
        [MarshalAs(UnmanagedType.I1)] internal bool m_isNetMaskValid;
        internal IpV4Address.Native_NORTAVIO_IpV4Address m_netMaskV4;
        internal IpV6Address.Native_NORTAVIO_IpV6Address m_netMaskV6;
        [MarshalAs(UnmanagedType.I1)] internal bool m_isGatewayValid;
        internal IpV4Address.Native_NORTAVIO_IpV4Address m_gatewayV4;
        internal IpV6Address.Native_NORTAVIO_IpV6Address m_gatewayV6;
    }
}
