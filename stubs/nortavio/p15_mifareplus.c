/* p15_mifareplus.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P15 (TH Mifare Plus SL1/2/3).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifarePlus_lastErrorSource(void *tagHandler) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifarePlusSL1_aesAuthenticate(void *tagHandler, uint8_t readerKeyIndex)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifarePlusSL2_aesAndCrypto1Authenticate(void *tagHandler, size_t dbAddr, uint8_t keyType, uint8_t keyNo, uint8_t readerKeyIndex)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifarePlusSL2_multiBlockRead(void *tagHandler, size_t firstBlock, size_t blockCount, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifarePlusSL2_multiBlockWrite(void *tagHandler, size_t firstBlock, size_t blockCount, void *requestData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlus_lastErrorSource(void *tagHandler) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlus_firstAuthent(void *tagHandler, size_t aesKeyBlockNumber, void *pcdCap2, uint8_t readerKeyIndex)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlus_followingAuthent(void *tagHandler, size_t aesKeyBlockNumber, uint8_t readerKeyIndex)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_resetAuthentication(void *tagHandler) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readEncrypted(void *tagHandler, size_t firstBlock, size_t blockCount, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readEncryptedMaced(void *tagHandler, size_t firstBlock, size_t blockCount, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readPlain(void *tagHandler, size_t firstBlock, size_t blockCount, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readPlainMaced(void *tagHandler, size_t firstBlock, size_t blockCount, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readEncryptedUnmaced(void *tagHandler, size_t firstBlock, size_t blockCount, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readEncryptedUnmacedRespondMaced(void *tagHandler, size_t firstBlock, size_t blockCount, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readPlainUnmaced(void *tagHandler, size_t firstBlock, size_t blockCount, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_readPlainUnmacedRespondMaced(void *tagHandler, size_t firstBlock, size_t blockCount, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_writeEncrypted(void *tagHandler, size_t firstBlock, size_t blockCount, void *requestData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_writeEncryptedMaced(void *tagHandler, size_t firstBlock, size_t blockCount, void *requestData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_writePlain(void *tagHandler, size_t firstBlock, size_t blockCount, void *requestData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_writePlainMaced(void *tagHandler, size_t firstBlock, size_t blockCount, void *requestData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_incrementEncrypted(void *tagHandler, size_t sourceBlock, uint32_t data)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_incrementEncryptedMaced(void *tagHandler, size_t sourceBlock, uint32_t data)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_decrementEncrypted(void *tagHandler, size_t sourceBlock, uint32_t data)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_decrementEncryptedMaced(void *tagHandler, size_t sourceBlock, uint32_t data)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_transfer(void *tagHandler, size_t destinationBlock)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_transferMaced(void *tagHandler, size_t destinationBlock)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_incrementTransferEncrypted(void *tagHandler, size_t sourceBlock, size_t destinationBlock, uint32_t data)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_incrementTransferEncryptedMaced(void *tagHandler, size_t sourceBlock, size_t destinationBlock, uint32_t data)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_decrementTransferEncrypted(void *tagHandler, size_t sourceBlock, size_t destinationBlock, uint32_t data)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_decrementTransferEncryptedMaced(void *tagHandler, size_t sourceBlock, size_t destinationBlock, uint32_t data)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_restore(void *tagHandler, size_t sourceBlock) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_restoreMaced(void *tagHandler, size_t sourceBlock)
{ return 0; }
