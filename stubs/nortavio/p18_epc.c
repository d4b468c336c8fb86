/* p18_epc.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P18 (TH EPC C1G2 (+ISO18000-3M3)).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_TagHandler_ThEpcClass1Gen2_protocolControl(void *tagHandler, uint16_t *output)
{ *output = 0; return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_isExtendedProtocolControlW1(void *tagHandler, int32_t *output)
{ *output = 0; return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_extendedProtocolControlW1(void *tagHandler, uint16_t *output)
{ *output = 0; return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_isEpcAndTid(void *tagHandler, int32_t *output) { *output = 0; return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_epcToHexString(void *tagHandler, char *output, size_t epcToHexStringLength)
{ sim_str(output, epcToHexStringLength, ""); return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_tidToHexString(void *tagHandler, char *output, size_t tidToHexStringLength)
{ sim_str(output, tidToHexStringLength, ""); return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_tagModelNumber(void *tagHandler) { return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_maskDesignerID(void *tagHandler) { return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_maskDesignerName(void *tagHandler, char *output, size_t maskDesignerNameLength)
{ sim_str(output, maskDesignerNameLength, ""); return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_readCompleteBank(void *tagHandler, int32_t bank, void *data, void *password)
{ return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_readMultipleBlocks(void *tagHandler, int32_t bank, size_t firstDataBlock, size_t noOfDataBlocks, void *data, void *password)
{ return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_writeMultipleBlocks(void *tagHandler, int32_t bank, size_t firstDataBlock, size_t noOfDataBlocks, void *data, void *password)
{ return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_writeEPC(void *tagHandler, void *newEpc, void *password) { return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_select(void *tagHandler, uint8_t target, uint8_t action, int32_t bank, size_t maskBitPointer, size_t maskBitLen, void *mask)
{ return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_kill(void *tagHandler, int32_t recomAssertedLsb, int32_t recomAsserted2sb, int32_t recomAsserted3sb, void *password)
{ return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_lock(void *tagHandler, int32_t lockKill, int32_t lockAccess, int32_t lockEpc, int32_t lockTid, int32_t lockUser, void *password)
{ return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_blockPermalock(void *tagHandler, int32_t bank, size_t blockPointer, size_t blockRange, void *mask, void *password)
{ return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_readPermalockStatus(void *tagHandler, int32_t bank, size_t blockPointer, size_t blockRange, void *mask, void *password)
{ return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_untraceable(void *tagHandler, uint8_t uFlag, uint16_t hide, uint8_t range, void *password)
{ return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_authenticate(void *tagHandler, uint8_t authMode, uint8_t csi, uint8_t cryptoTime, void *message, void *response, void *password)
{ return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_challenge(void *tagHandler, uint8_t authMode, uint8_t csi, uint8_t cryptoTime, void *message)
{ return 0; }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_readBuffer(void *tagHandler, size_t startAddr, size_t numOfBits, void *data, void *password)
{ return 0; }
