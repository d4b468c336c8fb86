using System;
using System.Text;
namespace NORTAVIO
{
    public class Config
    {
        private int readerHandle;

        internal Config(int readerHandle)
        {
            this.readerHandle = readerHandle;
        }
        
        /// <summary>
        /// Read byte array configuration parameter from cache or device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Returned configuration parameter value</param>
        /// <param name="persistent">Persistent read flag (true = from device, false = from cache)</param>
        /// <returns>Error code</returns>
        public int getConfigPara(string param, DataBuffer data, bool persistent)
        {
            return NativeMethods.nortavio_config_getByteArrayConfigPara(readerHandle, param, data.handle, persistent);
        }

        /// <summary>
        /// Read byte array configuration parameter from device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Returned configuration parameter value</param>
        /// <returns>Error code</returns>
        public int getConfigPara(string param, DataBuffer data)
        {
            return getConfigPara(param, data, true);
        }

        /// <summary>
        /// Write byte array configuration parameter to cache and optionally to device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <param name="persistent">Persistent write flag (true = to device, false = to cache)</param>
        /// <returns>Error code</returns>
        public int setConfigPara(string param, DataBuffer data, bool persistent)
        {
            return NativeMethods.nortavio_config_setByteArrayConfigPara(readerHandle, param, data.handle, persistent);
        }

        /// <summary>
        /// Write byte array configuration parameter to cache and device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <returns>Error code</returns>
        public int setConfigPara(string param, DataBuffer data)
        {
            return setConfigPara(param, data, true);
        }

        /// <summary>
        /// Write byte array configuration parameter cache and optionally to device. Read-only configuration cache will be changed too. This method only applies to readers that maintain a read-only configuration.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <param name="persistent">Persistent write flag (true = to device, false = to cache)</param>
        /// <returns>Error code</returns>
        public int changeConfigPara(string param, DataBuffer data, bool persistent)
        {
            return NativeMethods.nortavio_config_changeByteArrayConfigPara(readerHandle, param, data.handle, persistent);
        }

        /// <summary>
        /// Write byte array configuration parameter cache and device. Read-only configuration cache will be changed too. This method only applies to readers that maintain a read-only configuration.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <returns>Error code</returns>
        public int changeConfigPara(string param, DataBuffer data)
        {
            return changeConfigPara(param, data, true);
        }

        /// <summary>
        /// Read bool configuration parameter from cache or device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Returned configuration parameter value</param>
        /// <param name="persistent">Persistent read flag (true = from device, false = from cache)</param>
        /// <returns>Error code</returns>
        public int getConfigPara(string param, out bool data, bool persistent)
        {
            return NativeMethods.nortavio_config_getBooleanConfigPara(readerHandle, param, out data, persistent);
        }

        /// <summary>
        /// Read bool configuration parameter from device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Returned configuration parameter value</param>
        /// <returns>Error code</returns>
        public int getConfigPara(string param, out bool data)
        {
            return getConfigPara(param, out data, true);
        }

        /// <summary>
        /// Read byte configuration parameter from cache or device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Returned configuration parameter value</param>
        /// <param name="persistent">Persistent read flag (true = from device, false = from cache)</param>
        /// <returns>Error code</returns>
        public int getConfigPara(string param, out byte data, bool persistent)
        {
            return NativeMethods.nortavio_config_getUint8ConfigPara(readerHandle, param, out data, persistent);
        }

        /// <summary>
        /// Read byte configuration parameter from device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Returned configuration parameter value</param>
        /// <returns>Error code</returns>
        public int getConfigPara(string param, out byte data)
        {
            return getConfigPara(param, out data, true);
        }

        /// <summary>
        /// Read uint configuration parameter from cache or device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Returned configuration parameter value</param>
        /// <param name="persistent">Persistent read flag (true = from device, false = from cache)</param>
        /// <returns>Error code</returns>
        public int getConfigPara(string param, out uint data, bool persistent)
        {
            uint value = 0;
            int ret = NativeMethods.nortavio_config_getUint32ConfigPara(readerHandle, param, out value, persistent);
            data = value;
            return ret;
        }

