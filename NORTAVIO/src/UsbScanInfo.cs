using System;

namespace NORTAVIO
{
    /// <summary>
    /// Discovered usb readers are encapsulated in this class.
    /// </summary>
    public class UsbScanInfo {
        #region members
        internal Native_NORTAVIO_UsbScanInfo internalUsbScanInfo;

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
        /// Create empty usb scan information.
        /// </summary>
        public UsbScanInfo() {
            internalUsbScanInfo = new Native_NORTAVIO_UsbScanInfo();
        }

        /// <summary>
        /// Construct from native handler.
        /// </summary>
        internal UsbScanInfo(ref Native_NORTAVIO_UsbScanInfo nativeUsbScanInfo) {
            internalUsbScanInfo = nativeUsbScanInfo;
        }
        #endregion

        #region member access

        /// <summary>
        /// One of:
        /// <code>
        ///  UDP.MANAGER_STATE_NEW_READER = 1;
        ///  UDP.MANAGER_STATE_READER_GONE = 2;
        /// </code>
        /// Access with <see cref="isNewReader"/> or <see cref="isReaderGone"/>.
        /// </summary>
        public int state() {
            return internalUsbScanInfo.m_state;
        }


        /// <summary>
        /// Reader Type of the discovered reader. Transform with <see cref="readerTypeToString"/>
        /// </summary>
        public uint readerType() {
            return internalUsbScanInfo.m_readerType;
        }

        /// <summary>
        /// Reader Type of the discovered reader.
        /// </summary>
        public void setReaderType(uint readerType) {
            internalUsbScanInfo.m_readerType = readerType;
        }

        /// <summary>
        /// Device id of the discovered reader.
        /// </summary>
        public uint deviceId() {
            return internalUsbScanInfo.m_deviceId;
        }

        /// <summary>
        /// Device id of the discovered reader.
        /// </summary>
        public void setDeviceId(uint deviceId) {
            internalUsbScanInfo.m_deviceId = deviceId;
        }

        /// <summary>
        /// Creates a USB Reader Connector from the device id.
        /// </summary>
        public Connector connector() {
            return Connector.createUsbConnector(internalUsbScanInfo.m_deviceId);
        }


        /// <summary>
        /// Reinitialize structure. Stores default values.
        /// </summary>
        public void clear() {
            internalUsbScanInfo.m_state             = 0;
            internalUsbScanInfo.m_readerType        = 0x00; // UDP.NET_READER_TYPE_UNKNOWN
            internalUsbScanInfo.m_deviceId          = 0x00;
        }

        /// <summary>
        /// Checks if the device id is enough for a meaningful
        /// configuration. 
        /// </summary>
        public bool isValid() {
            return    internalUsbScanInfo.m_deviceId != 0x00;
        }

        /// <summary>
        /// Check whether the <see cref="state"/> has the corresponding value.
        /// </summary>
        public bool isNewReader() {
            return internalUsbScanInfo.m_state == 1;
        }

        /// <summary>
        /// Check whether the <see cref="state"/> has the corresponding value.
        /// </summary>
        public bool isReaderGone() {
            return internalUsbScanInfo.m_state == 2;
        }
        
        /// <summary>
        /// Reader type as readable name.
        /// Use <see cref="ReaderType.toString"/> for converting types.
        /// </summary>
        public string readerTypeToString() {
            return ReaderType.toString(internalUsbScanInfo.m_readerType);
        }

        /// <summary>
        /// Device id in upper hexadecimal, e.g. "1234ABCD"
        /// </summary>
        public string deviceIdToHexString() {
            return deviceId().ToString("X8");
        }
        #endregion
    }
}
