using System;
using System.Collections.Generic;
using System.Text;
using NORTAVIO.Internal;

[assembly: System.Security.SecurityTransparent()]

namespace NORTAVIO
{
    /// <summary>
    /// This class offers the results of the command nortavio_reader_getReaderInfo.
    /// Detailed information about the native C function could be found in the 
    /// (native) NORTAVIO C SDK API documentation.
    /// </summary>
    /// <seealso cref="Reader.getReaderInfo"/>
    public class ReaderInfo
    {
        /// <summary>
        /// Contains the internal information of this ReaderInfo class.
        /// </summary>
        internal Native_NORTAVIO_ReaderInfoWithReport readerInfoWithReport;

        #region interface

        /// <summary>
        /// Get the complete string information about this reader info.
        /// </summary>
        /// <returns>reader info data as single string</returns>
        public string getReport()
        {
            return readerInfoWithReport.report;
        }

        /// <summary>
        /// Gets the partial reader information based on parameter <c>mode</c>.
        /// </summary>
        /// If nortavio_readerInfo_getPartialReport() failed for any reason an
        /// UnexpectedReturnValueFromNativeMethodException is thrown.
        /// 
        /// <param name="mode"> report to be read from reader. Valid values are:
        /// <list type="bullet">
        /// <item> 0 = RFC firmware</item>
        /// <item> 1 = ACC firmware</item>
        /// <item> 2 = USB firmware</item>
        /// <item> 3 = RFDecoder</item>
        /// <item> 4 = RW FwFunction</item>
        /// <item> 5 = RW BootFw</item>
        /// <item> 6 = RW Keyboard Fw</item>
        /// <item> 7 = RW Cprio Fw</item>
        /// <item> 8 = RW CprTrDriver</item>
        /// <item> 9 = WLAN Fw</item>
        /// <item> 10 = Bluetooth</item>
        /// <item> 11 = Barcode Fw</item>
        /// <item> 16 = Hardware</item>
        /// <item> 17 = SAM info</item>
        /// <item> 18 = CPU info</item>
        /// <item> 21 = RF stack</item>
        /// <item> 22 = IDT</item>
        /// <item> 32 = Embedded OS</item>
        /// <item> 64 = CfgRdInfo</item>
        /// <item> 65 = CfgWrInfo</item>
        /// <item> 80 = Ethernet</item>
        /// <item> 84 = WLAN</item>
        /// <item> 88 = Bluetooth Interface</item>
        /// <item> 96 = I/O Capabilities</item>
        /// <item> 97 = Peripheral devices</item>
        /// <item> 128 = Device Info &amp; Licenses</item>
        /// </list></param>
        /// <returns>Partial reader information</returns>
        public string getPartialReport(int mode)
        {
            StringBuilder report = new StringBuilder(NORTAVIO_LIBRARY_LOCAL_BUFFER_SIZE);
            int ret = NativeMethods.nortavio_readerInfo_getPartialReport(
                    ref readerInfoWithReport,
                    report,
                    (UIntPtr)report.Capacity,
                    mode);
            if (ret < 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(
                        ret,
                        "nortavio_readerInfo_getPartialReport");
            }
            return report.ToString();
        }

        /// <summary>
        /// Returns the reader type, e.g. 0x0400
        /// </summary>
        /// <returns>reader type)</returns>
        /// <seealso cref="NORTAVIO.ReaderType"/>
        public uint readerType()
        {
            return rfcFw().readerType();
        }

        /// <summary>
        /// Converts the reader type to string, e.g. NORTAVIO_READER_TYPE_ISO15693 ->
        /// "NORTAVIO_READER_TYPE_ISO15693". If the reader type is unknown the string "UNKNOWN" is
        /// returned.
        /// </summary> 
        /// <returns>reader type as string</returns>
        /// <remarks>This operation exists also as static function.</remarks>
        /// <seealso cref="NORTAVIO.ReaderType.toString"/>
        public String readerTypeToString()
        {
            return ReaderType.toString(readerType());
        }

        /// <summary>
        /// Gets the device ID. Returns the value NORTAVIO_INVALID_DEVICE_ID if there is no valid
        /// device ID.
        /// </summary>
        /// <returns>the device ID or NORTAVIO_INVALID_DEVICE_ID</returns>
        public UInt32 deviceId()
        {
            return deviceInfo().isValid() ? deviceInfo().deviceId() : NORTAVIO_INVALID_DEVICE_ID;
        }

        /// <summary>
        /// Gets the DeviceId as string with leading 0, e.g. "00006DC6"
        /// </summary>
        /// <returns>DeviceId as hexadecimal string</returns>
        public String deviceIdToHexString()
        {
            return deviceId().ToString("X8");
        }

        /// <summary>
        /// Builds a reader type from the reader assembly and the software type.
        /// </summary>
        /// <param name="readerAssembly">assembly type</param>
        /// <param name="swType">the software type</param>
        /// <returns>the actual reader type</returns>
        internal static UInt32 buildReaderType(byte readerAssembly, byte swType)
        {
            return (((UInt32)readerAssembly) << 8) | swType;
        }

        //--- internal package private methods ------------------------------------------------

        internal ref Native_NORTAVIO_ReaderInfo internalReaderInfo()
        {
            return ref readerInfoWithReport.readerInfo;
        }

        //--- sub structure accessors ---------------------------------------------------------

        /// <summary>
        /// Returns the RFC firmware information
        /// </summary>
        public RfcFw rfcFw()
        {
            return m_rfcFw;
        }

        /// <summary>
        /// Returns the ACC firmware information
        /// </summary>
        public AccFw accFw()
        {
            return m_accFw;
        }

        /// <summary>
        /// Returns the USB firmware information
        /// </summary>
        public UsbFw usbFw()
        {
            return m_usbFw;
        }

        /// <summary>
        /// Returns the RF decoder information
        /// </summary>
        public RfDecoder rfDecoder()
        {
            return m_rfDecoder;
        }

        /// <summary>
        /// Returns the firmware functions
        /// </summary>
        public FwFunction fwFunction()
        {
            return m_fwFunction;
        }

        /// <summary>
        /// Returns the boot firmware information
        /// </summary>
        public BootFw bootFw()
        {
            return m_bootFw;
        }

        /// <summary>
        /// Returns the keyboard emulator firmware information
        /// </summary>
        public KeyboardFw keyboardFw()
        {
            return m_keyboardFw;
        }

        /// <summary>
        /// Returns the CPRIO firmware information
        /// </summary>
        public CprioFw cprioFw()
        {
            return m_cprioFw;
        }

        /// <summary>
        /// Returns the supported tags information
        /// </summary>
        public CprTrDriver cprTrDriver()
        {
            return m_cprTrDriver;
        }

        /// <summary>
        /// Returns the WiFi firmware information
        /// </summary>
        public WifiFw wifiFw()
        {
            return m_wifiFw;
        }

        /// <summary>
        /// Returns the Bluetooth module firmware information
        /// </summary>
        public Bluetooth bluetooth()
        {
            return m_bluetooth;
        }

        /// <summary>
        /// Returns the barcode reader firmware information
        /// </summary>
        public BarcodeFw barcodeFw()
        {
            return m_barcodeFw;
        }

        /// <summary>
        /// Returns the hardware information
        /// </summary>
        public HwInfo hwInfo()
        {
            return m_hwInfo;
        }

        /// <summary>
        /// Returns the SAM configuration information
        /// </summary>
        public SamInfo samInfo()
        {
            return m_samInfo;
        }

        /// <summary>
        /// Returns the CPU information
        /// </summary>
        public CpuInfo cpuInfo()
        {
            return m_cpuInfo;
        }

        /// <summary>
        /// Returns the RF stack information
        /// </summary>
        public RfStackFw rfStackFw()
        {
            return m_rfStackFw;
        }

        /// <summary>
        /// Returns the Identive RFID driver information
        /// </summary>
        public IdtFw idtFw()
        {
            return m_idtFw;
        }

        /// <summary>
        /// Returns the OS and application version information
        /// </summary>
        public OsFw osFw()
        {
            return m_osFw;
        }

