/*
 * Builds the connection description for one reader. A single native structure holds the settings
 * for every transport, a connect type selects which of them matter, and the whole record starts
 * from the clear() defaults. The transport setters and the static create factories set the type
 * plus that transport's fields. The plain field setters change one value each and leave the type
 * alone. isValid and connectorToString branch on the type only, so fields of other transports can
 * keep values from an earlier setting without affecting either result.
 */
using System;

namespace NORTAVIO
{
    /// <summary>
    /// Contains all neccessary information to open a communication interface of a type.
    /// </summary>
    public class Connector
    {
        /// <summary>
        /// Connection mode unknown/defaults to auto detection
        /// </summary>
        public const int ConnectNone = 0;

        /// <summary>
        /// Connection mode serial device
        /// </summary>
        public const int ConnectCom = 1;

        /// <summary>
        /// Connection mode USB device
        /// </summary>
        public const int ConnectUsb = 2;

        /// <summary>
        /// Connection mode TCP/IP LAN or WLAN device
        /// </summary>
        public const int ConnectTcp = 3;

        /// <summary>
        /// Connection mode TLS LAN or WLAN device (obsolete)
        /// Deprecated: will be removed in 7.0
        /// </summary>
        public const int ConnectTls = 4;

        /// <summary>
        /// Connection mode Bluetooth LE
        /// </summary>
        public const int ConnectBthLe = 5;

        /// <summary>
        /// Connection mode classic Bluetooth Serial Port Profile (SPP)
        /// </summary>
        public const int ConnectBthSpp = 6;

        /// <summary>
        /// Every getter and setter of the class reads or writes one field of this structure. No
        /// copy is kept elsewhere.
        /// </summary>
        internal Native_NORTAVIO_Connector internalConnector;

        /// <summary>
        /// Initializes an invalid Connector obj
        /// Use clear() or a set-function to set valid values
        /// </summary>
        public Connector()
        {
            // Running clear() here gives every field a defined value and sets the type to
            // ConnectNone, so isValid is false until a transport is chosen.
            clear();
        }

        /// <summary>
        /// Resets all fields, including timeouts, policy and credentials, and not only the type.
        /// Fields that a later transport setter does not touch keep these values. For example,
        /// setTcp after clear leaves the connect timeout at 0.
        /// </summary>
        public void clear()
        {
            internalConnector.m_connectType = ConnectNone;
            internalConnector.m_comPort = "";
            internalConnector.m_comFrame = "";
            internalConnector.m_comBaudrate = 38400;
            internalConnector.m_comBusAddress = 0xff;
            internalConnector.m_usbDeviceId = 0;
            internalConnector.m_tcpIpAddress = "";
            internalConnector.m_tcpPort = 10001;
            internalConnector.m_tcpConnectTimeout = 0;
            internalConnector.m_tlsPskIdentity = null;
            internalConnector.m_bluetoothLeMacAddress = "";
            internalConnector.m_postConnectDelay = 0;
            internalConnector.m_receiveTimeout = 5000;
            internalConnector.m_readerInfoPolicy = ReaderInfoPolicy.All;
            internalConnector.m_bluetoothSppMacAddress = "";
            internalConnector.m_bluetoothSppSecure = true;
            internalConnector.m_username = "";
            internalConnector.m_password = "";
        }

        /// <summary>
        /// Any type other than ConnectNone counts, including a value from setConnectType that
        /// matches none of the constants. Addresses, ports and ids are not inspected.
        /// </summary>
        public bool isValid()
        {
            return internalConnector.m_connectType != ConnectNone;
        }

        /// <summary>
        /// Sets the type and all four serial fields. The defaults repeat those of clear(), so
        /// setCom("COM3") yields frame 8E1, baud 38400 and bus address 0xFF. Fields of other
        /// transports are left as they were.
        /// </summary>
        public void setCom(string port, string frame = "8E1", int baudrate = 38400, int busAddress = 0xFF)
        {
            internalConnector.m_connectType = ConnectCom;
            internalConnector.m_comPort = port;
            internalConnector.m_comFrame = frame;
            internalConnector.m_comBaudrate = baudrate;
            internalConnector.m_comBusAddress = busAddress;
        }

        /// <summary>
        /// Sets the type and the id together, so one call is enough to make the connector valid for
        /// USB.
        /// </summary>
        public void setUsb(uint deviceId)
        {
            internalConnector.m_connectType = ConnectUsb;
            internalConnector.m_usbDeviceId = deviceId;
        }

