/* p13_iso14443.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P13 (TH ISO14443 generic/-3 (+Classic/Ultralight/Myd/ASK)).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_TagHandler_ThIso14443_manufacturerName(void *tagHandler, char *output, size_t manufacturerNameLength)
{ sim_str(output, manufacturerNameLength, ""); return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_getProtocolInfo(void *tagHandler, uint8_t *maxFrameSize, uint8_t *protocolType)
{ *maxFrameSize = 0; *protocolType = 0; return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_halt(void *tagHandler) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_ASK_CTx_productCode(void *tagHandler, uint8_t *output)
{ *output = 0; return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_ASK_CTx_fabCode(void *tagHandler, uint8_t *output) { *output = 0; return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_ASK_CTx_appCode(void *tagHandler, uint8_t *output) { *output = 0; return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_ASK_CTx_embedderCode(void *tagHandler, uint8_t *output)
{ *output = 0; return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_Infineon_Myd_authentication(void *tagHandler, size_t keyTagAddress, size_t authentCounterAddress, int32_t isEntireCardAuthentication, size_t keyAddressSam)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_read4Blocks(void *tagHandler, size_t address, void *data)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_write1Block(void *tagHandler, size_t address, void *data)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_compatibilityWriteCmd(void *tagHandler, size_t address, void *data)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_read2Blocks(void *tagHandler, size_t address, void *data)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_write2Blocks(void *tagHandler, size_t address, void *data)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_setPassword(void *tagHandler, void *password) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_access(void *tagHandler, void *password) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_decrement(void *tagHandler, size_t *counterValue)
{ *counterValue = 0; return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifareClassic_valueCommand(void *tagHandler, uint8_t command, size_t sourceAddress, uint32_t value, size_t destinationAddress)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifareClassic_authenticate(void *tagHandler, size_t firstDataBlock, uint8_t keyType, size_t keyAddress)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifareClassic_authenticateWithKey(void *tagHandler, size_t firstDataBlock, uint8_t keyType, uint8_t key, size_t keyLength)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifareUltralight_authenticate(void *tagHandler, uint8_t readerKeyIndex)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifareUltralight_getVersion(void *tagHandler, void *responseData)
{ return 0; }
