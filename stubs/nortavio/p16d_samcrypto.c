/* p16d_samcrypto.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P16d (TH Desfire SamCrypto).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

void nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_setTimeout(void *tagHandler, int32_t timeoutMilliseconds)
{ }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_timeout(void *tagHandler) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_authenticate(void *tagHandler, uint8_t samSlotNo, uint8_t desFireAuthMode, uint8_t desFireKeyNo, uint8_t samAuthMode, uint8_t samKeyNo, uint8_t samKeyVersion, void *divInput)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_changeKeySettings(void *tagHandler, uint8_t samSlotNo, uint8_t newKeySettings)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getKeySettings(void *tagHandler, uint8_t samSlotNo, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_changeKey(void *tagHandler, uint8_t samSlotNo, uint8_t samKeyCompilationMethod, uint8_t samCfg, uint8_t samKeyNoCurrentKey, uint8_t samKeyVersionCurrentKey, uint8_t samKeyNoNewKey, uint8_t samKeyVersionNewKey, void *samDiversificationInput)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getKeyVersion(void *tagHandler, uint8_t samSlotNo, uint8_t desFireKeyNo, void *pucResponseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createApplication(void *tagHandler, uint8_t samSlotNo, uint8_t piccLevelFlags, uint32_t applicationId, uint8_t keySetting1, uint8_t keySetting2, uint16_t isoFileId, const char *dfName)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_deleteApplication(void *tagHandler, uint8_t samSlotNo, uint8_t piccLevelFlags, uint32_t applicationId)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getApplicationIds(void *tagHandler, uint8_t samSlotNo, uint8_t piccLevelFlags, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_freeMemory(void *tagHandler, uint8_t samSlotNo, uint8_t piccLevelFlags, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getDfNames(void *tagHandler, uint8_t samSlotNo, uint8_t piccLevelFlags, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_selectApplication(void *tagHandler, uint8_t samSlotNo, uint8_t piccLevelFlags, uint32_t applicationId)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_formatPicc(void *tagHandler, uint8_t samSlotNo, uint8_t piccLevelFlags)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getVersion(void *tagHandler, uint8_t samSlotNo, uint8_t piccLevelFlags, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getCardUid(void *tagHandler, uint8_t samSlotNo, uint8_t piccLevelFlags, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_setConfiguration(void *tagHandler, uint8_t samSlotNo, uint8_t piccLevelFlags, void *requestData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_changeFileSettings(void *tagHandler, uint8_t samSlotNo, uint8_t applicationLevelFlags, uint8_t fileNo, uint8_t newFileCommSettings, uint8_t newFileReadWriteAccessRights, uint8_t newFileChangeAccessRights, uint8_t newFileReadAccessRights, uint8_t newFileWriteAccessRights)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getFileIds(void *tagHandler, uint8_t samSlotNo, uint8_t applicationLevelFlags, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getFileSettings(void *tagHandler, uint8_t samSlotNo, uint8_t applicationLevelFlags, uint8_t fileNo, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createStdDataFile(void *tagHandler, uint8_t samSlotNo, uint8_t applicationLevelFlags, uint8_t fileNo, uint16_t isoFileId, uint8_t fileCommSettings, uint8_t fileReadWriteAccessRights, uint8_t fileChangeAccessRights, uint8_t fileReadAccessRights, uint8_t fileWriteAccessRights, size_t fileSize)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createBackupDataFile(void *tagHandler, uint8_t samSlotNo, uint8_t applicationLevelFlags, uint8_t fileNo, uint16_t isoFileId, uint8_t fileCommSettings, uint8_t fileReadWriteAccessRights, uint8_t fileChangeAccessRights, uint8_t fileReadAccessRights, uint8_t fileWriteAccessRights, size_t fileSize)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createValueFile(void *tagHandler, uint8_t samSlotNo, uint8_t applicationLevelFlags, uint8_t fileNo, uint8_t fileCommSettings, uint8_t fileReadWriteAccessRights, uint8_t fileChangeAccessRights, uint8_t fileReadAccessRights, uint8_t fileWriteAccessRights, int32_t lowerLimit, int32_t upperLimit, int32_t value, uint8_t limitedCreditEnabled)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createLinearRecordFile(void *tagHandler, uint8_t samSlotNo, uint8_t applicationLevelFlags, uint8_t fileNo, uint16_t isoFileId, uint8_t fileCommSettings, uint8_t fileReadWriteAccessRights, uint8_t fileChangeAccessRights, uint8_t fileReadAccessRights, uint8_t fileWriteAccessRights, size_t recordSize, size_t maxNoOfRecords)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createCyclicRecordFile(void *tagHandler, uint8_t samSlotNo, uint8_t applicationLevelFlags, uint8_t fileNo, uint16_t isoFileId, uint8_t fileCommSettings, uint8_t fileReadWriteAccessRights, uint8_t fileChangeAccessRights, uint8_t fileReadAccessRights, uint8_t fileWriteAccessRights, size_t recordSize, size_t maxNoOfRecords)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_deleteFile(void *tagHandler, uint8_t samSlotNo, uint8_t applicationLevelFlags, uint8_t fileNo)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getIsoFileIds(void *tagHandler, uint8_t samSlotNo, uint8_t applicationLevelFlags, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_readStandardData(void *tagHandler, uint8_t samSlotNo, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings, size_t fileOffset, size_t fileLen, void *fileData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_writeStandardData(void *tagHandler, uint8_t samSlotNo, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings, size_t fileOffset, void *fileData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getValue(void *tagHandler, uint8_t samSlotNo, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings, uint32_t *value)
{ *value = 0; return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_credit(void *tagHandler, uint8_t samSlotNo, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings, uint32_t creditValue)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_debit(void *tagHandler, uint8_t samSlotNo, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings, uint32_t debitValue)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_limitedCredit(void *tagHandler, uint8_t samSlotNo, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings, uint32_t creditValue)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_writeRecord(void *tagHandler, uint8_t samSlotNo, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings, size_t fileOffset, void *recordData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_readRecords(void *tagHandler, uint8_t samSlotNo, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings, size_t recordOffset, size_t noOfRecords, size_t recordSize, void *recordData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_clearRecordFile(void *tagHandler, uint8_t samSlotNo, uint8_t dataManipulationFlags, uint8_t fileNo, uint8_t fileCommSettings)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_commitTransaction(void *tagHandler, uint8_t samSlotNo, uint8_t ucDataManipulationFlags)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_abortTransaction(void *tagHandler, uint8_t samSlotNo, uint8_t ucDataManipulationFlags)
{ return 0; }