        /// <summary>
        /// Returns the reader configuration read range
        /// </summary>
        public CfgInfo rdCfgInfo()
        {
            return m_rdCfgInfo;
        }

        /// <summary>
        /// Returns the reader configuration write range
        /// </summary>
        public CfgInfo wrCfgInfo()
        {
            return m_wrCfgInfo;
        }

        /// <summary>
        /// Returns the LAN parameter
        /// </summary>
        public LanParam lanInfo()
        {
            return m_lanInfo;
        }

        /// <summary>
        /// Returns the WLAN parameter
        /// </summary>
        public LanParam wlanInfo()
        {
            return m_wlanInfo;
        }

        /// <summary>
        /// Returns the Bluetooth information
        /// </summary>
        public BluetoothConnection bluetoothConnection()
        {
            return m_bluetoothConnection;
        }

        /// <summary>
        /// Returns the I/O capabilities
        /// </summary>
        public IOCap ioCap()
        {
            return m_ioCap;
        }

        /// <summary>
        /// Returns the peripheral device information
        /// </summary>
        public PeriphDev periphDev()
        {
            return m_periphDev;
        }

        /// <summary>
        /// Returns the device information
        /// </summary>
        public DeviceInfo deviceInfo()
        {
            return m_deviceInfo;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ReaderInfo()
        {
            m_rfcFw = new RfcFw(this);
            m_accFw = new AccFw(this);
            m_usbFw = new UsbFw(this);
            m_rfDecoder = new RfDecoder(this);
            m_fwFunction = new FwFunction(this);
            m_bootFw = new BootFw(this);
            m_keyboardFw = new KeyboardFw(this);
            m_cprioFw = new CprioFw(this);
            m_cprTrDriver = new CprTrDriver(this);
            m_wifiFw = new WifiFw(this);
            m_bluetooth = new Bluetooth(this);
            m_barcodeFw = new BarcodeFw(this);
            m_hwInfo = new HwInfo(this);
            m_samInfo = new SamInfo(this);
            m_cpuInfo = new CpuInfo(this);
            m_rfStackFw = new RfStackFw(this);
            m_idtFw = new IdtFw(this);
            m_osFw = new OsFw(this);
            m_rdCfgInfo = new CfgInfo(this, true);
            m_wrCfgInfo = new CfgInfo(this, false);
            m_lanInfo = new LanParam(this, true);
            m_wlanInfo = new LanParam(this, false);
            m_bluetoothConnection = new BluetoothConnection(this);
            m_ioCap = new IOCap(this);
            m_periphDev = new PeriphDev(this);
            m_deviceInfo = new DeviceInfo(this);
        }

        //--- private constants ---------------------------------------------------------------

        private const int NORTAVIO_LIBRARY_LOCAL_BUFFER_SIZE = 2048;
        private const uint NORTAVIO_INVALID_DEVICE_ID = 0;
        private const int DIGITS_PER_VERSION = 2;

        private const int MODE_RFC_FIRMWARE = 0;
        private const int MODE_ACC_FIRMWARE = 1;
        private const int MODE_USB_FIRMWARE = 2;
        private const int MODE_RF_DECODER = 3;
        private const int MODE_FW_FUNCTION = 4;
        private const int MODE_BOOT_FIRMWARE = 5;
        private const int MODE_KEYBOARD_FIRMWARE = 6;
        private const int MODE_CPRIO_FIRMWARE = 7;
        private const int MODE_CPR_TR_DRIVER = 8;
        private const int MODE_WIFI_FIRMWARE = 9;
        private const int MODE_BLUETOOTH = 10;
        private const int MODE_BARCODE_FIRMWARE = 11;
        private const int MODE_HARDWARE = 16;
        private const int MODE_SAM_INFO = 17;
        private const int MODE_CPU_INFO = 18;
        private const int MODE_RF_STACK = 21;
        private const int MODE_IDT_FIRMWARE = 22;
        private const int MODE_EMBEDDED_OS = 32;
        private const int MODE_CFG_READ_INFO = 64;
        private const int MODE_CFG_WRITE_INFO = 65;
        private const int MODE_ETHERNET = 80;
        private const int MODE_WLAN = 84;
        private const int MODE_BLUETOOTH_INTERFACE = 88;
        private const int MODE_IO_CAP = 96;
        private const int MODE_PERIPH_DEV = 97;
        private const int MODE_DEVICE_INFO_AND_LICENSES = 128;

        #endregion \interface

        #region member objects
        /// <summary>
        /// RFC Firmware
        /// </summary>
        private RfcFw m_rfcFw;

        /// <summary>
        /// ACC Firmware
        /// </summary>
        private AccFw m_accFw;

        /// <summary>
        /// USB Firmware
        /// </summary>
        private UsbFw m_usbFw;

        /// <summary>
        /// RF-Decoder
        /// </summary>
        private RfDecoder m_rfDecoder;

        /// <summary>
        /// Firmware functions
        /// </summary>
        private FwFunction m_fwFunction;

        /// <summary>
        /// ACC Boot firmware
        /// </summary>
        private BootFw m_bootFw;

        /// <summary>
        /// Keyboard Emulator firmware
        /// </summary>
        private KeyboardFw m_keyboardFw;

        /// <summary>
        /// CPRIO firmware
        /// </summary>
        private CprioFw m_cprioFw;

        /// <summary>
        /// supported tags information
        /// </summary>
        private CprTrDriver m_cprTrDriver;

        /// <summary>
        /// WiFi Firmware
        /// </summary>
        private WifiFw m_wifiFw;

        /// <summary>
        /// Bluetooth Module Firmware
        /// </summary>
        private Bluetooth m_bluetooth;

        /// <summary>
        /// Barcode Reader Firmware
        /// </summary>
        private BarcodeFw m_barcodeFw;

        /// <summary>
        /// Hardware information object of the reader
        /// </summary>
        private HwInfo m_hwInfo;

        /// <summary>
        /// SAM configuration information
        /// </summary>
        private SamInfo m_samInfo;

        /// <summary>
        /// reader's CPU information
        /// </summary>
        private CpuInfo m_cpuInfo;

        /// <summary>
        /// information about the RF stack used by the reader's RFC
        /// </summary>
        private RfStackFw m_rfStackFw;

        /// <summary>
        /// Identive RFID Driver information structure
        /// </summary>
        private IdtFw m_idtFw;

        /// <summary>
        /// information about available OS and Application versions
        /// </summary>
        private OsFw m_osFw;

        /// <summary>
        /// reader configuration
        /// - read range
        /// </summary>
        private CfgInfo m_rdCfgInfo;

        /// <summary>
        /// reader configuration
        /// - write range
        /// </summary>
        private CfgInfo m_wrCfgInfo;

        /// <summary>
        /// LAN parameter
        /// </summary>
        private LanParam m_lanInfo;

        /// <summary>
        /// WLAN parameter
        /// </summary>
        private LanParam m_wlanInfo;

        /// <summary>
        /// Bluetooth information
        /// </summary>
        private BluetoothConnection m_bluetoothConnection;

        /// <summary>
        /// I/O Capabilities
        /// </summary>
        private IOCap m_ioCap;

        /// <summary>
        /// Peripheral device information
        /// </summary>
        private PeriphDev m_periphDev;

        /// <summary>
        /// Device information: Device Id, Licences
        /// </summary>
        private DeviceInfo m_deviceInfo;

        #endregion \member objects

        #region subclass RfcFw

        /// <summary>
        /// This class encapsulates the RFC Firmware
        /// </summary>
        /// <seealso cref="ReaderInfo.rfcFw"/>
        public class RfcFw
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal RfcFw(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_RfcFw internalRfcFw()
                {
                    return ref parent.internalReaderInfo().m_rfcFw;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalRfcFw().m_isValid;
            }

            /// <summary>
            /// Returns the RFC firmware major version number
            /// </summary>
            public byte majVer()
            {
                return internalRfcFw().m_majVer;
            }

            /// <summary>
            /// Returns the RFC firmware minor version number
            /// </summary>
            public byte minVer()
            {
                return internalRfcFw().m_minVer;
            }

            /// <summary>
            /// Returns the RFC firmware device version number
            /// </summary>
            public byte devVer()
            {
                return internalRfcFw().m_devVer;
            }

            /// <summary>
            /// Returns the reader's hardware type
            /// </summary> 
            public byte hwType()
            {
                return internalRfcFw().m_hwType;
            }

            /// <summary>
            /// Returns the software type - a market segmentation value
            /// </summary>
            public byte swType()
            {
                return internalRfcFw().m_swType;
            }

            /// <summary>
            /// Returns the transponder support types that are also
            /// provided in the configuration file NORTAVIO_CFG_READER_INFORMATION.
            /// </summary>
            public ushort trType()
            {
                return internalRfcFw().m_trType;
            }

            /// <summary>
            /// Returns the receive buffer size
            /// </summary>
            public UInt64 rxBufferSize()
            {
                return (UInt64)internalRfcFw().m_rxBufferSize;
            }

            /// <summary>
            /// Returns the transmit buffer size
            /// </summary>
            public UInt64 txBufferSize()
            {
                return (UInt64)internalRfcFw().m_txBufferSize;
            }

            /// <summary>
            /// Returns the transponder support types that are provided in the configuration file
            /// NORTAVIO_CFG_READER_INFORMATION.
            /// </summary>
            public ushort uhfTrType()
            {
                return internalRfcFw().m_uhfTrType;
            }

            /// <summary>
            /// Returns the reader's hardware revision.
            /// Values are reader type specific.
            /// </summary>
            public byte readerRevision()
            {
                return internalRfcFw().m_readerRevision;
            }

            /// <summary>
            /// Returns the reader's 14443/15693 assembly type.
            /// Values are reader type specific.
            /// </summary>
            public byte readerAssembly()
            {
                return internalRfcFw().m_readerAssembly;
            }

            /// <summary>
            /// Ceturns the reader frame support.
            /// </summary>
            public byte frameSupport()
            {
                return internalRfcFw().m_frameSupport;
            }

            /// <summary>
            /// Returns the reader type as combination of reader assembly and software type
            /// </summary>
            /// <returns>the reader type</returns>
            public uint readerType()
            {
                return buildReaderType(readerAssembly(), swType());
            }

            /// <summary>
            /// Returns true if this is a high frequency reader (13.56 MHz)
            /// </summary>
            public bool isHfReader()
            {
                return ReaderType.isHfReader(readerType());
            }

            /// <summary>
            /// Returns true if this is a ultra high frequency reader (860-930 MHz)
            /// </summary>
            public bool isUhfReader()
            {
                return ReaderType.isUhfReader(readerType());
            }

            /// <summary>
            /// Returns true if this is an ISO 14443 reader
            /// </summary>
            public bool isISO14443Reader()
            {
                return ReaderType.isISO14443Reader(readerType());
            }

            /// <summary>
            /// Returns true if this is an ISO 15693 reader
            /// </summary>
            public bool isISO15693Reader()
            {
                return ReaderType.isISO15693Reader(readerType());
            }

            /// <summary>
            /// Returns true if this is an ISO 18000-3m3 reader
            /// </summary>
            public bool isISO180003m3Reader()
            {
                return ReaderType.isISO180003m3Reader(readerType());
            }

            /// <summary>
            /// Returns true if this is an EPCC1G2 reader
            /// </summary>
            public bool isEPCC1G2Reader()
            {
                return ReaderType.isEPCC1G2Reader(readerType());
            }

            /// <summary>
            /// Gets the version of the structure
            /// </summary>
            public string versionToString()
            {
                return FeLibVersion.buildString(DIGITS_PER_VERSION, majVer(), minVer(), devVer());
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_RFC_FIRMWARE);
            }

            /// <summary>
            /// Returns true if the frame support is unknown
            /// </summary>
            public bool isFrameSupportUnknown()
            {
                return frameSupport() == 0;
            }

            /// <summary>
            /// Returns true if the reader supports this frame type
            /// </summary>
            public bool isAdvancedFrameSupported()
            {
                return (frameSupport() & 0x02) != 0;
            }

            /// <summary>
            /// Returns true if the reader supports this frame type
            /// </summary>
            public bool isEnhancedFrameSupported()
            {
                return (frameSupport() & 0x04) != 0;
            }

            /// <summary>
            /// Returns the configuration identifier that is part of the firmware file.
            /// </summary>
            public ConfigId configId()
            {
                return new ConfigId(ref internalRfcFw().m_configId);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalRfcFw().m_isValid = false;
                internalRfcFw().m_majVer = 0;
                internalRfcFw().m_minVer = 0;
                internalRfcFw().m_devVer = 0;
                internalRfcFw().m_hwType = 0;
                internalRfcFw().m_swType = 0;
                internalRfcFw().m_trType = 0;
                internalRfcFw().m_rxBufferSize = UIntPtr.Zero;
                internalRfcFw().m_txBufferSize = UIntPtr.Zero;
                internalRfcFw().m_uhfTrType = 0;
                internalRfcFw().m_readerRevision = 0;
                internalRfcFw().m_readerAssembly = 0;
                internalRfcFw().m_frameSupport = 0;
                internalRfcFw().m_configId.m_id = 0;
            }

            #endregion \interface
        }