        /// <summary>
        /// Read uint configuration parameter from device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Returned configuration parameter value</param>
        /// <returns>Error code</returns>
        public int getConfigPara(string param, out uint data)
        {
            return getConfigPara(param, out data, true);
        }

        /// <summary>
        /// Reads an ascii representation of a configuration parameter from cache or device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value</param>
        /// <param name="persistent">Persistent read flag (true = from device, false = from cache)</param>
        /// <returns>Error code</returns>
        public int getConfigPara(string param, out string data, bool persistent)
        {
            StringBuilder value = new StringBuilder(1024);
            int ret = NativeMethods.nortavio_config_getStringConfigPara(readerHandle, param, value, (UIntPtr)value.Capacity, persistent);
            data = value.ToString();
            return ret;
        }

        /// <summary>
        /// Read string configuration parameter from device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Returned configuration parameter value</param>
        /// <returns>Error code</returns>
        public int getConfigPara(string param, out string data)
        {
            return getConfigPara(param, out data, true);
        }

        /// <summary>
        /// Write bool configuration parameter to cache and optionally to device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <param name="persistent">Persistent write flag (true = to device, false = to cache)</param>
        /// <returns>Error code</returns>
        public int setConfigPara(string param, bool data, bool persistent)
        {
            return NativeMethods.nortavio_config_setBooleanConfigPara(readerHandle, param, data, persistent);
        }

        /// <summary>
        /// Write bool configuration parameter to cache and device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <returns>Error code</returns>
        public int setConfigPara(string param, bool data)
        {
            return setConfigPara(param, data, true);
        }

        /// <summary>
        /// Write byte configuration parameter to cache and optionally to device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <param name="persistent">Persistent write flag (true = to device, false = to cache)</param>
        /// <returns>Error code</returns>
        public int setConfigPara(string param, byte data, bool persistent)
        {
            return NativeMethods.nortavio_config_setUint8ConfigPara(readerHandle, param, data, persistent);
        }

        /// <summary>
        /// Write byte configuration parameter to cache and device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <returns>Error code</returns>
        public int setConfigPara(string param, byte data)
        {
            return setConfigPara(param, data, true);
        }

        /// <summary>
        /// Write uint configuration parameter to cache and optionally to device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <param name="persistent">Persistent write flag (true = to device, false = to cache)</param>
        /// <returns>Error code</returns>
        public int setConfigPara(string param, uint data, bool persistent)
        {
            return NativeMethods.nortavio_config_setUint32ConfigPara(readerHandle, param, data, persistent);
        }

        /// <summary>
        /// Write uint configuration parameter to cache and device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <returns>Error code</returns>
        public int setConfigPara(string param, uint data)
        {
            return setConfigPara(param, data, true);
        }

        /// <summary>
        /// Writes an ascii representation of a configuration parameter to cache and optionally to device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <param name="persistent">Persistent write flag (true = to device, false = to cache)</param>
        /// <returns>Error code</returns>
        public int setConfigPara(string param, string data, bool persistent)
        {
            return NativeMethods.nortavio_config_setHexStringConfigPara(readerHandle, param, data, persistent);
        }

        /// <summary>
        /// Writes an ascii representation of a configuration parameter to cache and device.
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <returns>Error code</returns>
        public int setConfigPara(string param, string data)
        {
            return setConfigPara(param, data, true);
        }

        /// <summary>
        /// Write bool configuration parameter to cache and optionally to device.
        /// Read-only configuration cache will be changed too.
        /// This method is only avaliable for readers that maintain a read-only configuration (see user manual).
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <param name="persistent">Persistent write flag (true = to device, false = to cache)</param>
        /// <returns>Error code</returns>
        public int changeConfigPara(string param, bool data, bool persistent)
        {
            return NativeMethods.nortavio_config_changeBooleanConfigPara(readerHandle, param, data, persistent);
        }

        /// <summary>
        /// Write bool configuration parameter to cache and device.
        /// Read-only configuration cache will be changed too.
        /// This method is only avaliable for readers that maintain a read-only configuration (see user manual).
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <returns>Error code</returns>
        public int changeConfigPara(string param, bool data)
        {
            return changeConfigPara(param, data, true);
        }

