using System;

namespace NORTAVIO
{
    /// <summary>
    /// Discovered UDP readers are encapsulated in this class.
    /// </summary>
    public class UdpNetConfig {
        #region members
        internal Native_NORTAVIO_UdpNetConfig internalUdpNetConfig;

        /// <summary>
        /// Unknown network type
        /// </summary>
        public const int NetworkTypeUnknown = 0;
        /// <summary>
        /// Ethernet network type
        /// </summary>
        public const int NetworkTypeEthernet = 1;
        /// <summary>
        /// WLAN network type
        /// </summary>
        public const int NetworkTypeWifi = 2;
        #endregion

        #region constructors
        /// <summary>
        /// Create empty udp net configuration.
        /// </summary>
        public UdpNetConfig() {
            internalUdpNetConfig = new Native_NORTAVIO_UdpNetConfig();
            clear();
        }

        /// <summary>
        /// Construct from native handler.
        /// </summary>
        internal UdpNetConfig(ref Native_NORTAVIO_UdpNetConfig nativeUdpNetConfig) {
            internalUdpNetConfig = nativeUdpNetConfig;
        }
        #endregion

        #region member access

        /// <summary>
        /// One of:
        /// <code>
        ///  UDP.MANAGER_STATE_NEW_READER = 1;
        ///  UDP.MANAGER_STATE_READER_GONE = 2;
        ///  UDP.MANAGER_STATE_READER_CHANGED = 3;
        /// </code>
        /// Access with <see cref="isNewReader"/>, <see cref="isReaderGone"/> or <see cref="isReaderChanged"/>.
        /// </summary>
        public int state() {
            return internalUdpNetConfig.m_state;
        }

        /// <summary>
        /// One of:
        /// <code>
        ///  UDP.MANAGER_STATE_NEW_READER = 1;
        ///  UDP.MANAGER_STATE_READER_GONE = 2;
        ///  UDP.MANAGER_STATE_READER_CHANGED = 3;
        /// </code>
        /// Access with <see cref="isNewReader"/>, <see cref="isReaderGone"/> or <see cref="isReaderChanged"/>.
        /// </summary>
        public void setState(int state) {
            internalUdpNetConfig.m_state = state;
        }

        /// <summary>
        /// Reader Type of the discovered reader. Transform with <see cref="readerTypeToString"/>
        /// </summary>
        public uint readerType() {
            return internalUdpNetConfig.m_readerType;
        }

        /// <summary>
        /// Reader Type of the discovered reader.
        /// </summary>
        public void setReaderType(uint readerType) {
            internalUdpNetConfig.m_readerType = readerType;
        }

        /// <summary>
        /// Device id of the discovered reader.
        /// </summary>
        public uint deviceId() {
            return internalUdpNetConfig.m_deviceId;
        }

        /// <summary>
        /// Device id of the discovered reader.
        /// </summary>
        public void setDeviceId(uint deviceId) {
            internalUdpNetConfig.m_deviceId = deviceId;
        }

        /// <summary>
        /// One of network type constants.
        /// </summary>
        /// <returns></returns>
        public int networkType() {
            return internalUdpNetConfig.m_networkType;
        }

        /// <summary>
        /// One of network type constants.
        /// </summary>
        /// <param name="networkType"></param>
        public void setNetworkType(int networkType) {
            internalUdpNetConfig.m_networkType = networkType;
        }

        /// <summary>
        /// Reader's hardware address, only valid in reader's discovery context.
        /// </summary>
        public string macAddress() {
            return internalUdpNetConfig.m_macAddress;
        }

        /// <summary>
        /// Reader's hardware address, only valid in reader's discovery context.
        /// </summary>
        public void setMacAddress(string macAddress) {
            internalUdpNetConfig.m_macAddress = macAddress;
        }

        /// <summary>
        /// See also <see cref="isDhcpEnabled"/>, <see cref="connectorViaIpAddress"/>
        /// </summary>
        public string ipAddress() {
            return internalUdpNetConfig.m_ipAddress;
        }