        #endregion \subclass RfcFw

        #region subclass AccFw

        /// <summary>
        /// This class encapsulates the ACC Firmware
        /// </summary>
        /// <seealso cref="ReaderInfo.accFw"/>
        public class AccFw
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal AccFw(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_AccFw internalAccFw()
                {
                    return ref parent.internalReaderInfo().m_accFw;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalAccFw().m_isValid;
            }

            /// <summary>
            /// Returns the ACC firmware major version number
            /// </summary>
            public byte majVer()
            {
                return internalAccFw().m_majVer;
            }

            /// <summary>
            /// Returns the ACC firmware minor version number
            /// </summary>
            public byte minVer()
            {
                return internalAccFw().m_minVer;
            }

            /// <summary>
            /// Returns the ACC firmware device version number
            /// </summary>
            public byte devVer()
            {
                return internalAccFw().m_devVer;
            }

            /// <summary>
            /// Returns the reader's hardware type
            /// </summary>
            public byte hwType()
            {
                return internalAccFw().m_hwType;
            }

            /// <summary>
            /// This is the major version of the embedded command interpreter program of the ACC.
            /// </summary>
            public byte embAppMajVer()
            {
                return internalAccFw().m_embAppMajVer;
            }

            /// <summary>
            /// This is the minor version of the embedded command interpreter program of the ACC.
            /// </summary>
            public byte embAppMinVer()
            {
                return internalAccFw().m_embAppMinVer;
            }

            /// <summary>
            /// This is the development version of the embedded command interpreter program of the ACC.
            /// </summary>
            public byte embAppDevVer()
            {
                return internalAccFw().m_embAppDevVer;
            }

            /// <summary>
            /// Gets the version of the structure
            /// </summary>
            /// <param name="embApp">true: embedded version, false: ACC version</param>
            public string versionToString(bool embApp)
            {
                return embApp ?
                    FeLibVersion.buildString(DIGITS_PER_VERSION,
                            embAppMajVer(), embAppMinVer(), embAppDevVer())
                :
                    FeLibVersion.buildString(DIGITS_PER_VERSION,
                            majVer(), minVer(), devVer());
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_ACC_FIRMWARE);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalAccFw().m_isValid = false;
                internalAccFw().m_majVer = 0;
                internalAccFw().m_minVer = 0;
                internalAccFw().m_devVer = 0;
                internalAccFw().m_hwType = 0;
                internalAccFw().m_embAppMajVer = 0;
                internalAccFw().m_embAppMinVer = 0;
                internalAccFw().m_embAppDevVer = 0;
            }

            #endregion \interface
        }
        #endregion \subclass AccFw

        #region subclass UsbFw