        /// <summary>
        /// Parses the text as hexadecimal, so "1A2B" becomes 6699. Convert.ToUInt32 throws
        /// FormatException on non-hex text and OverflowException when the value exceeds a uint, and
        /// the connector is then left unchanged.
        /// </summary>
        public void setUsb(string hexDeviceId)
        {
            setUsb(Convert.ToUInt32(hexDeviceId, 16));
        }

        /// <summary>
        /// Formats as eight uppercase hex digits with leading zeros, so 6699 becomes "00001A2B",
        /// which setUsb(string) parses back to the same id.
        /// </summary>
        public string usbDeviceIdToHexString()
        {
            return internalConnector.m_usbDeviceId.ToString("X8");
        }

        /// <summary>
        /// Only the address and port are set, and the connect timeout keeps its current value. Use
        /// setTcpConnectTimeout to change it.
        /// </summary>
        public void setTcp(string ipAddress, int port = 10001)
        {
            internalConnector.m_connectType = ConnectTcp;
            internalConnector.m_tcpIpAddress = ipAddress;
            internalConnector.m_tcpPort = port;
        }

        /// <summary>
        /// Writes the same address and port fields as setTcp. Only the connect type tells the two
        /// apart.
        /// </summary>
        public void setTls(string ipAddress, int port = 10001)
        {
            internalConnector.m_connectType = ConnectTls;
            internalConnector.m_tcpIpAddress = ipAddress;
            internalConnector.m_tcpPort = port;
        }

        /// <summary>
        /// Writes the same timeout field that setTcpConnectTimeout and tcpConnectTimeout use.
        /// </summary>
        public void setTlsConnectTimeout(int msec)
        {
            internalConnector.m_tcpConnectTimeout = msec;
        }

        /// <summary>
        /// This getter and tlsPort and tlsConnectTimeout return the TCP fields, so they report
        /// whatever setTcp or setTls stored last.
        /// </summary>
        public string tlsIpAddress()
        {
            return internalConnector.m_tcpIpAddress;
        }
        public int tlsPort()
        {
            return internalConnector.m_tcpPort;
        }
        public int tlsConnectTimeout()
        {
            return internalConnector.m_tcpConnectTimeout;
        }
        public void setBluetoothLe(string macAddress)
        {
            internalConnector.m_connectType = ConnectBthLe;
            internalConnector.m_bluetoothLeMacAddress = macAddress;
        }

        /// <summary>
        /// Sets the type, the address and the secure flag together. setBluetoothSppSecure can
        /// change the flag afterwards without touching the type.
        /// </summary>
        public void setBluetoothSpp(string macAddress, bool secure)
        {
            internalConnector.m_connectType = ConnectBthSpp;
            internalConnector.m_bluetoothSppMacAddress = macAddress;
            internalConnector.m_bluetoothSppSecure = secure;
        }

        public int connectType()
        {
            return internalConnector.m_connectType;
        }

        /// <summary>
        /// Changes only the type and never the transport fields. Switching from COM to TCP this way
        /// keeps whatever address and port are already stored, which is the clear() default address
        /// unless set.
        /// </summary>
        public void setConnectType(int connectType)
        {
            internalConnector.m_connectType = connectType;
        }
        public string comPort()
        {
            return internalConnector.m_comPort;
        }

        /// <summary>
        /// This setter, like every plain field setter below it, leaves the connect type unchanged,
        /// so it alone does not make the connector valid.
        /// </summary>
        public void setComPort(string comPort)
        {
            internalConnector.m_comPort = comPort;
        }

        public string comFrame()
        {
            return internalConnector.m_comFrame;
        }

        public void setComFrame(string comFrame)
        {
            internalConnector.m_comFrame = comFrame;
        }

        public int comBaudrate()
        {
            return internalConnector.m_comBaudrate;
        }

        public void setComBaudrate(int comBaudrate)
        {
            internalConnector.m_comBaudrate = comBaudrate;
        }

        public int comBusAddress()
        {
            return internalConnector.m_comBusAddress;
        }

        public void setComBusAddress(int comBusAddress)
        {
            internalConnector.m_comBusAddress = comBusAddress;
        }

        public uint usbDeviceId()
        {
            return internalConnector.m_usbDeviceId;
        }

        public void setUsbDeviceId(uint usbDeviceId)
        {
            internalConnector.m_usbDeviceId = usbDeviceId;
        }