        /// <summary>
        /// See also <see cref="isDhcpEnabled"/>, <see cref="connectorViaIpAddress"/>
        /// </summary>
        public void setIpAddress(string ipAddress) {
            internalUdpNetConfig.m_ipAddress = ipAddress;
        }

        /// <summary>
        /// Reader's internal port of TCP connections, usually 10001.
        /// </summary>
        public int port() {
            return internalUdpNetConfig.m_port;
        }

        /// <summary>
        /// Reader's internal port of TCP connections, usually 10001.
        /// </summary>
        public void setPort(int port) {
            internalUdpNetConfig.m_port = port;
        }

        /// <summary>
        /// Reader's network mask value, only valid in reader's discovery context.
        /// </summary>
        public string netMask() {
            return internalUdpNetConfig.m_netMask;
        }

        /// <summary>
        /// Reader's network mask value, only valid in reader's discovery context.
        /// </summary>
        public void setNetMask(string netMask) {
            internalUdpNetConfig.m_netMask = netMask;
        }

        /// <summary>
        /// Reader's gateway address, only valid in reader's discovery context.
        /// </summary>
        public string gateway() {
            return internalUdpNetConfig.m_gateway;
        }

        /// <summary>
        /// Reader's gateway address, only valid in reader's discovery context.
        /// </summary>
        public void setGateway(string gateway) {
            internalUdpNetConfig.m_gateway = gateway;
        }

        /// <summary>
        /// See also <see cref="isHostname"/>, <see cref="connectorViaHostname"/>
        /// </summary>
        public string hostname() {
            return internalUdpNetConfig.m_hostname;
        }

        /// <summary>
        /// See also <see cref="isHostname"/>, <see cref="connectorViaHostname"/>
        /// </summary>
        public void setHostname(string hostname) {
            internalUdpNetConfig.m_hostname = hostname;
        }

        /// <summary>
        /// See also <see cref="isDomain"/>, <see cref="connectorViaHostname"/>
        /// </summary>
        public string domain() {
            return internalUdpNetConfig.m_domain;
        }

        /// <summary>
        /// See also <see cref="isDomain"/>, <see cref="connectorViaHostname"/>
        /// </summary>
        public void setDomain(string domain) {
            internalUdpNetConfig.m_domain = domain;
        }

        /// <summary>
        /// If this value is true, the <see cref="ipAddress"/> configuration is unreliable.
        /// <code>
        /// if (netConfig.isDhcpEnabled()) {
        ///     // don't use ip address
        /// }
        /// </code>
        /// </summary>
        public bool isDhcpEnabled() {
            return internalUdpNetConfig.m_dhcpEnabled;
        }

        /// <summary>
        /// Sets whether the reader obtains its <see cref="ipAddress"/> via DHCP.
        /// </summary>
        /// <param name="dhcpEnabled"></param>
        public void setDhcpEnabled(bool dhcpEnabled) {
            internalUdpNetConfig.m_dhcpEnabled = dhcpEnabled;
        }

        /// <summary>
        /// If this value is true, one can use the hostname if <see cref="isDhcpEnabled"/>
        /// <code>
        /// if (netConfig.isDhcpEnabled()) {
        ///     // use hostname instead of ip address
        /// }
        /// </code>
        /// </summary>
        public bool isHostnameEnabled() {
            return internalUdpNetConfig.m_hostnameEnabled;
        }

        /// <summary>
        /// Sets the <see cref="hostname"/> configuration to be reliable.
        /// <code>
        /// if (netConfig.isDhcpEnabled()) {
        ///     netConfig.setHostnameEnabled(true);
        /// }
        /// </code>
        /// </summary>
        /// <param name="hostnameEnabled"></param>
        public void setHostnameEnabled(bool hostnameEnabled) {
            internalUdpNetConfig.m_hostnameEnabled = hostnameEnabled;
        }
        #endregion

        #region extended built-in methods

