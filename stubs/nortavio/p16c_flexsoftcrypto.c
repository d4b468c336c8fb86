/* p16c_flexsoftcrypto.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P16c (TH Desfire FlexSoftCrypto).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_authenticate(void *tagHandler, uint8_t readerKeyIndex, uint8_t desFireKeyNo)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_changeKeySettings(void *tagHandler, uint8_t newKeySettings)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getKeySettings(void *tagHandler, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_changeKey(void *tagHandler, uint8_t keyNoToBeChanged, uint8_t aesNewKeyVersion, void *oldKey, void *newKey)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getKeyVersion(void *tagHandler, uint8_t desFireKeyNo, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createApplication(void *tagHandler, uint8_t piccLevelFlags, uint32_t applicationId, uint8_t keySetting1, uint8_t keySetting2, uint16_t isoFileId, const char *dfName)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_deleteApplication(void *tagHandler, uint8_t piccLevelFlags, uint32_t applicationId)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getApplicationIds(void *tagHandler, uint8_t piccLevelFlags, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_freeMemory(void *tagHandler, uint8_t piccLevelFlags, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getDfNames(void *tagHandler, uint8_t piccLevelFlags, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_selectApplication(void *tagHandler, uint8_t piccLevelFlags, uint32_t applicationId)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_formatPicc(void *tagHandler, uint8_t piccLevelFlags)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getVersion(void *tagHandler, uint8_t piccLevelFlags, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getCardUid(void *tagHandler, uint8_t piccLevelFlags, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_setConfiguration(void *tagHandler, uint8_t piccLevelFlags, void *requestData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_changeFileSettings(void *tagHandler, uint8_t applicationLevelFlags, uint8_t fileNo, uint8_t newFileCommSettings, uint8_t newFileReadWriteAccessRights, uint8_t newFileChangeAccessRights, uint8_t newFileReadAccessRights, uint8_t newFileWriteAccessRights)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getFileIds(void *tagHandler, uint8_t applicationLevelFlags, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getFileSettings(void *tagHandler, uint8_t applicationLevelFlags, uint8_t fileNo, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createStdDataFile(void *tagHandler, uint8_t applicationLevelFlags, uint8_t fileNo, uint16_t isoFileId, uint8_t fileCommSettings, uint8_t fileReadWriteAccessRights, uint8_t fileChangeAccessRights, uint8_t fileReadAccessRights, uint8_t fileWriteAccessRights, size_t fileSize)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createBackupDataFile(void *tagHandler, uint8_t applicationLevelFlags, uint8_t fileNo, uint16_t isoFileId, uint8_t fileCommSettings, uint8_t fileReadWriteAccessRights, uint8_t fileChangeAccessRights, uint8_t fileReadAccessRights, uint8_t fileWriteAccessRights, size_t fileSize)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createValueFile(void *tagHandler, uint8_t applicationLevelFlags, uint8_t fileNo, uint8_t fileCommSettings, uint8_t fileReadWriteAccessRights, uint8_t fileChangeAccessRights, uint8_t fileReadAccessRights, uint8_t fileWriteAccessRights, int32_t lowerLimit, int32_t upperLimit, int32_t value, uint8_t limitedCreditEnabled)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createLinearRecordFile(void *tagHandler, uint8_t applicationLevelFlags, uint8_t fileNo, uint16_t isoFileId, uint8_t fileCommSettings, uint8_t fileReadWriteAccessRights, uint8_t fileChangeAccessRights, uint8_t fileReadAccessRights, uint8_t fileWriteAccessRights, size_t recordSize, size_t maxNoOfRecords)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createCyclicRecordFile(void *tagHandler, uint8_t applicationLevelFlags, uint8_t fileNo, uint16_t isoFileId, uint8_t fileCommSettings, uint8_t fileReadWriteAccessRights, uint8_t fileChangeAccessRights, uint8_t fileReadAccessRights, uint8_t fileWriteAccessRights, size_t recordSize, size_t maxNoOfRecords)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_deleteFile(void *tagHandler, uint8_t applicationLevelFlags, uint8_t fileNo)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getIsoFileIds(void *tagHandler, uint8_t applicationLevelFlags, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_readStandardData(void *tagHandler, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings, size_t fileOffset, size_t fileLen, void *fileData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_writeStandardData(void *tagHandler, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings, size_t fileOffset, void *fileData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getValue(void *tagHandler, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings, uint32_t *value)
{ *value = 0; return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_credit(void *tagHandler, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings, uint32_t creditValue)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_debit(void *tagHandler, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings, uint32_t debitValue)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_limitedCredit(void *tagHandler, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings, uint32_t creditValue)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_writeRecord(void *tagHandler, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings, size_t fileOffset, void *recordData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_readRecords(void *tagHandler, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings, size_t recordOffset, size_t noOfRecords, size_t recordSize, void *recordData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_clearRecordFile(void *tagHandler, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_commitTransaction(void *tagHandler, uint8_t dataManipulationFlags)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_abortTransaction(void *tagHandler, uint8_t dataManipulationFlags)
{ return 0; }