        public string tcpIpAddress()
        {
            return internalConnector.m_tcpIpAddress;
        }

        public void setTcpIpAddress(string tcpIpAddress)
        {
            internalConnector.m_tcpIpAddress = tcpIpAddress;
        }

        public int tcpPort()
        {
            return internalConnector.m_tcpPort;
        }

        public void setTcpPort(int tcpPort)
        {
            internalConnector.m_tcpPort = tcpPort;
        }

        public int tcpConnectTimeout()
        {
            return internalConnector.m_tcpConnectTimeout;
        }

        public void setTcpConnectTimeout(int tcpConnectTimeout)
        {
            internalConnector.m_tcpConnectTimeout = tcpConnectTimeout;
        }

        public string tlsPskIdentity()
        {
            return internalConnector.m_tlsPskIdentity;
        }

        /// <summary>
        /// clear() sets this field to null rather than to a string, so reading it before a setter
        /// runs returns null. connectorToString never includes it.
        /// </summary>
        public void setTlsPskIdentity(string tlsPskIdentity)
        {
            internalConnector.m_tlsPskIdentity = tlsPskIdentity;
        }

        public string bluetoothLeMacAddress()
        {
            return internalConnector.m_bluetoothLeMacAddress;
        }

        public void setBluetoothLeMacAddress(string bluetoothLeMacAddress)
        {
            internalConnector.m_bluetoothLeMacAddress = bluetoothLeMacAddress;
        }

        public string bluetoothSppMacAddress()
        {
            return internalConnector.m_bluetoothSppMacAddress;
        }

        public void setBluetoothSppMacAddress(string bluetoothSppMacAddress)
        {
            internalConnector.m_bluetoothSppMacAddress = bluetoothSppMacAddress;
        }

        /// <summary>
        /// Defaults to true both in clear() and in createBluetoothSppConnector.
        /// </summary>
        public bool isBluetoothSppSecure()
        {
            return internalConnector.m_bluetoothSppSecure;
        }

        public void setBluetoothSppSecure(bool bluetoothSppSecure)
        {
            internalConnector.m_bluetoothSppSecure = bluetoothSppSecure;
        }

        /// <summary>
        /// This delay and the receive timeout belong to no transport. No transport setter touches
        /// them, so they survive a change of type, and only clear() resets them, to 0 and 5000.
        /// </summary>
        public int postConnectDelay()
        {
            return internalConnector.m_postConnectDelay;
        }

        public void setPostConnectDelay(int postConnectDelay)
        {
            internalConnector.m_postConnectDelay = postConnectDelay;
        }

        public int receiveTimeout()
        {
            return internalConnector.m_receiveTimeout;
        }

        public void setReceiveTimeout(int receiveTimeout)
        {
            internalConnector.m_receiveTimeout = receiveTimeout;
        }

        /// <summary>
        /// clear() sets ReaderInfoPolicy.All. No other method in this class changes the policy
        /// except its setter.
        /// </summary>
        public ReaderInfoPolicy readerInfoPolicy()
        {
            return internalConnector.m_readerInfoPolicy;
        }

        public void setReaderInfoPolicy(ReaderInfoPolicy readerInfoPolicy)
        {
            internalConnector.m_readerInfoPolicy = readerInfoPolicy;
        }

        public string username()
        {
            return internalConnector.m_username;
        }

        public void setUsername(string username)
        {
            internalConnector.m_username = username;
        }

        public string password()
        {
            return internalConnector.m_password;
        }

        public void setPassword(string password)
        {
            internalConnector.m_password = password;
        }

        /// <summary>
        /// Sets both credentials in one call. The connect type is not touched.
        /// </summary>
        public void setAuthentication(string username, string password)
        {
            internalConnector.m_username = username;
            internalConnector.m_password = password;
        }

        /// <summary>
        /// Both the user name and the password must be non-empty. If only one is set, the result is
        /// false.
        /// </summary>
        public bool isAuthentication()
        {
            return !string.IsNullOrEmpty(internalConnector.m_username) &&
                !string.IsNullOrEmpty(internalConnector.m_password);
        }