        /// <summary>
        /// Write byte configuration parameter to cache and optionally to device.
        /// Read-only configuration cache will be changed too.
        /// This method is only avaliable for readers that maintain a read-only configuration (see user manual).
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <param name="persistent">Persistent write flag (true = to device, false = to cache)</param>
        /// <returns>Error code</returns>
        public int changeConfigPara(string param, byte data, bool persistent)
        {
            return NativeMethods.nortavio_config_changeUint8ConfigPara(readerHandle, param, data, persistent);
        }

        /// <summary>
        /// Write byte configuration parameter to cache and device.
        /// Read-only configuration cache will be changed too.
        /// This method is only avaliable for readers that maintain a read-only configuration (see user manual).
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <returns>Error code</returns>
        public int changeConfigPara(string param, byte data)
        {
            return changeConfigPara(param, data, true);
        }

        /// <summary>
        /// Write uint configuration parameter to cache and optionally to device.
        /// Read-only configuration cache will be changed too.
        /// This method is only avaliable for readers that maintain a read-only configuration (see user manual).
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <param name="persistent">Persistent write flag (true = to device, false = to cache)</param>
        /// <returns>Error code</returns>
        public int changeConfigPara(string param, uint data, bool persistent)
        {
            return NativeMethods.nortavio_config_changeUint32ConfigPara(readerHandle, param, data, persistent);
        }

        /// <summary>
        /// Write uint configuration parameter to cache and device.
        /// Read-only configuration cache will be changed too.
        /// This method is only avaliable for readers that maintain a read-only configuration (see user manual).
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <returns>Error code</returns>
        public int changeConfigPara(string param, uint data)
        {
            return changeConfigPara(param, data, true);
        }

        /// <summary>
        /// Writes an ascii representation of a configuration parameter to cache and optionally to device.
        /// Read-only configuration cache will be changed too.
        /// This method is only avaliable for readers that maintain a read-only configuration (see user manual).
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <param name="persistent">Persistent write flag (true = to device, false = to cache)</param>
        /// <returns>Error code</returns>
        public int changeConfigPara(string param, string data, bool persistent)
        {
            return NativeMethods.nortavio_config_changeHexStringConfigPara(readerHandle, param, data, persistent);
        }

        /// <summary>
        /// Writes an ascii representation of a configuration parameter to cache and device.
        /// Read-only configuration cache will be changed too.
        /// This method is only avaliable for readers that maintain a read-only configuration (see user manual).
        /// </summary>
        /// <param name="param">Name of configuration parameter</param>
        /// <param name="data">Configuration parameter value to set</param>
        /// <returns>Error code</returns>
        public int changeConfigPara(string param, string data)
        {
            return changeConfigPara(param, data, true);
        }

        /// <summary>
        /// Read complete configuration from device
        /// </summary>
        /// <param name="persistent">persistent read flag (true = from device, false = from cache)</param>
        /// <returns>error code</returns>
        public int readCompleteConfiguration(bool persistent)
        {
            return NativeMethods.nortavio_config_readCompleteConfiguration(readerHandle, persistent);
        }

        /// <summary>
        /// Read complete configuration from device
        /// </summary>
        /// <returns>error code</returns>
        public int readCompleteConfiguration()
        {
            return readCompleteConfiguration(true);
        }

        /// <summary>
        /// Read a single configuratione page from device
        /// </summary>
        /// <param name="page">number of configuration page which should be read</param>
        /// <param name="persistent">persistent read flag (true = from device, false = from cache)</param>
        /// <returns>error code</returns>
        public int readConfigurationPage(ulong page, bool persistent)
        {
            return NativeMethods.nortavio_config_readConfigurationPage(readerHandle, (UIntPtr)page, persistent);
        }

        /// <summary>
        /// Read a single configuratione page from device
        /// </summary>
        /// <param name="page">number of configuration page which should be read</param>
        /// <returns>error code</returns>
        public int readConfigurationPage(ulong page)
        {
            return readConfigurationPage(page, true);
        }

