/* p09_config.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P09 (configuration).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_config_getBooleanConfigPara(int32_t handle, const char *param, int32_t *data, int32_t persistent)
{ *data = 0; return 0; }
int32_t nortavio_config_getUint8ConfigPara(int32_t handle, const char *param, uint8_t *data, int32_t persistent)
{ *data = 0; return 0; }
int32_t nortavio_config_getUint32ConfigPara(int32_t handle, const char *param, uint32_t *data, int32_t persistent)
{ *data = 0; return 0; }
int32_t nortavio_config_getStringConfigPara(int32_t handle, const char *param, char *data, size_t dataLength, int32_t persistent)
{ sim_str(data, dataLength, ""); return 0; }
int32_t nortavio_config_setBooleanConfigPara(int32_t handle, const char *param, int32_t data, int32_t persistent)
{ return 0; }
int32_t nortavio_config_setUint8ConfigPara(int32_t handle, const char *param, uint8_t data, int32_t persistent)
{ return 0; }
int32_t nortavio_config_setUint32ConfigPara(int32_t handle, const char *param, uint32_t data, int32_t persistent)
{ return 0; }
int32_t nortavio_config_setHexStringConfigPara(int32_t handle, const char *param, const char *data, int32_t persistent)
{ return 0; }
int32_t nortavio_config_changeBooleanConfigPara(int32_t handle, const char *param, int32_t data, int32_t persistent)
{ return 0; }
int32_t nortavio_config_changeUint8ConfigPara(int32_t handle, const char *param, uint8_t data, int32_t persistent)
{ return 0; }
int32_t nortavio_config_changeUint32ConfigPara(int32_t handle, const char *param, uint32_t data, int32_t persistent)
{ return 0; }
int32_t nortavio_config_changeHexStringConfigPara(int32_t handle, const char *param, const char *data, int32_t persistent)
{ return 0; }
int32_t nortavio_config_readCompleteConfiguration(int32_t handle, int32_t persistent) { return 0; }
int32_t nortavio_config_readConfigurationPage(int32_t handle, size_t page, int32_t persistent) { return 0; }
int32_t nortavio_config_writeCompleteConfiguration(int32_t handle, int32_t persistent) { return 0; }
int32_t nortavio_config_writeConfigurationPage(int32_t handle, size_t page, int32_t persistent) { return 0; }
int32_t nortavio_config_applyConfiguration(int32_t handle, int32_t persistent) { return 0; }
int32_t nortavio_config_resetCompleteConfigurationWithMode(int32_t handle, int32_t resetMode) { return 0; }
int32_t nortavio_config_resetCompleteConfiguration(int32_t handle, int32_t persistent) { return 0; }
int32_t nortavio_config_resetConfigurationPage(int32_t handle, size_t page, int32_t persistent) { return 0; }
int32_t nortavio_config_readerLogin(int32_t handle, const char *password) { return 0; }
int32_t nortavio_config_serializeToFile(int32_t handle, const char *fileName, NORTAVIO_CustomXmlData *customXmlData)
{ return 0; }
int32_t nortavio_config_deserializeFromFile(int32_t handle, const char *fileName, NORTAVIO_CustomXmlData *customXmlData)
{ return 0; }
int32_t nortavio_config_transferXmlFileToReaderCfg(int32_t handle, const char *fileName) { return 0; }
int32_t nortavio_config_transferReaderCfgToXmlFile(int32_t handle, const char *fileName, NORTAVIO_CustomXmlData *customXmlData)
{ return 0; }
int32_t nortavio_config_setConfigurationProfile(int32_t handle, int32_t profileId) { return 0; }
int32_t nortavio_config_hasConfigPara(int32_t handle, const char *param, NORTAVIO_ConfigParamInfo *paramInfo, int32_t *output)
{ *output = 0; return 0; }
int32_t nortavio_config_getByteArrayConfigPara(int32_t handle, const char *param, void *DataBufferHandle, int32_t persistent)
{ return 0; }
int32_t nortavio_config_setByteArrayConfigPara(int32_t handle, const char *param, void *DataBufferHandle, int32_t persistent)
{ return 0; }
int32_t nortavio_config_changeByteArrayConfigPara(int32_t handle, const char *param, void *DataBufferHandle, int32_t persistent)
{ return 0; }