        /// <summary>
        /// Constructs a Connector object for a serial communication interface
        /// </summary>
        /// <param name="port">the serial communication port</param>
        /// <param name="frame">the serial frame</param>
        /// <param name="baudrate">the serial communication baudrate</param>
        /// <param name="busAddress">the RS485 bus address</param>
        public static Connector createComConnector(string port, string frame = "8E1", int baudrate = 38400, int busAddress = 255)
        {
            // Each factory starts from a new object, so every field not set by the transport
            // setter holds its clear() default.
            Connector connector = new Connector();
            connector.setCom(port, frame, baudrate, busAddress);
            return connector;
        }

        /// <summary>
        /// Constructs a Connector object for a USB communication interface
        /// </summary>
        /// <param name="deviceId">the USB device id</param>
        public static Connector createUsbConnector(uint deviceId = 0)
        {
            // With the default argument the result is a valid USB connector with device id 0,
            // which formats as "00000000".
            Connector connector = new Connector();
            connector.setUsb(deviceId);
            return connector;
        }

        /// <summary>
        /// Constructs a Connector object for a TCP communication interface (LAN, WLAN or WWAN)
        /// </summary>
        /// <param name="ipAddress">the IP address of the TCP server device</param>
        /// <param name="port">the port of the TCP server device</param>
        public static Connector createTcpConnector(string ipAddress, int port = 10001)
        {
            // The default port 10001 equals the value clear() stores, so omitting it changes
            // nothing but the type and the address.
            Connector connector = new Connector();
            connector.setTcp(ipAddress, port);
            return connector;
        }

        /// <summary>
        /// Constructs a Connector object for a TLS communication interface (LAN, WLAN or WWAN)
        /// </summary>
        /// <param name="ipAddress">the device IP address</param>
        /// <param name="port">the device port</param>
        public static Connector createTlsConnector(string ipAddress, int port = 10001)
        {
            // Builds the same field values as createTcpConnector. Only the connect type differs.
            Connector connector = new Connector();
            connector.setTls(ipAddress, port);
            return connector;
        }

        /// <summary>
        /// Only the address and the type are set. The SPP address and flag keep their clear()
        /// values.
        /// </summary>
        public static Connector createBluetoothLeConnector(string macAddr)
        {
            Connector connector = new Connector();
            connector.setBluetoothLe(macAddr);
            return connector;
        }

        public static Connector createBluetoothSppConnector(string macAddr, bool secure = true)
        {
            Connector connector = new Connector();
            connector.setBluetoothSpp(macAddr, secure);
            return connector;
        }

        /// <summary>
        /// Builds a colon-separated text from the fields of the current type only. For example,
        /// setCom("COM3") gives "COM:Device=COM3:Frame=8E1:Baud=38400:BusAddress=255".
        /// </summary>
        public string connectorToString()
        {
            switch (internalConnector.m_connectType)
            {
                // ConnectNone, or any unknown value from setConnectType, yields an empty string.
                default:
                    return "";

                case ConnectCom:
                    return "COM:Device=" + internalConnector.m_comPort + ":Frame=" + internalConnector.m_comFrame + ":Baud=" + internalConnector.m_comBaudrate.ToString() + ":BusAddress=" + internalConnector.m_comBusAddress.ToString();

                case ConnectUsb:
                    return "USB:DeviceId=" + usbDeviceIdToHexString();

                case ConnectTcp:
                    return "TCP:IpAddress=" + '"' + internalConnector.m_tcpIpAddress + '"' + ":Port=" + internalConnector.m_tcpPort.ToString() + ":ConnectTimeout=" + internalConnector.m_tcpConnectTimeout.ToString();

                case ConnectTls:
                    return "TLS:IpAddress=" + '"' + internalConnector.m_tcpIpAddress + '"' + ":Port=" + internalConnector.m_tcpPort.ToString() + ":ConnectTimeout=" + internalConnector.m_tcpConnectTimeout.ToString();

                case ConnectBthLe:
                    return "BTHLE:MacAddress=" + '"' + internalConnector.m_bluetoothLeMacAddress + '"';

                case ConnectBthSpp:
                    // The secure flag is written as lowercase true or false rather than in the
                    // .NET bool format.
                    return "BTHSPP:MacAddress=" + '"' + internalConnector.m_bluetoothSppMacAddress + '"' + ":Secure=" + (internalConnector.m_bluetoothSppSecure ? "true" : "false");
            }
        }

        /// <summary>
        /// Overriding ToString makes string concatenation and interpolation produce the same text
        /// as connectorToString.
        /// </summary>
        public override string ToString()
        {
            return connectorToString();
        }
    }
}