        /// <summary>
        /// Write complete configuration to device
        /// Single configuration pages are write if necessary
        /// </summary>
        /// <param name="persistent">persistent write flag (true = to device, false = to cache)</param>
        /// <returns>error code</returns>
        public int writeCompleteConfiguration(bool persistent)
        {
            return NativeMethods.nortavio_config_writeCompleteConfiguration(readerHandle, persistent);
        }

        /// <summary>
        /// Write complete configuration to device
        /// Single configuration pages are write if necessary
        /// </summary>
        /// <returns>error code</returns>
        public int writeCompleteConfiguration()
        {
            return writeCompleteConfiguration(true);
        }

        /// <summary>
        /// Write single configuration pages to device
        /// Only if configuration cache is different from device configuration.
        /// </summary>
        /// <param name="page">number of configuration page which should be write</param>
        /// <param name="persistent">persistent write flag (true = to device, false = to cache)</param>
        /// <returns>error code</returns>
        public int writeConfigurationPage(ulong page, bool persistent)
        {
            return NativeMethods.nortavio_config_writeConfigurationPage(readerHandle, (UIntPtr)page, persistent);
        }

        /// <summary>
        /// Write single configuration pages to device
        /// Only if configuration cache is different from device configuration.
        /// </summary>
        /// <param name="page">number of configuration page which should be write</param>
        /// <returns>error code</returns>
        public int writeConfigurationPage(ulong page)
        {
            return writeConfigurationPage(page, true);
        }

        /// <summary>
        /// Copy volatile RAM configuration values to non volatile configuration memory.
        /// This method is only avaliable for readers that maintain a volatile RAM configuration (see user manual).
        /// </summary>
        /// <param name="persistent">persistent flag (true = EEPROM, false = NVRAM)</param>
        /// <returns>error code</returns>
        public int applyConfiguration(bool persistent)
        {
            return NativeMethods.nortavio_config_applyConfiguration(readerHandle, persistent);
        }

        /// <summary>
        /// Copy volatile RAM configuration values to non volatile configuration memory.
        /// This method is only avaliable for readers that maintain a volatile RAM configuration (see user manual).
        /// </summary>
        /// <returns>error code</returns>
        public int applyConfiguration()
        {
            return applyConfiguration(true);
        }

        /// <summary>
        /// Factory reset for complete reader EEPROM configuration.
        /// After the reboot of the device all changes on the configuration are lost.
        /// </summary>
        /// <param name="resetMode">(default = use the preferred setting to reset the configuration, no_serial_no_pw = don't reset RF-transponder uid and don't reset login and admin passwords)</param>
        /// <returns>error code</returns>
        public int resetCompleteConfiguration(ReaderResetMode resetMode)
        {
            return NativeMethods.nortavio_config_resetCompleteConfigurationWithMode(readerHandle, resetMode);
        }

        /// <summary>
        /// Factory reset for complete reader EEPROM configuration.
        /// After the reboot of the device all changes on the configuration are lost.
        /// Use the preferred setting to reset the configuration.
        /// </summary>
        /// <param name="persistent">persistent reset flag (true = EEPROM, false = NVRAM)</param>
        /// <returns>error code</returns>
        public int resetCompleteConfiguration(bool persistent)
        {
            return NativeMethods.nortavio_config_resetCompleteConfiguration(readerHandle, persistent);
        }

        /// <summary>
        /// Factory reset for complete reader EEPROM configuration.
        /// After the reboot of the device all changes on the configuration are lost.
        /// </summary>
        /// <returns>error code</returns>
        public int resetCompleteConfiguration()
        {
            return resetCompleteConfiguration(true);
        }

        /// <summary>
        /// Factory reset for one page of the reader EEPROM configuration.
        /// After the reboot of the device all changes on the configuration are lost.
        /// </summary>
        /// <param name="page">EEPROM configuration page number</param>
        /// <param name="persistent">persistent reset flag (true = EEPROM, false = NVRAM)</param>
        /// <returns>error code</returns>
        public int resetConfigurationPage(ulong page, bool persistent)
        {
            return NativeMethods.nortavio_config_resetConfigurationPage(readerHandle, (UIntPtr)page, persistent);
        }

