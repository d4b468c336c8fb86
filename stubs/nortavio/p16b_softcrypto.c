/* p16b_softcrypto.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P16b (TH Desfire SoftCrypto).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_authenticate(void *tagHandler, uint32_t applicationId, uint8_t readerKeyIndex, uint8_t desFireKeyNo)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_changeKeySettings(void *tagHandler, uint32_t applicationId, uint8_t readerKeyIndex, uint8_t newKeySettings)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getKeySettings(void *tagHandler, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_changeKey(void *tagHandler, uint32_t applicationId, uint8_t readerKeyIndex, uint8_t desFireKeyNo, uint8_t keyNoToBeChanged, uint8_t aesNewKeyVersion, void *oldKey, void *newKey)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getKeyVersion(void *tagHandler, uint8_t desFireKeyNo, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createApplication(void *tagHandler, uint32_t applicationId, uint8_t keySetting1, uint8_t keySetting2, uint16_t isoFileId, const char *dfName, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_deleteApplication(void *tagHandler, uint32_t applicationId, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getApplicationIds(void *tagHandler, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_freeMemory(void *tagHandler, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getDfNames(void *tagHandler, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_selectApplication(void *tagHandler, uint32_t applicationId, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_formatPicc(void *tagHandler, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getVersion(void *tagHandler, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getCardUid(void *tagHandler, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_setConfiguration(void *tagHandler, void *requestData, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_changeFileSettings(void *tagHandler, uint32_t applicationId, uint8_t readerKeyIndex, uint8_t desFireKeyNo, uint8_t fileNo, uint8_t newFileCommSettings, uint8_t newFileReadWriteAccessRights, uint8_t newFileChangeAccessRights, uint8_t newFileReadAccessRights, uint8_t newFileWriteAccessRights)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getFileIds(void *tagHandler, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getFileSettings(void *tagHandler, uint8_t fileNo, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createStdDataFile(void *tagHandler, uint8_t fileNo, int32_t withIsoFileId, uint16_t isoFileId, uint8_t fileCommSettings, uint8_t fileReadWriteAccessRights, uint8_t fileChangeAccessRights, uint8_t fileReadAccessRights, uint8_t fileWriteAccessRights, size_t fileSize, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createBackupDataFile(void *tagHandler, uint8_t fileNo, int32_t withISOFileID, uint16_t isoFileID, uint8_t fileCommSettings, uint8_t fileReadWriteAccessRights, uint8_t fileChangeAccessRights, uint8_t fileReadAccessRights, uint8_t fileWriteAccessRights, size_t fileSize, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createValueFile(void *tagHandler, uint8_t fileNo, uint8_t fileCommSettings, uint8_t fileReadWriteAccessRights, uint8_t fileChangeAccessRights, uint8_t fileReadAccessRights, uint8_t fileWriteAccessRights, int32_t lowerLimit, int32_t upperLimit, int32_t value, uint8_t limitedCreditEnabled, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createLinearRecordFile(void *tagHandler, uint8_t fileNo, int32_t withIsoFileId, uint16_t isoFileId, uint8_t fileCommSettings, uint8_t fileReadWriteAccessRights, uint8_t fileChangeAccessRights, uint8_t fileReadAccessRights, uint8_t fileWriteAccessRights, size_t recordSize, size_t maxNoOfRecords, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createCyclicRecordFile(void *tagHandler, uint8_t fileNo, int32_t withIsoFileId, uint16_t isoFileId, uint8_t fileCommSettings, uint8_t fileReadWriteAccessRights, uint8_t fileChangeAccessRights, uint8_t fileReadAccessRights, uint8_t fileWriteAccessRights, size_t recordSize, size_t maxNoOfRecords, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_deleteFile(void *tagHandler, uint8_t fileNo, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getIsoFileIds(void *tagHandler, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_readStandardData(void *tagHandler, uint32_t applicationId, uint8_t readerKeyIndex, uint8_t desFireKeyNo, uint8_t fileNo, uint8_t fileCommSettings, size_t fileOffset, size_t fileLen, void *fileData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_writeStandardData(void *tagHandler, uint32_t applicationId, uint8_t readerKeyIndex, uint8_t desFireKeyNo, uint8_t fileNo, uint8_t fileCommSettings, size_t fileOffset, void *fileData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getValue(void *tagHandler, uint32_t applicationId, uint8_t readerKeyIndex, uint8_t desFireKeyNo, uint8_t fileNo, uint8_t fileCommSettings, uint32_t *value)
{ *value = 0; return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_credit(void *tagHandler, uint32_t applicationId, uint8_t readerKeyIndex, uint8_t desFireKeyNo, uint8_t fileNo, uint8_t fileCommSettings, uint32_t creditValue)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_debit(void *tagHandler, uint32_t applicationId, uint8_t readerKeyIndex, uint8_t desFireKeyNo, uint8_t fileNo, uint8_t fileCommSettings, uint32_t debitValue)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_limitedCredit(void *tagHandler, uint32_t applicationId, uint8_t readerKeyIndex, uint8_t desFireKeyNo, uint8_t fileNo, uint8_t fileCommSettings, uint32_t creditValue)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_writeRecord(void *tagHandler, uint32_t applicationId, uint8_t readerKeyIndex, uint8_t desFireKeyNo, uint8_t fileNo, uint8_t fileCommSettings, size_t fileOffset, void *recordData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_readRecords(void *tagHandler, uint32_t applicationId, uint8_t readerKeyIndex, uint8_t desFireKeyNo, uint8_t fileNo, uint8_t fileCommSettings, size_t recordOffset, size_t noOfRecords, size_t recordSize, void *recordData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_clearRecordFile(void *tagHandler, uint32_t applicationId, uint8_t readerKeyIndex, uint8_t desFireKeyNo, uint8_t fileNo, uint8_t fileCommSettings)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_commitTransaction(void *tagHandler, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_abortTransaction(void *tagHandler, void *responseData)
{ return 0; }
