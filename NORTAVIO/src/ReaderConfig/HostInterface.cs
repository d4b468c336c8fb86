using System;

namespace NORTAVIO.ReaderConfig
{
    public struct HostInterface
    {
        /// <summary>
        /// <para>Available host interfaces</para>
        /// <para>Supported by product families: Freeport, SLIC, METRO</para>
        /// </summary>
        public const string Interfaces = @"HostInterface.Interfaces";
        /// <summary>
        /// <para>Enable RS232 interface</para>
        /// <para>0 = False</para>
        /// <para>1 = True</para>
        /// </summary>
        public const string Enable_RS232 = @"HostInterface.Enable_RS232";
        /// <summary>
        /// <para>Enable RS4xx interface</para>
        /// <para>0 = False</para>
        /// <para>1 = True</para>
        /// </summary>
        public const string Enable_RS4xx = @"HostInterface.Enable_RS4xx";
        /// <summary>
        /// <para>Enable LAN interface</para>
        /// <para>0 = False</para>
        /// <para>1 = True</para>
        /// </summary>
        public const string Enable_LAN = @"HostInterface.Enable_LAN";
        /// <summary>
        /// <para>Enable WLAN interface</para>
        /// <para>0 = False</para>
        /// <para>1 = True</para>
        /// </summary>
        public const string Enable_WLAN = @"HostInterface.Enable_WLAN";
        /// <summary>
        /// <para>Enable USB interface</para>
        /// <para>0 = False</para>
        /// <para>1 = True</para>
        /// </summary>
        public const string Enable_USB = @"HostInterface.Enable_USB";
        /// <summary>
        /// <para>Enable network device discovery (F.E.User Datagram Protocol)</para>
        /// <para>0 = False</para>
        /// <para>1 = True</para>
        /// </summary>
        public const string Enable_Discovery = @"HostInterface.Enable_Discovery";
        /// <summary>
        /// <para>Enable built-in Secure Shell (SSH) service</para>
        /// <para>0 = False</para>
        /// <para>1 = True</para>
        /// </summary>
        /// <remarks>
        /// <para>To enable this service, the command @(NORTAVIO.Information.SSH_AutomaticAccess) should also be executed.</para>
        /// </remarks>
        public const string Enable_SSH = @"HostInterface.Enable_SSH";
        /// <summary>
        /// <para>Enable advertising hostname</para>
        /// <para>0 = False</para>
        /// <para>1 = True</para>
        /// </summary>
        public const string Enable_Hostname = @"HostInterface.Enable_Hostname";
        /// <summary>
        /// <para>Hostname</para>
        /// <para>Advertising hostname for any host interface which supports this functionality</para>
        /// <para>This command comes with a factory pre-defined value and is strongly recommended to keep this unique!</para>
        /// <para>Characteristics: ASCII 7-bit with maximum length = 63</para>
        /// </summary>
        /// <remarks>
        /// <seealso cref="Enable_Hostname"/>
        /// </remarks>
        public const string Hostname = @"HostInterface.Hostname";
        /// <summary>
        /// <para>Available TLS versions</para>
        /// </summary>
        /// <remarks>
        /// <para>When transmitting sensitive data via a LAN or WLAN interface, TLS should be used to protect the transmitted data.</para>
        /// <para>For the WLAN interface, the active Security Type selection affects the list of available Version options.</para>
        /// </remarks>
        public const string TLS = @"HostInterface.TLS";
        public struct Bluetooth
        {
            /// <summary>
            /// <para>Destination address</para>
            /// <para>Characteristics: 48 bit MAC address</para>
            /// </summary>
            public const string DestinationAddress = @"HostInterface.Bluetooth.DestinationAddress";
            /// <summary>
            /// <para>Device name</para>
            /// <para>Characteristics: ASCII 7-bit with maximum length = 47</para>
            /// </summary>
            public const string DeviceName = @"HostInterface.Bluetooth.DeviceName";
            /// <summary>
            /// <para>Name Suffix</para>
            /// <para>Characteristics: ASCII 7-bit with maximum length = 4</para>
            /// </summary>
            public const string NameSuffix = @"HostInterface.Bluetooth.NameSuffix";
            /// <summary>
            /// <para>Key</para>
            /// <para>Characteristics: HEX ASCII with fixed length = 32</para>
            /// </summary>
            public const string Key = @"HostInterface.Bluetooth.Key";
            /// <summary>
            /// <para>PIN</para>
            /// <para>Characteristics: HEX ASCII with fixed length = 32</para>
            /// </summary>
            public const string PIN = @"HostInterface.Bluetooth.PIN";
            /// <summary>
            /// <para>Power On Time</para>
            /// <para>Spread across all Bluetooth connection types</para>
            /// <para>255 = No command deactivates Bluetooth automatically</para>
            /// <para>1-254 = Bluetooth will be automatically started after a command has been received and will deactivate automatically after then configured Power On Time in minutes has elapsed.To start Bluetooth, a host command like @(NORTAVIO.Information.GetInventory) shall be sent to the reader with a configured RF timeout which is at least two seconds longer than the Power On Time.</para>
            /// </summary>
            public const string PowerOnTime = @"HostInterface.Bluetooth.PowerOnTime";
            public struct Classic
            {
                /// <summary>
                /// <para>Master Mode</para>
                /// <para>0 = Slave</para>
                /// <para>1 = Master</para>
                /// </summary>
                public const string MasterMode = @"HostInterface.Bluetooth.Classic.MasterMode";
                /// <summary>
                /// <para>Pairing mode (deprecated)</para>
                /// <para>0 = None</para>
                /// <para>1 = User</para>
                /// <para>2 = Host</para>
                /// </summary>
                /// <remarks>
                /// <para>This setting has been replaced by “pairing using different addresses” which is the Bluetooth standard implementation of pairing and can be configured via “HostInterface.Bluetooth.Classic.DestinationAddress”.</para>
                /// <para>Thus, the pairing mode can only be read by this setting. All other values write this setting are ignored.</para>
                /// </remarks>
                public const string PairingMode = @"HostInterface.Bluetooth.Classic.PairingMode";
                /// <summary>
                /// <para>PIN</para>
                /// <para>Characteristics: HEX ASCII with fixed length = 32</para>
                /// </summary>
                public const string PIN = @"HostInterface.Bluetooth.Classic.PIN";
                /// <summary>
                /// <para>Device name</para>
                /// <para>Characteristics: ASCII 7-bit with maximum length = 47</para>
                /// </summary>
                public const string DeviceName = @"HostInterface.Bluetooth.Classic.DeviceName";
                public struct HID
                {
                    /// <summary>
                    /// <para>Keystroke delay</para>
                    /// <para>Characteristics: HEX UINT16, 0…1000; Unit: 1ms</para>
                    /// </summary>
                    public const string KeyStrokeDelay = @"HostInterface.Bluetooth.Classic.HID.KeyStrokeDelay";
                    /// <summary>
                    /// <para>Automatic reconnect</para>
                    /// <para>True: Master tries to reconnect after the connection was lost or could not be established.</para>
                    /// <para>False: Master only tries to establish the connection once before going into stand-by. A new connection can be established by restarting Blueotooth module via REQ_RESTART, via pressing a connection button, or after internal expiration of RF timeout.</para>
                    /// </summary>
                    public const string AutoReconnect = @"HostInterface.Bluetooth.Classic.HID.AutoReconnect";
                }
            }
            public struct HID
            {
                /// <summary>
                /// <para>Keystroke delay (deprecated)</para>
                /// <para>Characteristics: HEX UINT16, 0…1000; Unit: 1ms</para>
                /// </summary>
                /// <remarks>
                /// <para>this setting has been replaced by HostInterface.Bluetooth.Classic.HID.KeyStrokeDelay</para>
                /// </remarks>
                public const string KeyStrokeDelay = @"HostInterface.Bluetooth.HID.KeyStrokeDelay";
                /// <summary>
                /// <para>Automatic reconnect (deprecated)</para>
                /// <para>TX!     Always 1 (True)</para>
                /// <para>RX!     When set to 0: 3 min pairing timeout before standby mode </para>
                /// </summary>
                /// <remarks>
                /// <para>This setting has been replaced by HostInterface.Bluetooth.Classic.HID.AutoReconnect</para>
                /// </remarks>
                public const string AutoReconnect = @"HostInterface.Bluetooth.HID.AutoReconnect";
            }
            public struct LowEnergy
            {
                /// <summary>
                /// <para>Services</para>
                /// <para>0 = None</para>
                /// <para>1 = HID_GAMEPAD</para>
                /// <para>2 = HID_KEYBOARD_MOUSE</para>
                /// <para>3 = NUS</para>
                /// </summary>
                public const string Services = @"HostInterface.Bluetooth.LowEnergy.Services";
                /// <summary>
                /// <para>Security</para>
                /// <para>0 = Off</para>
                /// <para>1 = Bonding</para>
                /// </summary>
                public const string Security = @"HostInterface.Bluetooth.LowEnergy.Security";
                /// <summary>
                /// <para>TxPower</para>
                /// <para>0…15 [dBm] Range provided by hardware</para>
                /// </summary>
                /// <remarks>
                /// <para>Selected services (HID PERIPHERAL or NUS)  influences pairing possibilities</para>
                /// <para>Peer pairing needs   LESC  Authentication</para>
                /// <para>HID PERIPHERAL * NUS is pairable only with a peer acting like BT_BOND Central</para>
                /// <para>Peer can also be advertising Bonding mode is on. Reconnect BT_BOND centrals / initiators have to use the “Previous Device (FED)” pairing.</para>
                /// <para>Combinations are not allowed, HID PERIPHERAL takes higher priority</para>
                /// </remarks>
                public const string TxPower = @"HostInterface.Bluetooth.LowEnergy.TxPower";
                /// <summary>
                /// <para>KeyStrokeDelay</para>
                /// <para>(HID only) Characteristics: Int10, 0…1000; 1 digit fraction, 1.5=15; Unit: 1ms</para>
                /// </summary>
                /// <remarks>
                /// <para>Since this value influences directly host, and centrals should not take into account more than 7.5 ms, connection interval will be changed accordingly. If a bonded central tries to reconnect it might still not take the updated connection parameters. Value from stack NCP_BT_USE_CONNECTION_PARAMETERS is used (default 65 set to 65*1.25=81.25ms, max value 200*1.25=250ms)</para>
                /// </remarks>
                public const string KeyStrokeDelay = @"HostInterface.Bluetooth.LowEnergy.KeyStrokeDelay";
                /// <summary>
                /// <para>LocalShortName</para>
                /// <para>Characteristics: ASCII 7-bit with maximum length = 16</para>
                /// </summary>
                public const string LocalShortName = @"HostInterface.Bluetooth.LowEnergy.LocalShortName";
            }
        }
        public struct DNS
        {
            public struct Server1
            {
                /// <summary>
                /// <para>Usage of IP version</para>
                /// <para>0 = no</para>
                /// <para>1 = IPv4</para>
                /// <para>2 = IPv6</para>
                /// <para>3 = IPv4_IPv6</para>
                /// </summary>
                public const string AddressUsage = @"HostInterface.DNS.Server1.AddressUsage";
                /// <summary>
                /// <para>IPv4 address</para>
                /// <para>Characteristics: UINT32, 0…</para>
                /// </summary>
                public const string IPv4Address = @"HostInterface.DNS.Server1.IPv4Address";
                /// <summary>
                /// <para>IPv6 address</para>
                /// <para>Characteristics: UINT128</para>
                /// </summary>
                public const string IPv6Address = @"HostInterface.DNS.Server1.IPv6Address";
            }
            public struct Server2
            {
                /// <summary>
                /// <para>Usage of IP version</para>
                /// <para>0 = no</para>
                /// <para>1 = IPv4</para>
                /// <para>2 = IPv6</para>
                /// <para>3 = IPv4_IPv6</para>
                /// </summary>
                public const string AddressUsage = @"HostInterface.DNS.Server2.AddressUsage";
                /// <summary>
                /// <para>IPv4 address</para>
                /// <para>Characteristics: UINT32, 0…</para>
                /// </summary>
                public const string IPv4Address = @"HostInterface.DNS.Server2.IPv4Address";
                /// <summary>
                /// <para>IPv6 address</para>
                /// <para>Characteristics: UINT128</para>
                /// </summary>
                public const string IPv6Address = @"HostInterface.DNS.Server2.IPv6Address";
            }
        }
        public struct DataClock
        {
            /// <summary>
            /// <para>Format</para>
            /// <para>0 = Wiegand</para>
            /// </summary>
            public const string Format = @"HostInterface.DataClock.Format";
            public struct Wiegand
            {
                /// <summary>
                /// <para>Delay</para>
                /// <para>Characteristics: HEX UINT16, 0…5000; Unit: 1µs</para>
                /// </summary>
                public const string Delay = @"HostInterface.DataClock.Wiegand.Delay";
                /// <summary>
                /// <para>Pulse width</para>
                /// <para>Characteristics: HEX UINT16, 0…5000; Unit: 1µs</para>
                /// </summary>
                public const string PulseWidth = @"HostInterface.DataClock.Wiegand.PulseWidth";
                /// <summary>
                /// <para>Pulse border</para>
                /// <para>Characteristics: HEX UINT16, 0…5000; Unit: 1µs</para>
                /// </summary>
                public const string PulseInterval = @"HostInterface.DataClock.Wiegand.PulseInterval";
            }
        }
        public struct IrDA
        {
            public struct AccessPassword
            {
                /// <summary>
                /// <para>Enable</para>
                /// <para>0 = False</para>
                /// <para>1 = True</para>
                /// </summary>
                public const string Enable = @"HostInterface.IrDA.AccessPassword.Enable";
                /// <summary>
                /// <para>Password</para>
                /// <para>Characteristics: HEX UINT32</para>
                /// </summary>
                public const string Password = @"HostInterface.IrDA.AccessPassword.Password";
            }
        }
        public struct LAN
        {
            /// <summary>
            /// <para>Port number</para>
            /// <para>Characteristics: UINT16, 1…</para>
            /// </summary>
            public const string PortNumber = @"HostInterface.LAN.PortNumber";
            public struct Autonegotiation
            {
                /// <summary>
                /// <para>Disable Autonegotiation</para>
                /// <para>0 = False</para>
                /// <para>1 = True</para>
                /// </summary>
                /// <remarks>
                /// <para>Ensure the setting LAN.Duplex and LAN.Speed are set correctly before disabling auto negotiation.</para>
                /// </remarks>
                public const string Disable = @"HostInterface.LAN.Autonegotiation.Disable";
                /// <summary>
                /// <para>Duplex mode (Don`t set manually!)</para>
                /// <para>0 = half</para>
                /// <para>1 = full</para>
                /// </summary>
                /// <remarks>
                /// <para>Unlike typical network configurations, the preferred setting should always be full-duplex if you wish to set it manually, and the reader is successfully reachable with your configured LAN settings. This countermeasure is required to protect you from running in a setting of half-duplex on either the reader or host side, which  leads to the connection being stuck, but in a potentially still pingable or reachable network.</para>
                /// </remarks>
                public const string Duplex = @"HostInterface.LAN.Autonegotiation.Duplex";
                /// <summary>
                /// <para>Link speed (Don`t set manually!)</para>
                /// <para>0 = 10Mbit/s</para>
                /// <para>1 = 100Mbit/s</para>
                /// </summary>
                /// <remarks>
                /// <para>Unlike typical network configurations, the preferred setting should always be 100Mbit/s if you wish to set it manually, and the reader is successfully reachable with your configured LAN settings. This countermeasure is required to protect you from running in a setting of lower speeds on either the reader or host side, which leads to the connection being stuck, but in a potentially still pingable or reachable network.</para>
                /// </remarks>
                public const string Speed = @"HostInterface.LAN.Autonegotiation.Speed";
            }
            public struct Discovery
            {
                /// <summary>
                /// <para>Enable Discovery</para>
                /// <para>0 = False</para>
                /// <para>1 = True</para>
                /// </summary>
                /// <remarks>
                /// <para>Enabling this service allows you to discover all NORTAVIO enabled devices from within the same network, even if the IP configuration doesn’t match yet. For a successful discovery, both host and reader have to be located within the same network. And, the local firewall software needs to allow UDP data packages on port number 44444. By disabling this setting, all devices previously discovered using this option aren’t shown/considered within the network anymore. However, if you can reach the reader based on the current settings, you can still continue working with it.</para>
                /// </remarks>
                public const string Enable_FEUDP = @"HostInterface.LAN.Discovery.Enable_FEUDP";
            }
            public struct Hostname
            {
                /// <summary>
                /// <para>Enable</para>
                /// <para>0 = False</para>
                /// <para>1 = True</para>
                /// </summary>
                public const string Enable = @"HostInterface.LAN.Hostname.Enable";
                /// <summary>
                /// <para>Length</para>
                /// <para>Characteristics: UINT8</para>
                /// </summary>
                public const string Length = @"HostInterface.LAN.Hostname.Length";
                /// <summary>
                /// <para>Name</para>
                /// <para>Characteristics: ASCII 7-bit</para>
                /// </summary>
                public const string Name = @"HostInterface.LAN.Hostname.Name";
            }
            public struct IPv4
            {
                /// <summary>
                /// <para>IPv4</para>
                /// <para>0 = False</para>
                /// <para>1 = True</para>
                /// </summary>
                public const string Enable = @"HostInterface.LAN.IPv4.Enable";
                /// <summary>
                /// <para>Use port settings</para>
                /// <para>0 = False</para>
                /// <para>1 = True</para>
                /// </summary>
                /// <remarks>
                /// <para>Upon setting this to False, the following settings are applied:</para>
                /// <para>PortNumber: 10001</para>
                /// <para>Enable_Discovery: True</para>
                /// <para>LocalHost.PortNumber: 10001</para>
                /// </remarks>
                public const string Enable_Port = @"HostInterface.LAN.IPv4.Enable_Port";
                /// <summary>
                /// <para>Use Static Configuration</para>
                /// <para>0 = True</para>
                /// <para>1 = False</para>
                /// </summary>
                public const string Enable_DHCP = @"HostInterface.LAN.IPv4.Enable_DHCP";
                /// <summary>
                /// <para>IPv4 address</para>
                /// <para>Characteristics: UINT32, 0…</para>
                /// </summary>
                public const string IPAddress = @"HostInterface.LAN.IPv4.IPAddress";
                /// <summary>
                /// <para>Port Number</para>
                /// <para>Characteristics: UINT16, 1…</para>
                /// </summary>
                public const string PortNumber = @"HostInterface.LAN.IPv4.PortNumber";
                /// <summary>
                /// <para>Subnet mask</para>
                /// <para>Characteristics: UINT32, 0…</para>
                /// </summary>
                public const string SubnetMask = @"HostInterface.LAN.IPv4.SubnetMask";
                /// <summary>
                /// <para>Gateway address</para>
                /// <para>Characteristics: UINT32, 0…</para>
                /// </summary>
                public const string GatewayAddress = @"HostInterface.LAN.IPv4.GatewayAddress";
                /// <summary>
                /// <para>Speed [kBaud]</para>
                /// <para>Must match on master and slave side!</para>
                /// </summary>
                public const string Speed = @"HostInterface.LAN.IPv4.Speed";
                /// <summary>
                /// <para>TCP user timeout (deprecated)</para>
                /// <para>Characteristics: INT16, -1,0,1…60000; Unit: 10ms</para>
                /// </summary>
                /// <remarks>
                /// <para>This setting has been replaced by HostInterface.LocalServices.Enable_LLRP.</para>
                /// </remarks>
                public const string TCP_UserTimeout = @"HostInterface.LAN.IPv4.TCP_UserTimeout";
                public struct DNS
                {
                    /// <summary>
                    /// <para>Use Static setting</para>
                    /// <para>0 = True</para>
                    /// <para>1 = False</para>
                    /// </summary>
                    public const string Static = @"HostInterface.LAN.IPv4.DNS.Static";
                    /// <summary>
                    /// <para>IPv4 address</para>
                    /// <para>Characteristics: UINT32, 0…</para>
                    /// </summary>
                    public const string Address1 = @"HostInterface.LAN.IPv4.DNS.Address1";
                    /// <summary>
                    /// <para>IPv4 address</para>
                    /// <para>Characteristics: UINT32, 0…</para>
                    /// </summary>
                    public const string Address2 = @"HostInterface.LAN.IPv4.DNS.Address2";
                }
                public struct NTP
                {
                    /// <summary>
                    /// <para>Synchronize date and time with NTP</para>
                    /// <para>0 = Off</para>
                    /// <para>1 = On</para>
                    /// </summary>
                    public const string Enable = @"HostInterface.LAN.IPv4.NTP.Enable";
                    /// <summary>
                    /// <para>Use static setting</para>
                    /// <para>0 = True</para>
                    /// <para>1 = False</para>
                    /// </summary>
                    public const string Static = @"HostInterface.LAN.IPv4.NTP.Static";
                    /// <summary>
                    /// <para>IPv4 address</para>
                    /// <para>Characteristics: UINT32, 0…</para>
                    /// </summary>
                    public const string Address1 = @"HostInterface.LAN.IPv4.NTP.Address1";
                    /// <summary>
                    /// <para>IPv4 address</para>
                    /// <para>Characteristics: UINT32, 0…</para>
                    /// </summary>
                    public const string Address2 = @"HostInterface.LAN.IPv4.NTP.Address2";
                }
            }
            public struct IPv6
            {
                /// <summary>
                /// <para>IPv6</para>
                /// <para>0 = False</para>
                /// <para>1 = True</para>
                /// </summary>
                public const string Enable = @"HostInterface.LAN.IPv6.Enable";
                /// <summary>
                /// <para>Use port settings</para>
                /// <para>0 = False</para>
                /// <para>1 = True</para>
                /// </summary>
                /// <remarks>
                /// <para>Upon setting this to False, the following settings are applied:</para>
                /// <para>PortNumber: 10001</para>
                /// <para>Enable_Discovery: True</para>
                /// <para>LocalHost.PortNumber: 10001</para>
                /// </remarks>
                public const string Enable_Port = @"HostInterface.LAN.IPv6.Enable_Port";
                /// <summary>
                /// <para>Use Static Configuration</para>
                /// <para>0 = True</para>
                /// <para>1 = False</para>
                /// </summary>
                public const string Enable_DHCP = @"HostInterface.LAN.IPv6.Enable_DHCP";
                /// <summary>
                /// <para>IPv6 address</para>
                /// <para>Characteristics: UINT128</para>
                /// </summary>
                public const string IPAddress = @"HostInterface.LAN.IPv6.IPAddress";
                /// <summary>
                /// <para>Port Number</para>
                /// <para>Characteristics: UINT16, 1…</para>
                /// </summary>
                public const string PortNumber = @"HostInterface.LAN.IPv6.PortNumber";
                /// <summary>
                /// <para>PrefixLength</para>
                /// <para>Characteristics: UINT 8, 0…</para>
                /// </summary>
                public const string PrefixLength = @"HostInterface.LAN.IPv6.PrefixLength";
                /// <summary>
                /// <para>Gateway address</para>
                /// <para>Characteristics: UINT128</para>
                /// </summary>
                public const string GatewayAddress = @"HostInterface.LAN.IPv6.GatewayAddress";
                public struct DNS
                {
                    /// <summary>
                    /// <para>Use Static setting</para>
                    /// <para>0 = True</para>
                    /// <para>1 = False</para>
                    /// </summary>
                    public const string Static = @"HostInterface.LAN.IPv6.DNS.Static";
                    /// <summary>
                    /// <para>IPv6 address</para>
                    /// <para>Characteristics: UINT128</para>
                    /// </summary>
                    public const string Address1 = @"HostInterface.LAN.IPv6.DNS.Address1";
                    /// <summary>
                    /// <para>IPv6 address</para>
                    /// <para>Characteristics: UINT128</para>
                    /// </summary>
                    public const string Address2 = @"HostInterface.LAN.IPv6.DNS.Address2";
                }
                public struct NTP
                {
                    /// <summary>
                    /// <para>Synchronize date and time with NTP</para>
                    /// <para>0 = Off</para>
                    /// <para>1 = On</para>
                    /// </summary>
                    public const string Enable = @"HostInterface.LAN.IPv6.NTP.Enable";
                    /// <summary>
                    /// <para>Use static setting</para>
                    /// <para>0 = True</para>
                    /// <para>1 = False</para>
                    /// </summary>
                    public const string Static = @"HostInterface.LAN.IPv6.NTP.Static";
                    /// <summary>
                    /// <para>IPv6 address</para>
                    /// <para>Characteristics: UINT128</para>
                    /// </summary>
                    public const string Address1 = @"HostInterface.LAN.IPv6.NTP.Address1";
                    /// <summary>
                    /// <para>IPv6 address</para>
                    /// <para>Characteristics: UINT128</para>
                    /// </summary>
                    public const string Address2 = @"HostInterface.LAN.IPv6.NTP.Address2";
                }
            }
            public struct Keepalive
            {
                /// <summary>
                /// <para>Turn TCP keepalive on or off</para>
                /// <para>0 = False</para>
                /// <para>1 = True</para>
                /// </summary>
                public const string Enable = @"HostInterface.LAN.Keepalive.Enable";
                /// <summary>
                /// <para>Keepalive count</para>
                /// <para>Characteristics: UINT5, 0…31</para>
                /// </summary>
                public const string RetransmissionCount = @"HostInterface.LAN.Keepalive.RetransmissionCount";
                /// <summary>
                /// <para>Keepalive idle</para>
                /// <para>Characteristics: UINT16, 0…65535 (unit sec.)</para>
                /// </summary>
                public const string IdleTime = @"HostInterface.LAN.Keepalive.IdleTime";
                /// <summary>
                /// <para>Keepalive interval</para>
                /// <para>Characteristics: UINT16, 0…65535 (unit sec.)</para>
                /// </summary>
                public const string IntervalTime = @"HostInterface.LAN.Keepalive.IntervalTime";
            }
            public struct LocalHost
            {
                /// <summary>
                /// <para>Port number</para>
                /// <para>Characteristics: UINT16, 1…</para>
                /// </summary>
                public const string PortNumber = @"HostInterface.LAN.LocalHost.PortNumber";
            }
            public struct Remote
            {
                public struct Channel1
                {
                    /// <summary>
                    /// <para>IP address</para>
                    /// <para>This IPv4 address is bound to this TCP channel and can be listed in the DNS hosts file if a specific hostname is required.</para>
                    /// <para>Characteristics: UINT32, 0…</para>
                    /// </summary>
                    public const string Address = @"HostInterface.LAN.Remote.Channel1.Address";
                    /// <summary>
                    /// <para>Port number</para>
                    /// <para>Characteristics: UINT16, 1…</para>
                    /// </summary>
                    public const string PortNumber = @"HostInterface.LAN.Remote.Channel1.PortNumber";
                    /// <summary>
                    /// <para>Connection hold time</para>
                    /// <para>Characteristics: UINT16, 1…; Unit: sec.</para>
                    /// </summary>
                    public const string ConnectionHoldTime = @"HostInterface.LAN.Remote.Channel1.ConnectionHoldTime";
                    /// <summary>
                    /// <para>Response timeout</para>
                    /// <para>Characteristics: UINT16, 0…10000; Unit: 10ms</para>
                    /// </summary>
                    public const string ResponseTimeout = @"HostInterface.LAN.Remote.Channel1.ResponseTimeout";
                    public struct DiagEvent
                    {
                        /// <summary>
                        /// <para>Enable diagnostic events to host</para>
                        /// <para>0 = False</para>
                        /// <para>1 = True</para>
                        /// </summary>
                        public const string Enable = @"HostInterface.LAN.Remote.Channel1.DiagEvent.Enable";
                    }
                    public struct Heartbeat
                    {
                        /// <summary>
                        /// <para>Enable heartbeat status to host</para>
                        /// <para>0 = False</para>
                        /// <para>1 = True</para>
                        /// </summary>
                        public const string Enable = @"HostInterface.LAN.Remote.Channel1.Heartbeat.Enable";
                        /// <summary>
                        /// <para>Heartbeat interval</para>
                        /// <para>Characteristics: UINT16, 0…65535; Unit: sec.</para>
                        /// </summary>
                        public const string IntervalTime = @"HostInterface.LAN.Remote.Channel1.Heartbeat.IntervalTime";
                    }
                }
                public struct Channel2
                {
                    /// <summary>
                    /// <para>IP address</para>
                    /// <para>This IPv4 address is bound to this TCP channel and can be listed in the DNS hosts file if a specific hostname is required.</para>
                    /// <para>Characteristics: UINT32, 0…</para>
                    /// </summary>
                    public const string Address = @"HostInterface.LAN.Remote.Channel2.Address";
                    /// <summary>
                    /// <para>Port number</para>
                    /// <para>Characteristics: UINT16, 1…</para>
                    /// </summary>
                    public const string PortNumber = @"HostInterface.LAN.Remote.Channel2.PortNumber";
                    /// <summary>
                    /// <para>Connection hold time</para>
                    /// <para>Characteristics: UINT16, 1…; Unit: sec.</para>
                    /// </summary>
                    public const string ConnectionHoldTime = @"HostInterface.LAN.Remote.Channel2.ConnectionHoldTime";
                    /// <summary>
                    /// <para>Response timeout</para>
                    /// <para>Characteristics: UINT16, 0…10000</para>
                    /// </summary>
                    public const string ResponseTimeout = @"HostInterface.LAN.Remote.Channel2.ResponseTimeout";
                    public struct Heartbeat
                    {
                        /// <summary>
                        /// <para>Enable heartbeat status to host</para>
                        /// <para>0 = False</para>
                        /// <para>1 = True</para>
                        /// </summary>
                        public const string Enable = @"HostInterface.LAN.Remote.Channel2.Heartbeat.Enable";
                        /// <summary>
                        /// <para>Heartbeat interval</para>
                        /// <para>Characteristics: UINT16, 0…65535; Unit: sec.</para>
                        /// </summary>
                        public const string IntervalTime = @"HostInterface.LAN.Remote.Channel2.Heartbeat.IntervalTime";
                    }
                }
            }
            public struct Security
            {
                public struct EAP
                {
                    /// <summary>
                    /// <para>EAP Method (read-only for all devices, except for devices updated to firmware versions 6.0.0 and 7.0.0 and later, where it may be written to switch between TLS and TTLS)</para>
                    /// <para>0 = None</para>
                    /// <para>1 = TLS</para>
                    /// <para>2 = TTLS_MSCHAPv2</para>
                    /// </summary>
                    /// <remarks>
                    /// <para>This setting is only used for the local HF WiFi to authenticate against a LAN wired RADIUS-server using EAP-TLS or EAP-TTLS mechanisms</para>
                    /// </remarks>
                    public const string Method = @"HostInterface.LAN.Security.EAP.Method";
                }
            }
        }
        public struct LocalServices
        {
            /// <summary>
            /// <para>Web interface</para>
            /// <para>0 = False</para>
            /// <para>1 = True</para>
            /// </summary>
            public const string Enable_WebInterface = @"HostInterface.LocalServices.Enable_WebInterface";
            /// <summary>
            /// <para>Enable Local Application</para>
            /// <para>0 = False</para>
            /// <para>1 = True</para>
            /// </summary>
            public const string Enable_LocalApp = @"HostInterface.LocalServices.Enable_LocalApp";
            /// <summary>
            /// <para>Enable low level reader protocol (LLRP) interface</para>
            /// <para>0 = False</para>
            /// <para>1 = True</para>
            /// </summary>
            /// <remarks>
            /// <para>Read only</para>
            /// </remarks>
            public const string Enable_LLRP = @"HostInterface.LocalServices.Enable_LLRP";
        }
        public struct Miscellaneous
        {
            /// <summary>
            /// <para>Protocol Selection</para>
            /// <para>FRAME: Frame mode</para>
            /// <para>BRP_V6: Binary reader protocol; With some exceptions, version 6</para>
            /// <para>HOST_BOX: Host box (includes BRP_V6)</para>
            /// <para>BRP_V7: Binary reader protocol; With some exceptions, version 7</para>
            /// <para>AUTO: Select either BRP_V6/7 or frame mode automatically</para>
            /// <para>AS: Only for Alien readers</para>
            /// </summary>
            /// <remarks>
            /// <para>The transmitted data depends on the selected protocol mode.</para>
            /// <para>Therefore, the protocol mode setting controls the frame structure of the host commands and corresponding reader answers used for this host interface.</para>
            /// </remarks>
            public const string ProtocolSelection = @"HostInterface.Miscellaneous.ProtocolSelection";
        }
        public struct MultiDropBus
        {
            /// <summary>
            /// <para>Device address</para>
            /// <para>Characteristics: UINT 8, 1…63</para>
            /// </summary>
            public const string DeviceAddress = @"HostInterface.MultiDropBus.DeviceAddress";
            /// <summary>
            /// <para>Terminal ID (deprecated)</para>
            /// <para>Characteristics: UINT 8, 1…63</para>
            /// </summary>
            /// <remarks>
            /// <seealso cref="HostInterface.MultiDropBus.DeviceAddress"/>
            /// </remarks>
            public const string TerminalID = @"HostInterface.MultiDropBus.TerminalID";
        }
        public struct Serial
        {
            /// <summary>
            /// <para>Bus address</para>
            /// <para>Characteristics: UINT 8, 1…63</para>
            /// </summary>
            public const string BusAddress = @"HostInterface.Serial.BusAddress";
            /// <summary>
            /// <para>Baudrate</para>
            /// <para>Must match on master and slave side!</para>
            /// </summary>
            public const string Baudrate = @"HostInterface.Serial.Baudrate";
            /// <summary>
            /// <para>Frame structure</para>
            /// </summary>
            /// <remarks>
            /// <para>Combination of Parity, Databits and Stopbits configuration options</para>
            /// </remarks>
            public const string Frame = @"HostInterface.Serial.Frame";
            /// <summary>
            /// <para>Parity (deprecated)</para>
            /// </summary>
            /// <remarks>
            /// <seealso cref="Frame"/>
            /// </remarks>
            public const string Parity = @"HostInterface.Serial.Parity";
            /// <summary>
            /// <para>Databits (deprecated)</para>
            /// </summary>
            /// <remarks>
            /// <seealso cref="Frame"/>
            /// </remarks>
            public const string Databits = @"HostInterface.Serial.Databits";
            /// <summary>
            /// <para>Stopbits (deprecated)</para>
            /// </summary>
            /// <remarks>
            /// <seealso cref="Frame"/>
            /// </remarks>
            public const string Stopbits = @"HostInterface.Serial.Stopbits";
            /// <summary>
            /// <para>Protocol start synchronization time</para>
            /// <para>Characteristics: UINT16, 0…65535; Unit: 10ms</para>
            /// </summary>
            public const string ProtocolStartSynchronizationTime = @"HostInterface.Serial.ProtocolStartSynchronizationTime";
            /// <summary>
            /// <para>Baudrate (Flashloader)</para>
            /// <para>Applies for all devices with USB interface support</para>
            /// </summary>
            /// <remarks>
            /// <para>Values below 9600 may significantly increase flashloader time, and therefore not be supported by some hosts. If unsure, it is recommended to not use a lower baudrate than the operational one.</para>
            /// </remarks>
            public const string FlashloaderBaudrate = @"HostInterface.Serial.FlashloaderBaudrate";
            public struct RS4xx
            {
                /// <summary>
                /// <para>Enable Termination Resistors</para>
                /// <para>0 = False</para>
                /// <para>1 = True</para>
                /// </summary>
                public const string Enable_TerminationResistors = @"HostInterface.Serial.RS4xx.Enable_TerminationResistors";
            }
        }
        public struct USB
        {
            /// <summary>
            /// <para>Embedded device ID (USB Chip ID)</para>
            /// <para>0 = No</para>
            /// <para>1 = Yes</para>
            /// </summary>
            /// <remarks>
            /// <para>A uniform device ID is required for Freeport Xperience module mapping.</para>
            /// </remarks>
            public const string Enable_UniformDeviceID = @"HostInterface.USB.Enable_UniformDeviceID";
            public struct HID
            {
                /// <summary>
                /// <para>Keystroke delay</para>
                /// <para>Characteristics: UINT10, 0…1000; Unit: 1ms</para>
                /// </summary>
                public const string KeyStroke_Delay = @"HostInterface.USB.HID.KeyStroke_Delay";
            }
        }
        public struct WLAN
        {
            /// <summary>
            /// <para>Port number</para>
            /// <para>Characteristics: UINT16, 1…</para>
            /// </summary>
            public const string PortNumber = @"HostInterface.WLAN.PortNumber";
            /// <summary>
            /// <para>Network type</para>
            /// </summary>
            /// <remarks>
            /// <para>AUTO applies to devices with MWN200 WLAN module only.</para>
            /// </remarks>
            public const string NetworkType = @"HostInterface.WLAN.NetworkType";
            /// <summary>
            /// <para>Ad Hoc channel</para>
            /// <para>Characteristics: UINT8</para>
            /// </summary>
            public const string AdHocChannel = @"HostInterface.WLAN.AdHocChannel";
            /// <summary>
            /// <para>Frequency band (only)</para>
            /// </summary>
            public const string FrequencyBand = @"HostInterface.WLAN.FrequencyBand";
            /// <summary>
            /// <para>Region of deployment</para>
            /// </summary>
            public const string Region = @"HostInterface.WLAN.Region";
            public struct AccessPoint
            {
                /// <summary>
                /// <para>Channel</para>
                /// <para>Characteristics: UINT8</para>
                /// </summary>
                public const string Channel = @"HostInterface.WLAN.AccessPoint.Channel";
                /// <summary>
                /// <para>Security mode</para>
                /// <para>0 = WPA_WPA2, when AP is active, WLAN External mode must not be configured. Also this mode is not allowed in combination with 802.1x on RF.</para>
                /// </summary>
                public const string SecurityMode = @"HostInterface.WLAN.AccessPoint.SecurityMode";
                /// <summary>
                /// <para>Enable HTTP server</para>
                /// <para>0 = no</para>
                /// <para>1 = yes</para>
                /// </summary>
                public const string Enable_HTTPServer = @"HostInterface.WLAN.AccessPoint.Enable_HTTPServer";
            }
            public struct Hostname
            {
                /// <summary>
                /// <para>Usage</para>
                /// <para>0 = False</para>
                /// <para>1 = True</para>
                /// </summary>
                public const string Enable = @"HostInterface.WLAN.Hostname.Enable";
                /// <summary>
                /// <para>Length</para>
                /// <para>Characteristics: UINT8</para>
                /// </summary>
                public const string Length = @"HostInterface.WLAN.Hostname.Length";
                /// <summary>
                /// <para>Name</para>
                /// <para>Characteristics: ASCII 7-bit</para>
                /// </summary>
                public const string Name = @"HostInterface.WLAN.Hostname.Name";
            }
            public struct IPv4
            {
                /// <summary>
                /// <para>IPv4 Usage</para>
                /// <para>0 = False</para>
                /// <para>1 = True</para>
                /// </summary>
                public const string Enable_IPv4 = @"HostInterface.WLAN.IPv4.Enable_IPv4";
                /// <summary>
                /// <para>IPv4 address</para>
                /// <para>Characteristics: UINT32, 0…</para>
                /// </summary>
                public const string IPAddress = @"HostInterface.WLAN.IPv4.IPAddress";
                /// <summary>
                /// <para>Port number</para>
                /// <para>Characteristics: UINT16, 1…</para>
                /// </summary>
                public const string PortNumber = @"HostInterface.WLAN.IPv4.PortNumber";
                /// <summary>
                /// <para>Subnet mask</para>
                /// <para>Characteristics: UINT32, 0…</para>
                /// </summary>
                public const string SubnetMask = @"HostInterface.WLAN.IPv4.SubnetMask";
                /// <summary>
                /// <para>Gateway address</para>
                /// <para>Characteristics: UINT32, 0…</para>
                /// </summary>
                public const string GatewayAddress = @"HostInterface.WLAN.IPv4.GatewayAddress";
                /// <summary>
                /// <para>Primary DNS</para>
                /// <para>Characteristics: UINT32, 0…</para>
                /// </summary>
                public const string DNS1 = @"HostInterface.WLAN.IPv4.DNS1";
                /// <summary>
                /// <para>Secondary DNS</para>
                /// <para>Characteristics: UINT32, 0…</para>
                /// </summary>
                public const string DNS2 = @"HostInterface.WLAN.IPv4.DNS2";
                /// <summary>
                /// <para>DHCP</para>
                /// <para>0 = True</para>
                /// <para>1 = False</para>
                /// </summary>
                public const string Enable_DHCP = @"HostInterface.WLAN.IPv4.Enable_DHCP";
                /// <summary>
                /// <para>TCP user timeout</para>
                /// <para>Characteristics: UINT16, 0,1…60000; Unit: 10ms</para>
                /// </summary>
                public const string TCP_UserTimeout = @"HostInterface.WLAN.IPv4.TCP_UserTimeout";
                public struct Remote
                {
                    /// <summary>
                    /// <para>IP Address</para>
                    /// <para>Characteristics: UINT32, 0…</para>
                    /// </summary>
                    public const string IPAddress = @"HostInterface.WLAN.IPv4.Remote.IPAddress";
                    /// <summary>
                    /// <para>Port number</para>
                    /// <para>Characteristics: UINT16, 1…</para>
                    /// </summary>
                    public const string PortNumber = @"HostInterface.WLAN.IPv4.Remote.PortNumber";
                    /// <summary>
                    /// <para>Connection hold time</para>
                    /// <para>Characteristics: UINT16, 0…; Unit: sec.</para>
                    /// </summary>
                    public const string ConnectionHoldTime = @"HostInterface.WLAN.IPv4.Remote.ConnectionHoldTime";
                    /// <summary>
                    /// <para>Hostname</para>
                    /// <para>Characteristics: ASCII 7-bit with fixed length = 64</para>
                    /// </summary>
                    public const string Hostname = @"HostInterface.WLAN.IPv4.Remote.Hostname";
                }
            }
            public struct Keepalive
            {
                /// <summary>
                /// <para>Turn TCP keepalive on or off</para>
                /// <para>0 = False</para>
                /// <para>1 = True</para>
                /// </summary>
                public const string Enable = @"HostInterface.WLAN.Keepalive.Enable";
                /// <summary>
                /// <para>Keepalive count</para>
                /// <para>Characteristics: HEX UINT5, 0…31</para>
                /// </summary>
                public const string RetransmissionCount = @"HostInterface.WLAN.Keepalive.RetransmissionCount";
                /// <summary>
                /// <para>Keepalive idle</para>
                /// <para>Characteristics: UINT16, 0…65535</para>
                /// </summary>
                public const string IdleTime = @"HostInterface.WLAN.Keepalive.IdleTime";
                /// <summary>
                /// <para>Keepalive interval</para>
                /// <para>Characteristics: UINT16, 0…65535</para>
                /// </summary>
                public const string IntervalTime = @"HostInterface.WLAN.Keepalive.IntervalTime";
            }
            public struct Security
            {
                /// <summary>
                /// <para>Authentication</para>
                /// </summary>
                /// <remarks>
                /// <para>For authentication method WEP type, see @(HostInterface.WLAN.Security.WEP)</para>
                /// </remarks>
                public const string AuthenticationType = @"HostInterface.WLAN.Security.AuthenticationType";
                /// <summary>
                /// <para>Encryption (read-only)</para>
                /// </summary>
                /// <remarks>
                /// <para>Selecting an authentication mode with predefined  encryption type might result in overwriting the actual setting</para>
                /// </remarks>
                public const string EncryptionType = @"HostInterface.WLAN.Security.EncryptionType";
                public struct EAP
                {
                    /// <summary>
                    /// <para>Method</para>
                    /// <para>0 = None</para>
                    /// <para>1 = TLS</para>
                    /// <para>2 = TTLS_MSCHAPv2</para>
                    /// </summary>
                    public const string Method = @"HostInterface.WLAN.Security.EAP.Method";
                    /// <summary>
                    /// <para>Inner method (read-only)</para>
                    /// </summary>
                    public const string InnerMethod = @"HostInterface.WLAN.Security.EAP.InnerMethod";
                    /// <summary>
                    /// <para>User ID</para>
                    /// </summary>
                    public const string UserID = @"HostInterface.WLAN.Security.EAP.UserID";
                    /// <summary>
                    /// <para>User password</para>
                    /// </summary>
                    public const string UserPassword = @"HostInterface.WLAN.Security.EAP.UserPassword";
                    /// <summary>
                    /// <para>Enable opportunistic key caching</para>
                    /// <para>If OKC get a WLAN authentication faster on roaming, as there is no WLAN authentication needed. The BSSIDs must use the same device master key.</para>
                    /// <para>0 = False</para>
                    /// <para>1 = True</para>
                    /// </summary>
                    public const string Enable_OKC = @"HostInterface.WLAN.Security.EAP.Enable_OKC";
                }
                public struct ServiceSetIdentifier
                {
                    /// <summary>
                    /// <para>Usage</para>
                    /// <para>0 = False</para>
                    /// <para>1 = True</para>
                    /// </summary>
                    public const string Enable = @"HostInterface.WLAN.Security.ServiceSetIdentifier.Enable";
                    /// <summary>
                    /// <para>SSID length</para>
                    /// </summary>
                    public const string Length = @"HostInterface.WLAN.Security.ServiceSetIdentifier.Length";
                    /// <summary>
                    /// <para>SSID name</para>
                    /// </summary>
                    public const string SSID = @"HostInterface.WLAN.Security.ServiceSetIdentifier.SSID";
                }
                public struct WEP
                {
                    /// <summary>
                    /// <para>Key length (read-only)</para>
                    /// </summary>
                    public const string KeyLength = @"HostInterface.WLAN.Security.WEP.KeyLength";
                    /// <summary>
                    /// <para>Key (read-only)</para>
                    /// </summary>
                    public const string Key = @"HostInterface.WLAN.Security.WEP.Key";
                }
                public struct WPA
                {
                    /// <summary>
                    /// <para>Key length (read-only)</para>
                    /// </summary>
                    public const string KeyLength = @"HostInterface.WLAN.Security.WPA.KeyLength";
                    /// <summary>
                    /// <para>Key (read-only)</para>
                    /// </summary>
                    public const string Key = @"HostInterface.WLAN.Security.WPA.Key";
                }
                public struct WPA2
                {
                    /// <summary>
                    /// <para>Key length (read-only)</para>
                    /// </summary>
                    public const string KeyLength = @"HostInterface.WLAN.Security.WPA2.KeyLength";
                    /// <summary>
                    /// <para>Key (read-only)</para>
                    /// </summary>
                    public const string Key = @"HostInterface.WLAN.Security.WPA2.Key";
                }
            }
        }
    }
}