        /// <summary>
        /// Factory reset for one page of the reader EEPROM configuration.
        /// After the reboot of the device all changes on the configuration are lost.
        /// </summary>
        /// <param name="page">EEPROM configuration page number</param>
        /// <returns>error code</returns>
        public int resetConfigurationPage(ulong page)
        {
            return resetConfigurationPage(page, true);
        }

        /// <summary>
        /// Performs a login to device with specified password, if configuration protection is enabled
        /// </summary>
        /// <param name="password">password for device protection in binary (ASCII) representation</param>
        /// <returns>error code</returns>
        public int readerLogin(string password)
        {
            return NativeMethods.nortavio_config_readerLogin(readerHandle, password);
        }

        /// <summary>
        /// Serialize the current reader configuration to a XML file.
        /// </summary>
        /// <param name="fileName">name of XML file</param>
        /// <returns>error code</returns>
        public int serializeToFile(string fileName, CustomXmlData customXmlData)
        {
            return NativeMethods.nortavio_config_serializeToFile(readerHandle, fileName, ref customXmlData.internalCustomXmlData);
        }

        /// <summary>
        /// Transfers complete database settings from a Xml based configuration file to the reader.
        /// </summary>
        /// <param name="fileName">name of XML file</param>
        /// <returns>error code</returns>
        public int deserializeFromFile(string fileName, CustomXmlData customXmlData)
        {
            return NativeMethods.nortavio_config_deserializeFromFile(readerHandle, fileName, ref customXmlData.internalCustomXmlData);
        }

        /// <summary>
        /// Transfers all settings from a Xml based configuration file to internal reader configuration.
        /// After calling this method, all configurations has to be copied from configuration cache to device (use method applyConfiguration).
        /// </summary>
        /// <param name="fileName">name of XML file</param>
        /// <returns>error code</returns>
        public int transferXmlFileToReaderCfg(string fileName)
        {
            return NativeMethods.nortavio_config_transferXmlFileToReaderCfg(readerHandle, fileName);
        }

        /// <summary>
        /// Transfers all settings from internal reader configuration to a Xml based configuration file.
        /// </summary>
        /// <param name="fileName">name of XML file</param>
        /// <returns>error code</returns>
        public int transferReaderCfgToXmlFile(string fileName, CustomXmlData customXmlData)
        {
            return NativeMethods.nortavio_config_transferReaderCfgToXmlFile(readerHandle, fileName, ref customXmlData.internalCustomXmlData);
        }
        
        /// <summary>
        /// Transfers all settings from internal reader configuration to a Xml based configuration file.
        /// </summary>
        /// <param name="fileName">name of XML file</param>
        /// <returns>error code</returns>
        public int transferReaderCfgToXmlFile(string fileName)
        {
            return transferReaderCfgToXmlFile(fileName, new CustomXmlData());
        }

        /// <summary>
        /// Set specific NORTAVIO configuration values for one profile. 
        /// The function sets the READERPAR, ANTENNAPAR and RFCONTROLPAR configuration parameters for the specified profile on one reader. 
        /// NORTAVIO contains the configuration values which are suggested by the device manufacturer.
        /// </summary>
        /// <param name="profileId">specific device profile</param>
        /// <returns>error code</returns>
        public int setConfigurationProfile(int profileId)
        {
            return NativeMethods.nortavio_config_setConfigurationProfile(readerHandle, profileId);
        }

        /// <summary>
        /// Check if a configuration parameter is supported by the device.
        /// </summary>
        /// <param name="param">configuration parameter</param>
        /// <returns>true if the parameter ist supported, false otherwise</returns>
        public bool hasConfigPara(string param, ConfigParamInfo paramInfo)
        {
            bool available = false;
            int ret = NativeMethods.nortavio_config_hasConfigPara(readerHandle, param, ref paramInfo.internalConfigParamInfo, out available);
            if (ret != ErrorCode.Ok)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(ret, "nortavio_config_hasConfigPara");
            }
            return available;
        }
    }
}