        /// <summary>
        /// This class encapsulates the USB Firmware
        /// </summary>
        /// <seealso cref="ReaderInfo.usbFw"/>
        public class UsbFw
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal UsbFw(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_UsbFw internalUsbFw()
                {
                    return ref parent.internalReaderInfo().m_usbFw;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalUsbFw().m_isValid;
            }

            /// <summary>
            /// Returns the USB firmware major version number
            /// </summary>
            public byte majVer()
            {
                return internalUsbFw().m_majVer;
            }

            /// <summary>
            /// Returns the USB firmware minor version number
            /// </summary>
            public byte minVer()
            {
                return internalUsbFw().m_minVer;
            }

            /// <summary>
            /// Returns the USB firmware device version number
            /// </summary>
            public byte devVer()
            {
                return internalUsbFw().m_devVer;
            }

            /// <summary>
            /// Returns the reader's hardware type
            /// </summary>
            public byte hwType()
            {
                return internalUsbFw().m_hwType;
            }

            /// <summary>
            /// Gets the version of the structure
            /// </summary>
            public String versionToString()
            {
                return FeLibVersion.buildString(DIGITS_PER_VERSION, majVer(), minVer(), devVer());
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_USB_FIRMWARE);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalUsbFw().m_isValid = false;
                internalUsbFw().m_majVer = 0;
                internalUsbFw().m_minVer = 0;
                internalUsbFw().m_devVer = 0;
                internalUsbFw().m_hwType = 0;
            }