        /// <summary>
        /// Reinitialize structure. Stores default values.
        /// </summary>
        public void clear() {
            internalUdpNetConfig.m_state             = 0;
            internalUdpNetConfig.m_readerType        = 0x00; // UDP.NET_READER_TYPE_UNKNOWN
            internalUdpNetConfig.m_deviceId          = 0x00;
            internalUdpNetConfig.m_networkType       = 0;
            internalUdpNetConfig.m_dhcpEnabled       = false;
            internalUdpNetConfig.m_hostnameEnabled   = false;
            clearSetup();
        }

        /// <summary>
        /// Reinitialize fields that are cleared for setup.
        /// </summary>
        public void clearSetup() {
            internalUdpNetConfig.m_macAddress        = "";
            internalUdpNetConfig.m_ipAddress         = "";
            internalUdpNetConfig.m_port              = 0;
            internalUdpNetConfig.m_netMask           = "";
            internalUdpNetConfig.m_gateway           = "";
            internalUdpNetConfig.m_hostname          = "";
            internalUdpNetConfig.m_domain            = "";
        }

        /// <summary>
        /// Checks if reader type, device id and network type are set for a meaningful
        /// configuration. 
        /// </summary>
        public bool isValid() {
            return    internalUdpNetConfig.m_readerType != 0x00
                   && internalUdpNetConfig.m_deviceId != 0x00
                   && internalUdpNetConfig.m_networkType != 0;
        }

        /// <summary>
        /// Check whether the <see cref="state"/> has the corresponding value.
        /// </summary>
        public bool isNewReader() {
            return internalUdpNetConfig.m_state == 1;
        }

        /// <summary>
        /// Check whether the <see cref="state"/> has the corresponding value.
        /// </summary>
        public bool isReaderGone() {
            return internalUdpNetConfig.m_state == 2;
        }

        /// <summary>
        /// Check whether the <see cref="state"/> has the corresponding value.
        /// </summary>
        public bool isReaderChanged() {
            return internalUdpNetConfig.m_state == 3;
        }

        /// <summary>
        /// Checks for presence of MAC address string.
        /// </summary>
        public bool isMacAddress() {
            return !String.IsNullOrEmpty(internalUdpNetConfig.m_macAddress);
        }

        /// <summary>
        /// Checks for presence of IP address string.
        /// </summary>
        public bool isIpAddress() {
            return !String.IsNullOrEmpty(internalUdpNetConfig.m_ipAddress);
        }

        /// <summary>
        /// Checks for presence of internal port value.
        /// </summary>
        public bool isPort() {
            return internalUdpNetConfig.m_port > 0;
        }

        /// <summary>
        /// Checks for presence of NetMask string.
        /// </summary>
        public bool isNetMask() {
            return !String.IsNullOrEmpty(internalUdpNetConfig.m_netMask);
        }

        /// <summary>
        /// Checks for presence of Gateway string.
        /// </summary>
        public bool isGateway() {
            return !String.IsNullOrEmpty(internalUdpNetConfig.m_gateway);
        }


        /// <summary>
        /// Checks for presence of hostname string.
        /// </summary>
        public bool isHostname() {
            return !String.IsNullOrEmpty(internalUdpNetConfig.m_hostname);
        }

        /// <summary>
        /// Checks for presence of domain string.
        /// </summary>
        public bool isDomain() {
            return !String.IsNullOrEmpty(internalUdpNetConfig.m_domain);
        }

        /// <summary>
        /// Reader type as readable name.
        /// Use <see cref="ReaderType.toString"/> for converting types.
        /// </summary>
        public string readerTypeToString() {
            return ReaderType.toString(readerType());
        }

        /// <summary>
        /// Device id in upper hexadecimal, e.g. "1234ABCD"
        /// </summary>
        public string deviceIdToHexString() {
            return deviceId().ToString("X8");
        }

        /// <summary>
        /// Creates a TCP Reader Connector from IP address and internal port.
        /// </summary>
        public Connector connectorViaIpAddress() {
            return Connector.createTcpConnector(ipAddress(), port());
        }

        /// <summary>
        /// Creates a TCP Reader Connector from Hostname, Domain and internal port.
        /// </summary>
        public Connector connectorViaHostname() {
            return Connector.createTcpConnector(hostname() + "." + domain(), port());
        }
        #endregion
    }
}
