/* p16c_flexsoftcrypto.c: stands in for the reader SDK's flexible DESFire soft crypto interface (flexSoftCrypto() of
 * ThIso14443_4_NXP_MifareDesfire) on the card model of p16_model.c: every command works on the current selection
 * and authentication (authenticate: the reader's key key.<readerKeyIndex>= against the card's key). The PICC,
 * application and data manipulation flags choose how the library talks to the card and change nothing here. */
#include "p13_tags.h"

int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_authenticate(void *h, uint8_t rki, uint8_t key)
{ DF(h, df_auth_reader(c, m, "key", rki, key)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_changeKeySettings(void *h, uint8_t ks)
{ DF(h, df_key_settings(c, ks, NULL)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getKeySettings(void *h, void *rsp)
{ DF(h, df_key_settings(c, -1, rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_changeKey(void *h, uint8_t keyNoToBeChanged, uint8_t aesNewKeyVersion, void *oldKey, void *newKey)
{ DF(h, df_key_change_buf(c, keyNoToBeChanged, aesNewKeyVersion, oldKey, newKey)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getKeyVersion(void *h, uint8_t key, void *rsp)
{ DF(h, df_key_version(c, key, rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createApplication(void *h, uint8_t flags, uint32_t aid, uint8_t ks1, uint8_t ks2, uint16_t isoFileId, const char *dfName)
{ DF(h, df_app_create(c, aid, ks1, ks2, isoFileId, dfName)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_deleteApplication(void *h, uint8_t flags, uint32_t aid)
{ DF(h, df_app_delete(c, aid)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getApplicationIds(void *h, uint8_t flags, void *rsp)
{ DF(h, df_app_list(c, rsp, false)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_freeMemory(void *h, uint8_t flags, void *rsp)
{ DF(h, df_free_memory(c, rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getDfNames(void *h, uint8_t flags, void *rsp)
{ DF(h, df_app_list(c, rsp, true)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_selectApplication(void *h, uint8_t flags, uint32_t aid)
{ DF(h, df_select(c, aid)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_formatPicc(void *h, uint8_t flags) { DF(h, df_format(c)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getVersion(void *h, uint8_t flags, void *rsp)
{ DF(h, df_version(c, t, rsp, false)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getCardUid(void *h, uint8_t flags, void *rsp)
{ DF(h, df_version(c, t, rsp, true)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_setConfiguration(void *h, uint8_t flags, void *req)
{ DF(h, df_configure(c, req)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_changeFileSettings(void *h, uint8_t flags, uint8_t no, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w)
{ DF(h, df_file_change(c, no, comm, rw, ch, r, w)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getFileIds(void *h, uint8_t flags, void *rsp)
{ DF(h, df_file_list(c, rsp, false)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getFileSettings(void *h, uint8_t flags, uint8_t no, void *rsp)
{ DF(h, df_file_settings(c, no, rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createStdDataFile(void *h, uint8_t flags, uint8_t no, uint16_t iso, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w, size_t size)
{ DF(h, df_file_create(c, DF_STD, no, iso, comm, rw, ch, r, w, size, 0, 0, 0, 0, 0)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createBackupDataFile(void *h, uint8_t flags, uint8_t no, uint16_t iso, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w, size_t size)
{ DF(h, df_file_create(c, DF_BACKUP, no, iso, comm, rw, ch, r, w, size, 0, 0, 0, 0, 0)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createValueFile(void *h, uint8_t flags, uint8_t no, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w, int32_t lo, int32_t hi, int32_t value, uint8_t lc)
{ DF(h, df_file_create(c, DF_VALUE, no, 0, comm, rw, ch, r, w, 0, 0, lo, hi, value, lc)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createLinearRecordFile(void *h, uint8_t flags, uint8_t no, uint16_t iso, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w, size_t size, size_t max)
{ DF(h, df_file_create(c, DF_LINEAR, no, iso, comm, rw, ch, r, w, size, max, 0, 0, 0, 0)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_createCyclicRecordFile(void *h, uint8_t flags, uint8_t no, uint16_t iso, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w, size_t size, size_t max)
{ DF(h, df_file_create(c, DF_CYCLIC, no, iso, comm, rw, ch, r, w, size, max, 0, 0, 0, 0)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_deleteFile(void *h, uint8_t flags, uint8_t no)
{ DF(h, df_file_delete(c, no)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getIsoFileIds(void *h, uint8_t flags, void *rsp)
{ DF(h, df_file_list(c, rsp, true)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_readStandardData(void *h, uint8_t flags, uint8_t no, uint8_t comm, size_t off, size_t len, void *data)
{ DF(h, df_read(c, no, off, len, data)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_writeStandardData(void *h, uint8_t flags, uint8_t no, uint8_t comm, size_t off, void *data)
{ DF(h, df_write(c, no, off, data)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_getValue(void *h, uint8_t flags, uint8_t no, uint8_t comm, uint32_t *value)
{ *value = 0; DF(h, df_value(c, no, DF_GET, 0, value)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_credit(void *h, uint8_t flags, uint8_t no, uint8_t comm, uint32_t v)
{ DF(h, df_value(c, no, DF_CREDIT, v, NULL)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_debit(void *h, uint8_t flags, uint8_t no, uint8_t comm, uint32_t v)
{ DF(h, df_value(c, no, DF_DEBIT, v, NULL)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_limitedCredit(void *h, uint8_t flags, uint8_t no, uint8_t comm, uint32_t v)
{ DF(h, df_value(c, no, DF_LCREDIT, v, NULL)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_writeRecord(void *h, uint8_t flags, uint8_t no, uint8_t comm, size_t off, void *data)
{ DF(h, df_record_write(c, no, off, data)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_readRecords(void *h, uint8_t flags, uint8_t no, uint8_t comm, size_t off, size_t n, size_t recordSize, void *data)
{ DF(h, df_records_read(c, no, off, n, data)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_clearRecordFile(void *h, uint8_t flags, uint8_t no, uint8_t comm)
{ DF(h, df_record_clear(c, no)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_commitTransaction(void *h, uint8_t flags) { DF(h, df_finish(c, true)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_FlexSoftCrypto_abortTransaction(void *h, uint8_t flags) { DF(h, df_finish(c, false)) }