            #endregion \interface
        }
        #endregion \subclass UsbFw

        #region subclass RfDecoder

        /// <summary>
        /// This class encapsulates the Firmware integrated RF decoder
        /// </summary>
        /// <seealso cref="ReaderInfo.rfDecoder"/>
        public class RfDecoder
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal RfDecoder(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_RfDecoder internalRfDecoder()
                {
                    return ref parent.internalReaderInfo().m_rfDecoder;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalRfDecoder().m_isValid;
            }

            /// <summary>
            /// Returns the embedded ELF binary that is included in the array m_data.
            /// </summary>
            public byte[] data()
            {
                int size = (int)internalRfDecoder().m_dataSize;
                byte[] data = new byte[size];
                Array.Copy(internalRfDecoder().m_data, 0, data, 0, size);
                return data;
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_RF_DECODER);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalRfDecoder().m_isValid = false;
            }

            #endregion \interface
        }
        #endregion \subclass RfDecoder

        #region subclass FwFunction

        /// <summary>
        /// This class encapsulates the embedded Firmware function
        /// </summary>
        /// <seealso cref="ReaderInfo.fwFunction"/>
        public class FwFunction
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal FwFunction(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_FwFunction internalFwFunction()
                {
                    return ref parent.internalReaderInfo().m_fwFunction;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalFwFunction().m_isValid;
            }

            /// <summary>
            /// Returns the firmware function data that is included in the array m_data.
            /// </summary>
            public byte[] data()
            {
                int size = (int)internalFwFunction().m_dataSize;
                byte[] data = new byte[size];
                Array.Copy(internalFwFunction().m_data, 0, data, 0, size);
                return data;
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_FW_FUNCTION);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalFwFunction().m_isValid = false;
            }

            #endregion \interface
        }

        #endregion \subclass FwFunction

        #region subclass BootFw

        /// <summary>
        /// This class encapsulates the Boot Firmware
        /// </summary>
        /// <seealso cref="ReaderInfo.bootFw"/>
        public class BootFw
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal BootFw(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_BootFw internalBootFw()
            {
                    return ref parent.internalReaderInfo().m_bootFw;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalBootFw().m_isValid;
            }

            /// <summary>
            /// Returns the ACC boot firmware major version number
            /// </summary>
            public byte majVer()
            {
                return internalBootFw().m_majVer;
            }

            /// <summary>
            /// Returns the ACC boot firmware minor version number
            /// </summary>
            public byte minVer()
            {
                return internalBootFw().m_minVer;
            }

            /// <summary>
            /// Returns the ACC boot firmware device version number
            /// </summary>
            public byte devVer()
            {
                return internalBootFw().m_devVer;
            }

            /// <summary>
            /// Gets the version of the structure
            /// </summary>
            public string versionToString()
            {
                return FeLibVersion.buildString(DIGITS_PER_VERSION, majVer(), minVer(), devVer());
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_BOOT_FIRMWARE);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalBootFw().m_isValid = false;
                internalBootFw().m_majVer = 0;
                internalBootFw().m_minVer = 0;
                internalBootFw().m_devVer = 0;
            }

            #endregion \interface
        }
        #endregion \subclass BootFw

        #region subclass KeyboardFw

        /// <summary>
        /// This class encapsulates the Keyboard emulator firmware
        /// </summary>
        /// <seealso cref="ReaderInfo.keyboardFw"/>
        public class KeyboardFw
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal KeyboardFw(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_KeyboardFw internalKeyboardFw()
                {
                    return ref parent.internalReaderInfo().m_keyboardFw;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalKeyboardFw().m_isValid;
            }

            /// <summary>
            /// Returns the keyboard emulator state as bit mask
            /// </summary>
            public UInt16 status()
            {
                return internalKeyboardFw().m_status;
            }

            /// <summary>
            /// Returns the keyboard emulator firmware major version number
            /// </summary>
            public byte majVer()
            {
                return internalKeyboardFw().m_majVer;
            }

            /// <summary>
            /// Returns the keyboard emulator firmware minor version number
            /// </summary>
            public byte minVer()
            {
                return internalKeyboardFw().m_minVer;
            }

            /// <summary>
            /// Returns the keyboard emulator hardware version number
            /// </summary>
            public UInt32 hwVer()
            {
                return internalKeyboardFw().m_hwVer;
            }

            /// <summary>
            /// Gets the version of the structure
            /// </summary>
            public string versionToString()
            {
                return FeLibVersion.buildString(DIGITS_PER_VERSION, majVer(), minVer(), hwVer());
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_KEYBOARD_FIRMWARE);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalKeyboardFw().m_isValid = false;
                internalKeyboardFw().m_status = 0;
                internalKeyboardFw().m_majVer = 0;
                internalKeyboardFw().m_minVer = 0;
                internalKeyboardFw().m_hwVer = 0;
            }

            #endregion \interface
        }

        #endregion \subclass KeyboardFw

        #region subclass CprioFw

        /// <summary>
        /// This class encapsulates the CPRIO Firmware
        /// </summary>
        /// <seealso cref="ReaderInfo.cprioFw"/>
        public class CprioFw
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal CprioFw(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_CprioFw internalCprioFw()
                {
                    return ref parent.internalReaderInfo().m_cprioFw;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalCprioFw().m_isValid;
            }

            /// <summary>
            /// Returns the CPRIO firmware major version number
            /// </summary>
            public byte majVer()
            {
                return internalCprioFw().m_majVer;
            }

            /// <summary>
            /// Returns the CPRIO firmware minor version number
            /// </summary>
            public byte minVer()
            {
                return internalCprioFw().m_minVer;
            }

            /// <summary>
            /// Returns the CPRIO firmware hardware version number
            /// </summary>
            public byte hwVer()
            {
                return internalCprioFw().m_hwVer;
            }

            /// <summary>
            /// Returns the number of digital inputs of the CPRIO
            /// </summary>
            public byte noOfInputs()
            {
                return internalCprioFw().m_noOfInputs;
            }

            /// <summary>
            /// Returns the number of digital outputs of the CPRIO
            /// </summary>
            public byte noOfOutputs()
            {
                return internalCprioFw().m_noOfOutputs;
            }

            /// <summary>
            /// Returns the number of available relay of the CPRIO
            /// </summary>
            public byte noOfRelays()
            {
                return internalCprioFw().m_noOfRelays;
            }

            /// <summary>
            /// Returns the number of available signaler of the CPRIO
            /// </summary>
            public byte noOfSignalers()
            {
                return internalCprioFw().m_noOfSignalers;
            }

            /// <summary>
            /// Gets the version of the structure
            /// </summary>
            public String versionToString()
            {
                return FeLibVersion.buildString(DIGITS_PER_VERSION, majVer(), minVer(), hwVer());
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_CPRIO_FIRMWARE);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalCprioFw().m_isValid = false;
                internalCprioFw().m_majVer = 0;
                internalCprioFw().m_minVer = 0;
                internalCprioFw().m_hwVer = 0;
                internalCprioFw().m_noOfInputs = 0;
                internalCprioFw().m_noOfOutputs = 0;
                internalCprioFw().m_noOfRelays = 0;
                internalCprioFw().m_noOfSignalers = 0;
            }

            #endregion \interface
        }

        #endregion \subclass CprioFw

        #region subclass CprTrDriver

        /// <summary>
        /// This class encapsulates the information about supported tag types
        /// </summary>
        /// <seealso cref="ReaderInfo.cprTrDriver"/>
        public class CprTrDriver
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal CprTrDriver(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_CprTrDriver internalCprTrDriver()
                {
                    return ref parent.internalReaderInfo().m_cprTrDriver;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalCprTrDriver().m_isValid;
            }

            /// <summary>
            /// Returns int8_t array with tag type driver IDs. Number of array elements stored in variable
            /// m_supportedTagDriver
            /// </summary>
            public byte[] supportedTagDriver()
            {
                int size = (int)internalCprTrDriver().m_supportedTagDriverSize;
                byte[] data = new byte[size];
                Array.Copy(internalCprTrDriver().m_supportedTagDriver, 0, data, 0, size);
                return data;
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_CPR_TR_DRIVER);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalCprTrDriver().m_isValid = false;
            }

            #endregion \interface
        }
        #endregion \subclass CprTrDriver

        #region subclass WifiFw

        /// <summary>
        /// This class encapsulates the WiFi Module Firmware
        /// </summary>
        /// <seealso cref="ReaderInfo.wifiFw"/>
        public class WifiFw
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal WifiFw(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_WifiFw internalWifiFw()
                {
                    return ref parent.internalReaderInfo().m_wifiFw;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalWifiFw().m_isValid;
            }

            /// <summary>
            /// Returns the embedded WIFI module firmware that is included 
            /// in the array m_data.
            /// </summary>
            public byte[] data()
            {
                int size = (int)internalWifiFw().m_dataSize;
                byte[] data = new byte[size];
                Array.Copy(internalWifiFw().m_data, 0, data, 0, size);
                return data;
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_WIFI_FIRMWARE);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalWifiFw().m_isValid = false;
            }

            #endregion \interface
        }

        #endregion \subclass WifiFw

        #region subclass Bluetooth

        /// <summary>
        /// This class encapsulates the Bluetooth module firmware
        /// </summary>
        /// <seealso cref="ReaderInfo.bluetooth"/>
        public class Bluetooth
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal Bluetooth(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_Bluetooth internalBluetooth()
                {
                    return ref parent.internalReaderInfo().m_bluetooth;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalBluetooth().m_isValid;
            }

            /// <summary>
            /// Returns the embedded Bluetooth module firmware that is included
            /// in the array m_data.
            /// </summary>
            public byte[] data()
            {
                int size = (int)internalBluetooth().m_dataSize;
                byte[] data = new byte[size];
                Array.Copy(internalBluetooth().m_data, 0, data, 0, size);
                return data;
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_BLUETOOTH);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalBluetooth().m_isValid = false;
            }

            #endregion \interface
        }
        #endregion \subclass Bluetooth

        #region subclass RdBarCodeFw

        /// <summary>
        /// This class encapsulates the Barcode Reader Firmware
        /// </summary>
        /// <seealso cref="ReaderInfo.barcodeFw"/>
        public class BarcodeFw
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal BarcodeFw(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_BarcodeFw internalBarcodeFw()
                {
                    return ref parent.internalReaderInfo().m_barcodeFw;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalBarcodeFw().m_isValid;
            }

            /// <summary>
            /// Returns the embedded Barcode Reader firmware that is included in the array m_data.
            /// </summary>
            public byte[] data()
            {
                int size = (int)internalBarcodeFw().m_dataSize;
                byte[] data = new byte[size];
                Array.Copy(internalBarcodeFw().m_data, 0, data, 0, size);
                return data;
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_BARCODE_FIRMWARE);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalBarcodeFw().m_isValid = false;
            }

            #endregion \interface
        }

        #endregion \subclass BarcodeFw

        #region subclass HwInfo

        /// <summary>
        /// This class encapsulates the hardware information
        /// </summary>
        /// <seealso cref="ReaderInfo.hwInfo"/>
        public class HwInfo
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal HwInfo(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_HwInfo internalHwInfo()
                {
                    return ref parent.internalReaderInfo().m_hwInfo;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalHwInfo().m_isValid;
            }

            /// <summary>
            /// Gets the currently supported protocols, e.g. NORTAVIO_HW_INFO_RFPRO_85,
            /// NORTAVIO_HW_INFO_RFPRO_86, NORTAVIO_HW_INFO_RFPRO_88 or NORTAVIO_HW_INFO_RFPRO_87.
            /// </summary>
            public UInt16 hwInfo()
            {
                return internalHwInfo().m_hwInfo;
            }

            /// <summary>
            /// Returns the wideband resolutions DHW and AHW, which can only be set by
            /// NORTAVIO.Reader.updateTiming().
            /// </summary>
            public UInt16 dHw()
            {
                return internalHwInfo().m_dHw;
            }

            /// <summary>
            /// Returns the wideband resolutions DHW and AHW, which can only be set by
            /// NORTAVIO.Reader.updateTiming().
            /// </summary>
            public UInt16 aHw()
            {
                return internalHwInfo().m_aHw;
            }

            /// <summary>
            /// Returns the current sub band frequency, e.g. NORTAVIO_HW_INFO_TX_FREQ_865_0
            /// or NORTAVIO_HW_INFO_TX_FREQ_866_8
            /// </summary>
            public byte frequency()
            {
                return internalHwInfo().m_frequency;
            }

            /// <summary>
            /// Returns the bit-coded available COM-port types, e.g. NORTAVIO_HW_INFO_PORT_RS232 or
            /// NORTAVIO_HW_INFO_PORT_RS485. NORTAVIO_HW_INFO_PORT_TTL must be evaluated by m_dHw.
            /// </summary>
            public byte portTypes()
            {
                return internalHwInfo().m_portTypes;
            }

            /// <summary>
            /// Reserved (8 bytes).
            /// </summary>
            public byte[] reserved()
            {
                return internalHwInfo().m_reserved;
            }

            /// <summary>
            /// Returns the properties of the RF circuit, e.g.  NORTAVIO_HW_INFO_RFC_GLUEPCB or
            /// NORTAVIO_HW_INFO_RFC_FR4PCB for UHF readers. NORTAVIO_HW_INFO_RFC_690MHZ for HF
            /// Readers.
            /// </summary>
            public byte rfcInfo()
            {
                return internalHwInfo().m_rfcInfo;
            }

            /// <summary>
            /// Returns the battery status.
            /// </summary>
            public byte mlcBattState()
            {
                return internalHwInfo().m_mlcBattState;
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_HARDWARE);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalHwInfo().m_isValid = false;
                internalHwInfo().m_hwInfo = 0;
                internalHwInfo().m_dHw = 0;
                internalHwInfo().m_aHw = 0;
                internalHwInfo().m_frequency = 0;
                internalHwInfo().m_portTypes = 0;
                ArrayHelper.Fill(internalHwInfo().m_reserved, (byte)0);
                internalHwInfo().m_mlcBattState = 0;
                internalHwInfo().m_rfcInfo = 0;
            }

            #endregion \interface
        }
        #endregion \subclass HwInfo

        #region subclass SamInfo

        /// <summary>
        /// This class encapsulates the SAM configuration information
        /// </summary>
        /// <seealso cref="ReaderInfo.samInfo"/>
        public class SamInfo
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal SamInfo(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_SamInfo internalSamInfo()
                {
                    return ref parent.internalReaderInfo().m_samInfo;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalSamInfo().m_isValid;
            }

            /// <summary>
            /// Returns an array with SAM configuration data, where each
            /// entry specifies the properties of a single SAM slot.
            /// The application should not interpret raw data, because
            /// the data structure can be changed anytime.
            /// At the moment slotInfo contains up to 6 entries.
            ///
            /// struct NORTAVIO_VALUE_PACKED NORTAVIO_IRT8_T_SLOT_INFO
            /// {
            ///uint8_t label[12];           ASCII (cleared up to end with 0x00)
            ///uint8_t cardType;            Type of loaded SAM
            ///  NORTAVIO_SAM_TYPE_DISABLED                0
            ///  NORTAVIO_SAM_TYPE_SECURITY_ENGINE_MK30    1
            ///  NORTAVIO_SAM_TYPE_SAM1357                 2
            ///  NORTAVIO_SAM_TYPE_SAM1357PLUS             3
            ///  NORTAVIO_SAM_TYPE_SAM3357                 4
            ///  NORTAVIO_SAM_TYPE_AMR                     5
            ///  NORTAVIO_SAM_TYPE_CALYPSO_RTC_GEN2        6
            ///  NORTAVIO_SAM_TYPE_CALYPSO_RTC             7
            ///  NORTAVIO_SAM_TYPE_UNDEFINED               255
            ///uint8_t samProtocol;         Protocol of this SAM slot (t=0, t=1, undefined)
            ///uint8_t reserved[2];       Reserved
            ///};
            /// </summary>
            public byte[] slotInfo()
            {
                int size = (int)internalSamInfo().m_slotInfoSize;
                byte[] data = new byte[size];
                Array.Copy(internalSamInfo().m_slotInfo, 0, data, 0, size);
                return data;
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_SAM_INFO);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalSamInfo().m_isValid = false;
            }

            #endregion \interface
        }
        #endregion \subclass SamInfo

        #region subclass CpuInfo

        /// <summary>
        /// This class encapsulates the reader's CPU information
        /// </summary>
        /// <seealso cref="ReaderInfo.cpuInfo"/>
        public class CpuInfo
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal CpuInfo(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_CpuInfo internalCpuInfo()
                {
                    return ref parent.internalReaderInfo().m_cpuInfo;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalCpuInfo().m_isValid;
            }

            /// <summary>
            /// Returns the CPU manufacturer ID
            /// </summary>
            public Byte manufacturerId()
            {
                return internalCpuInfo().m_manufacturerId;
            }

            /// <summary>
            /// Returns the CPU type ID
            /// </summary>
            public UInt16 cpuTypeId()
            {
                return internalCpuInfo().m_cpuTypeId;
            }

            /// <summary>
            /// Returns the CPU type revision
            /// </summary>
            public Byte revision()
            {
                return internalCpuInfo().m_revision;
            }

            /// <summary>
            /// Returns the available flash memory size in bytes
            /// </summary>
            public UInt64 flashSize()
            {
                return (UInt64) internalCpuInfo().m_flashSize;
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_CPU_INFO);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalCpuInfo().m_isValid = false;
                internalCpuInfo().m_manufacturerId = 0;
                internalCpuInfo().m_cpuTypeId = 0;
                internalCpuInfo().m_revision = 0;
                internalCpuInfo().m_flashSize = UIntPtr.Zero;
            }

            #endregion \interface
        }
        #endregion \subclass CpuInfo

        #region subclass RfStackFw

        /// <summary>
        /// This class encapsulates the information about the RF stack used by the reader's
        /// RFC
        /// </summary>
        /// <seealso cref="ReaderInfo.rfStackFw"/>
        public class RfStackFw
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal RfStackFw(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_RfStackFw internalRfStackFw()
                {
                    return ref parent.internalReaderInfo().m_rfStackFw;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalRfStackFw().m_isValid;
            }

            /// <summary>
            /// Returns the RF stack major version number
            /// </summary>
            public byte rfStackMajVer()
            {
                return internalRfStackFw().m_rfStackMajVer;
            }

            /// <summary>
            /// Returns the RF stack minor version number
            /// </summary>
            public byte rfStackMinVer()
            {
                return internalRfStackFw().m_rfStackMinVer;
            }

            /// <summary>
            /// Returns the ISO 7816 stack major version number
            /// </summary>
            public byte iso7816StackMajVer()
            {
                return internalRfStackFw().m_iso7816StackMajVer;
            }

            /// <summary>
            /// Returns the ISO 7816 stack minor version number
            /// </summary>
            public byte iso7816StackMinVer()
            {
                return internalRfStackFw().m_iso7816StackMinVer;
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_RF_STACK);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalRfStackFw().m_isValid = false;
                internalRfStackFw().m_rfStackMajVer = 0;
                internalRfStackFw().m_rfStackMinVer = 0;
                internalRfStackFw().m_iso7816StackMajVer = 0;
                internalRfStackFw().m_iso7816StackMinVer = 0;
            }

            #endregion \interface
        }
        #endregion \subclass RfStackFw

        #region subclass IdtFw

        /// <summary>
        /// This class encapsulates the Identive RFID Driver information
        /// </summary>
        /// <seealso cref="ReaderInfo.idtFw"/>
        public class IdtFw
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal IdtFw(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_IdtFw internalIdtFw()
                {
                    return ref parent.internalReaderInfo().m_idtFw;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalIdtFw().m_isValid;
            }

            /// <summary>
            /// Returns the Identive RFID driver major version number
            /// </summary>
            public byte majVer()
            {
                return internalIdtFw().m_majVer;
            }

            /// <summary>
            /// Returns the Identive RFID driver minor version number
            /// </summary>
            public byte minVer()
            {
                return internalIdtFw().m_minVer;
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_IDT_FIRMWARE);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalIdtFw().m_isValid = false;
                internalIdtFw().m_majVer = 0;
                internalIdtFw().m_minVer = 0;
            }

            #endregion \interface
        }
        #endregion \subclass IdtFw

        #region subclass OsFw

        /// <summary>
        /// This class encapsulates the information about available OS and Application
        /// versions
        /// </summary>
        /// <seealso cref="ReaderInfo.osFw"/>
        public class OsFw
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal OsFw(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_OsFw internalOsFw()
                {
                    return ref parent.internalReaderInfo().m_osFw;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalOsFw().m_isValid;
            }

            /// <summary>
            /// Returns the embedded OS build major version number
            /// </summary>
            public byte majFwOsVer()
            {
                return internalOsFw().m_majFwOsVer;
            }

            /// <summary>
            /// Returns the embedded OS build minor version number
            /// </summary>
            public byte minFwOsVer()
            {
                return internalOsFw().m_minFwOsVer;
            }

            /// <summary>
            /// Returns the embedded OS build development version number
            /// </summary>
            public byte devFwOsVer()
            {
                return internalOsFw().m_devFwOsVer;
            }

            /// <summary>
            /// Returns the embedded Application build major version number
            /// </summary>
            public byte majFwAppVer()
            {
                return internalOsFw().m_majFwAppVer;
            }

            /// <summary>
            /// Returns the embedded Application build minor version number
            /// </summary>
            public byte minFwAppVer()
            {
                return internalOsFw().m_minFwAppVer;
            }

            /// <summary>
            /// Returns the embedded Application build development version number
            /// </summary>
            public byte devFwAppVer()
            {
                return internalOsFw().m_devFwAppVer;
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_EMBEDDED_OS);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalOsFw().m_isValid = false;
                internalOsFw().m_majFwOsVer = 0;
                internalOsFw().m_minFwOsVer = 0;
                internalOsFw().m_devFwOsVer = 0;
                internalOsFw().m_majFwAppVer = 0;
                internalOsFw().m_minFwAppVer = 0;
                internalOsFw().m_devFwAppVer = 0;
            }

            #endregion \interface
        }

        #endregion \subclass OsFw

        #region subclass CfgInfo

        /// <summary>
        /// This class encapsulates the reader configuration
        /// </summary>
        /// <seealso cref="ReaderInfo.rdCfgInfo"/>
        /// <seealso cref="ReaderInfo.wrCfgInfo"/>
        public class CfgInfo
        {
            private bool isRead;

            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal CfgInfo(ReaderInfo parent, bool isRead)
            {
                this.parent = parent;
                this.isRead = isRead;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_CfgInfo internalCfgInfo()
            {
                if (isRead)
                {
                    return ref parent.internalReaderInfo().m_rdCfgInfo;
                }
                return ref parent.internalReaderInfo().m_wrCfgInfo;
            }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalCfgInfo().m_isValid;
            }

            /// <summary>
            /// Returns the number of configuration pages to be read or written
            /// </summary>
            public UInt64 noOfCfgPages()
            {
                return (UInt64)internalCfgInfo().m_noOfCfgPages;
            }

            /// <summary>
            /// Returns a bit mask that contains page permissions for all configuration items
            /// </summary>
            public byte[] permissions()
            {
                int size = (int)internalCfgInfo().m_permissionsSize;
                byte[] data = new byte[size];
                Array.Copy(internalCfgInfo().m_permissions, 0, data, 0, size);
                return data;
            }

            /// <summary>
            ///  This function checks if the configuration page is permitted for the operation
            /// in this structure.
            /// </summary>
            /// <param name="cfgPage">page number</param>
            /// <returns>true: allowed</returns>
            public bool isPagePermitted(int cfgPage)
            {
                int index = cfgPage / 8;
                int bitNo = cfgPage % 8;

                if (index >= permissions().Length)
                {
                    return false;
                }
                byte m = 0x80;
                m = (byte)(m >> bitNo);
                return (permissions()[index] & m) != 0;
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(isRead ? (int)MODE_CFG_READ_INFO : (int)MODE_CFG_WRITE_INFO);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalCfgInfo().m_isValid = false;
                internalCfgInfo().m_noOfCfgPages = UIntPtr.Zero;
            }

            #endregion \interface
        }

        #endregion \subclass CfgInfo

        #region subclass LanParam

        /// <summary>
        /// This class encapsulates the LAN/WLAN parameter
        /// </summary>
        /// <seealso cref="ReaderInfo.lanInfo"/>
        /// <seealso cref="ReaderInfo.wlanInfo"/>
        public class LanParam
        {
            private bool isLan;

            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal LanParam(ReaderInfo parent, bool isLan)
            {
                this.parent = parent;
                this.isLan = isLan;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_LanParam internalLanParam()
            {
                if (isLan)
                {
                    return ref parent.internalReaderInfo().m_lanInfo;
                }
                return ref parent.internalReaderInfo().m_wlanInfo;
            }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns the ethernet flags
            /// </summary>
            public byte ethFlags()
            {
                return internalLanParam().m_ethFlags;
            }

            /// <summary>
            /// Returns true if this is a WLAN parameter object
            /// </summary>
            public bool isWifi()
            {
                return internalLanParam().m_isWifi;
            }

            /// <summary>
            /// Returns true, if member isMac is valid, otherwise false
            /// </summary>
            public bool isMacValid()
            {
                    return internalLanParam().m_isMacValid;
                }

            /// <summary>
            /// Gets the ethernet information
            /// </summary>
            public byte ethInfo()
            {
                return internalLanParam().m_ethInfo;
            }

            /// <summary>
            /// Returns true, if members IpV4 and IpV6 are valid, otherwise false
            /// </summary>
            public bool isIpAddressValid()
            {
                    return internalLanParam().m_isIpAddressValid;
                }

            /// <summary>
            /// Returns true, if members NetMaskV4 and NetMaskV6 are valid, otherwise false
            /// </summary>
            public bool isNetMaskValid()
            {
                    return internalLanParam().m_isNetMaskValid;
                }

            /// <summary>
            /// Returns true, if members GatewayV4 and GatewayV6 are valid, otherwise false
            /// </summary>
            public bool isGatewayValid()
            {
                    return internalLanParam().m_isGatewayValid;
                }

            /// <summary>
            /// Returns the MAC address.
            /// </summary>
            public MacAddress mac()
            {
                return new MacAddress(ref internalLanParam().m_mac);
            }

            /// <summary>
            /// Returns the configured IPv4 address.
            /// </summary>
            public IpV4Address ipAddressV4()
            {
                return new IpV4Address(ref internalLanParam().m_ipAddressV4);
            }

            /// <summary>
            /// Returns the configured IPv6 address.
            /// </summary>
            public IpV6Address ipAddressV6()
            {
                return new IpV6Address(ref internalLanParam().m_ipAddressV6);
            }

            /// <summary>
            /// Returns the configured IPv4 subnet mask.
            /// </summary>
            public IpV4Address netMaskV4()
            {
                return new IpV4Address(ref internalLanParam().m_netMaskV4);
            }

            /// <summary>
            /// Returns the configured IPv6 subnet mask.
            /// </summary>
            public IpV6Address netMaskV6()
            {
                return new IpV6Address(ref internalLanParam().m_netMaskV6);
            }

            /// <summary>
            /// Returns the configured IPv4gateway IP address (NTP server IP).
            /// </summary>
            public IpV4Address gatewayV4()
            {
                return new IpV4Address(ref internalLanParam().m_gatewayV4);
            }

            /// <summary>
            /// Returns the configured IPv6 gateway IP address (NTP server IP).
            /// </summary>
            public IpV6Address gatewayV6()
            {
                return new IpV6Address(ref internalLanParam().m_gatewayV6);
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(isLan ? (int)MODE_ETHERNET : (int)MODE_WLAN);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalLanParam().m_ethFlags = 0;
                internalLanParam().m_ethInfo = 0;

                internalLanParam().m_isMacValid = false;
                ArrayHelper.Fill(internalLanParam().m_mac.m_array, (byte)0);

                internalLanParam().m_isIpAddressValid = false;
                ArrayHelper.Fill(internalLanParam().m_ipAddressV4.m_array, (byte)0);
                ArrayHelper.Fill(internalLanParam().m_ipAddressV6.m_array, (byte)0);

                internalLanParam().m_isNetMaskValid = false;
                ArrayHelper.Fill(internalLanParam().m_netMaskV4.m_array, (byte)0);
                ArrayHelper.Fill(internalLanParam().m_netMaskV6.m_array, (byte)0);

                internalLanParam().m_isGatewayValid = false;
                ArrayHelper.Fill(internalLanParam().m_gatewayV4.m_array, (byte)0);
                ArrayHelper.Fill(internalLanParam().m_gatewayV6.m_array, (byte)0);
            }

            #endregion \interface
        }
        #endregion \subclass LanParam

        #region subclass BluetoothConnection

        /// <summary>
        /// This class encapsulates the Bluetooth information
        /// </summary>
        /// <seealso cref="NORTAVIO.ReaderInfo.bluetoothConnection"/>
        public class BluetoothConnection
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal BluetoothConnection(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_BluetoothConnection internalBluetoothConnection()
                {
                    return ref parent.internalReaderInfo().m_bluetoothConnection;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalBluetoothConnection().m_isValid;
            }

            /// <summary>
            /// Returns the Bluetooth information flags.
            /// </summary>
            public byte flags()
            {
                return internalBluetoothConnection().m_flags;
            }

            /// <summary>
            /// Returns the Bluetooth MAC address.
            /// </summary>
            public byte[] mac()
            {
                return internalBluetoothConnection().m_mac;
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_BLUETOOTH_INTERFACE);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalBluetoothConnection().m_isValid = false;
                internalBluetoothConnection().m_flags = 0;
                ArrayHelper.Fill(internalBluetoothConnection().m_mac, (byte)0);
            }

            #endregion \interface
        }
        #endregion \subclass BluetoothConnection

        #region subclass IoCap

        /// <summary>
        /// This class encapsulates the I/O Capabilities
        /// </summary>
        /// <seealso cref="ReaderInfo.ioCap"/>
        public class IOCap
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal IOCap(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_IOCap internalIOCap()
                {
                    return ref parent.internalReaderInfo().m_ioCap;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalIOCap().m_isValid;
            }

            /// <summary>
            /// Returns the number of digital inputs
            /// </summary>
            public byte noOfInputs()
            {
                return internalIOCap().m_noOfInputs;
            }

            /// <summary>
            /// Returns the number of digital outputs
            /// </summary>
            public byte noOfOutputs()
            {
                return internalIOCap().m_noOfOutputs;
            }

            /// <summary>
            /// Returns the number of available relay
            /// </summary>
            public byte noOfRelays()
            {
                return internalIOCap().m_noOfRelays;
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_IO_CAP);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalIOCap().m_isValid = false;
                internalIOCap().m_noOfInputs = 0;
                internalIOCap().m_noOfOutputs = 0;
                internalIOCap().m_noOfRelays = 0;
            }

            #endregion \interface
        }

        #endregion \subclass IOCap

        #region subclass PeriphDev

        /// <summary>
        /// This class encapsulates the peripheral device configuration of the ACC
        /// </summary>
        /// <seealso cref="NORTAVIO.ReaderInfo.periphDev"/>
        public class PeriphDev
        {
            /// <summary>
            /// Addresses of all connected peripheral devices
            /// </summary>
            private List<PeriphAddr> m_periphAddr;
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal PeriphDev(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_PeriphDev internalPeriphDev()
                {
                    return ref parent.internalReaderInfo().m_periphDev;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalPeriphDev().m_isValid;
            }

            /// <summary>
            /// Returns a <c>list</c> of peripheral addresses
            /// </summary>
            /// <returns> <c>List of PeriphAddr</c> </returns>
            public List<PeriphAddr> addresses()
            {
                if (m_periphAddr == null)
                {
                    UInt32 size = parent.internalReaderInfo().m_periphDev.m_addressesSize.ToUInt32();
                    m_periphAddr = new List<PeriphAddr>();
                    for (UInt32 i = 0; i < size; i++)
                    {
                        m_periphAddr.Add(new PeriphAddr(parent, i));
                    }
                }
                return m_periphAddr;
            }

            /// <summary>
            /// Returns a formatted string of the structure members
            /// </summary>
            /// <returns>formatted string of the structure members</returns>
            public string toReport()
            {
                return parent.getPartialReport(MODE_PERIPH_DEV);
            }

            /// <summary>
            /// Sets default values for structure
            /// </summary>
            public void clear()
            {
                internalPeriphDev().m_isValid = false;
            }

            #endregion \interface
        }
        #endregion \subclass PeriphDev

        #region subclass PeriphAddr
        /// <summary>
        /// Peripheral address encapsulation class.
        /// </summary>
        public class PeriphAddr
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;
            /// <summary>
            /// access to index
            /// </summary>
            private UInt32 index;
            /// <summary>
            /// Peripheral device type code
            /// </summary>
            public const byte TypeNone = 0;
            /// <summary>
            /// Peripheral device type code: HF sensor
            /// </summary>
            public const byte TypeHfPeopleCounter = 1;
            /// <summary>
            /// Peripheral device type code: external I/O
            /// </summary>
            public const byte TypeExternalIO = 2;
            /// <summary>
            /// Peripheral device type code: LED
            /// </summary>
            public const byte TypeLed = 3;
            /// <summary>
            /// Peripheral device type code: UHF sensor
            /// </summary>
            public const byte TypeUhfPeopleCounter = 4;
            /// <summary>
            /// Peripheral device port type code: no port type
            /// </summary>
            public const byte PortTypeNone = 0;
            /// <summary>
            /// Peripheral device port type code: RS232
            /// </summary>
            public const byte PortTypeRs232 = 1;
            /// <summary>
            /// Peripheral device port type code: RS4xx
            /// </summary>
            public const byte PortTypeRs4xx = 2;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            /// <param name="index">Index of the internal data structure</param>
            internal PeriphAddr(ReaderInfo parent, UInt32 index)
            {
                this.parent = parent;
                this.index = index;
            }

            /// <summary>
            ///  Returns the internal data structure
            /// </summary>
            internal ref Native_NORTAVIO_ReaderInfo_PeriphAddr internalPeriphAddr()
            {
                return ref parent.internalReaderInfo().m_periphDev.m_addresses[index];
            }

            /// <summary>
            /// Returns peripheral device type
            /// </summary>
            public byte type()
            {
                return internalPeriphAddr().m_type;
            }

            /// <summary>
            /// Returns bus address of the peripheral device
            /// </summary>
            public byte busAddr()
            {
                return internalPeriphAddr().m_busAddr;
            }

            /// <summary>
            /// Returns port type of the port the peripheral device is connected to
            /// </summary>
            public byte portType()
            {
                switch (internalPeriphAddr().m_type)
                {
                    case TypeHfPeopleCounter:
                    case TypeLed:
                    case TypeExternalIO:
                        return PortTypeRs4xx;
                    case TypeUhfPeopleCounter:
                        return PortTypeRs232;
                    default:
                        return PortTypeNone;
                }
            }
        }
        #endregion \subclass PeriphAddr

        #region subclass DeviceInfo

        /// <summary>
        /// This class encapsulates the device information
        /// </summary>
        /// <seealso cref="ReaderInfo.deviceInfo"/>
        public class DeviceInfo
        {
            /// <summary>
            /// access to parent
            /// </summary>
            private ReaderInfo parent;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent">The read class</param>
            internal DeviceInfo(ReaderInfo parent)
            {
                this.parent = parent;
            }

            #region implementing internal data members

            internal ref Native_NORTAVIO_ReaderInfo_DeviceInfo internalDeviceInfo()
                {
                    return ref parent.internalReaderInfo().m_deviceInfo;
                }

            #endregion \implementing internal data members

            #region interface

            /// <summary>
            /// Returns true, if structure member is valid, otherwise
            /// false.
            /// </summary>
            public bool isValid()
            {
                return internalDeviceInfo().m_isValid;
            }

            /// <summary>
            /// Device Id concatenated from licensed reader type,
            /// license month and calendar week in a 32 bit value.
            /// </summary>
            public UInt32 deviceId()
            {
                return internalDeviceInfo().m_deviceId;
            }

            /// <summary>
            /// Bit pattern that represents the customer specific license.
            /// </summary>
            public UInt32 licenseCustom()
            {
                return internalDeviceInfo().m_licenseCustom;
            }

            public UInt16 licenseFw()
            {
                return internalDeviceInfo().m_licenseFw;
            }

            /// <summary>
            /// Feature license transponder support.
            /// </summary>
            public UInt16 licenseTrType()
            {
                return internalDeviceInfo().m_licenseTrType;
            }

            /// <summary>
            /// Feature license flags, e.g. for an integrated SAM connector.
            /// </summary>
            public UInt16 licenseFct()
            {
                return internalDeviceInfo().m_licenseFct;
            }

            /// <summary>
            /// UHF transponder support.
            /// </summary>
            public UInt16 licenseUhfTrType()
            {
                return internalDeviceInfo().m_licenseUhfTrType;
            }

            /// <summary>
            /// UHF Feature license flags, e.g. LBT, Jump and Slow modes,
            /// 8TX pro or 4TX mode.
            /// </summary>
            public UInt16 licenseUhfFct()
            {
                return internalDeviceInfo().m_licenseUhfFct;
            }

            /// <summary>
            ///  Reader mode codes.
            ///  NORTAVIO_PRODUCTION_MODE_STANDARD    0xFF
            ///  The reader operates as usual.
            ///  NORTAVIO_PRODUCTION_MODE_DIAG        0x01
            ///  The reader operates in production mode A. In production mode transponder
            ///  communication is disabled.
            ///  NORTAVIO_PRODUCTION_MODE_CAL         0x02
            ///  The reader operates in production mode B. In production mode transponder
            ///  communication is disabled.
            ///  NORTAVIO_PRODUCTION_MODE_8P          0x08
            ///  The reader operates in production mode C. In production mode transponder
            ///  communication is disabled.
            /// </summary>
            public byte productionMode()
            {
                return internalDeviceInfo().m_productionMode;
            }

            /// <summary>
            /// Returns true, if id is valid, otherwise false
            /// </summary>
            public bool isValidScannerId()
            {
                return internalDeviceInfo().m_isValidScannerId;
            }

            /// <summary>
            /// Returns the scanner Id
            /// </summary>
            public String scannerId()
            {
                return internalDeviceInfo().m_scannerId;
            }

            public String toReport()
            {
                return parent.getPartialReport((int) MODE_DEVICE_INFO_AND_LICENSES);
            }

            #endregion \interface
        }
        #endregion \subclass DeviceInfo

    }
}
