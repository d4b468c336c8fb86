/* p16b_softcrypto.c: stands in for the reader SDK's DESFire soft crypto interface (softCrypto() of
 * ThIso14443_4_NXP_MifareDesfire) on the card model of p16_model.c. A command that names an application, a reader
 * key index and a card key selects that application when another is selected and authenticates with the reader's
 * key key.<readerKeyIndex>= first; the others work on the current selection. Response buffers of commands that
 * answer nothing are emptied. fileCommSettings is the caller's view of the file and is not checked. */
#include "p13_tags.h"

int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_authenticate(void *h, uint32_t aid, uint8_t rki, uint8_t key)
{ DF(h, df_soft(c, m, aid, rki, key)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_changeKeySettings(void *h, uint32_t aid, uint8_t rki, uint8_t ks)
{ DF(h, df_soft(c, m, aid, rki, 0) ?: df_key_settings(c, ks, NULL)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getKeySettings(void *h, void *rsp)
{ DF(h, df_key_settings(c, -1, rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_changeKey(void *h, uint32_t aid, uint8_t rki, uint8_t key, uint8_t keyNoToBeChanged, uint8_t aesNewKeyVersion, void *oldKey, void *newKey)
{ DF(h, df_soft(c, m, aid, rki, key) ?: df_key_change_buf(c, keyNoToBeChanged, aesNewKeyVersion, oldKey, newKey)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getKeyVersion(void *h, uint8_t key, void *rsp)
{ DF(h, df_key_version(c, key, rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createApplication(void *h, uint32_t aid, uint8_t ks1, uint8_t ks2, uint16_t isoFileId, const char *dfName, void *rsp)
{ DF(h, df_app_create(c, aid, ks1, ks2, isoFileId, dfName) ?: df_empty(rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_deleteApplication(void *h, uint32_t aid, void *rsp)
{ DF(h, df_app_delete(c, aid) ?: df_empty(rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getApplicationIds(void *h, void *rsp)
{ DF(h, df_app_list(c, rsp, false)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_freeMemory(void *h, void *rsp) { DF(h, df_free_memory(c, rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getDfNames(void *h, void *rsp) { DF(h, df_app_list(c, rsp, true)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_selectApplication(void *h, uint32_t aid, void *rsp)
{ DF(h, df_select(c, aid) ?: df_empty(rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_formatPicc(void *h, void *rsp) { DF(h, df_format(c) ?: df_empty(rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getVersion(void *h, void *rsp) { DF(h, df_version(c, t, rsp, false)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getCardUid(void *h, void *rsp) { DF(h, df_version(c, t, rsp, true)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_setConfiguration(void *h, void *req, void *rsp)
{ DF(h, df_configure(c, req) ?: df_empty(rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_changeFileSettings(void *h, uint32_t aid, uint8_t rki, uint8_t key, uint8_t no, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w)
{ DF(h, df_soft(c, m, aid, rki, key) ?: df_file_change(c, no, comm, rw, ch, r, w)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getFileIds(void *h, void *rsp) { DF(h, df_file_list(c, rsp, false)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getFileSettings(void *h, uint8_t no, void *rsp)
{ DF(h, df_file_settings(c, no, rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createStdDataFile(void *h, uint8_t no, int32_t withIso, uint16_t iso, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w, size_t size, void *rsp)
{ DF(h, df_file_create(c, DF_STD, no, withIso ? iso : 0, comm, rw, ch, r, w, size, 0, 0, 0, 0, 0) ?: df_empty(rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createBackupDataFile(void *h, uint8_t no, int32_t withIso, uint16_t iso, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w, size_t size, void *rsp)
{ DF(h, df_file_create(c, DF_BACKUP, no, withIso ? iso : 0, comm, rw, ch, r, w, size, 0, 0, 0, 0, 0) ?: df_empty(rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createValueFile(void *h, uint8_t no, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w, int32_t lo, int32_t hi, int32_t value, uint8_t lc, void *rsp)
{ DF(h, df_file_create(c, DF_VALUE, no, 0, comm, rw, ch, r, w, 0, 0, lo, hi, value, lc) ?: df_empty(rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createLinearRecordFile(void *h, uint8_t no, int32_t withIso, uint16_t iso, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w, size_t size, size_t max, void *rsp)
{ DF(h, df_file_create(c, DF_LINEAR, no, withIso ? iso : 0, comm, rw, ch, r, w, size, max, 0, 0, 0, 0) ?: df_empty(rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_createCyclicRecordFile(void *h, uint8_t no, int32_t withIso, uint16_t iso, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w, size_t size, size_t max, void *rsp)
{ DF(h, df_file_create(c, DF_CYCLIC, no, withIso ? iso : 0, comm, rw, ch, r, w, size, max, 0, 0, 0, 0) ?: df_empty(rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_deleteFile(void *h, uint8_t no, void *rsp)
{ DF(h, df_file_delete(c, no) ?: df_empty(rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getIsoFileIds(void *h, void *rsp) { DF(h, df_file_list(c, rsp, true)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_readStandardData(void *h, uint32_t aid, uint8_t rki, uint8_t key, uint8_t no, uint8_t comm, size_t off, size_t len, void *data)
{ DF(h, df_soft(c, m, aid, rki, key) ?: df_read(c, no, off, len, data)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_writeStandardData(void *h, uint32_t aid, uint8_t rki, uint8_t key, uint8_t no, uint8_t comm, size_t off, void *data)
{ DF(h, df_soft(c, m, aid, rki, key) ?: df_write(c, no, off, data)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_getValue(void *h, uint32_t aid, uint8_t rki, uint8_t key, uint8_t no, uint8_t comm, uint32_t *value)
{ *value = 0; DF(h, df_soft(c, m, aid, rki, key) ?: df_value(c, no, DF_GET, 0, value)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_credit(void *h, uint32_t aid, uint8_t rki, uint8_t key, uint8_t no, uint8_t comm, uint32_t v)
{ DF(h, df_soft(c, m, aid, rki, key) ?: df_value(c, no, DF_CREDIT, v, NULL)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_debit(void *h, uint32_t aid, uint8_t rki, uint8_t key, uint8_t no, uint8_t comm, uint32_t v)
{ DF(h, df_soft(c, m, aid, rki, key) ?: df_value(c, no, DF_DEBIT, v, NULL)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_limitedCredit(void *h, uint32_t aid, uint8_t rki, uint8_t key, uint8_t no, uint8_t comm, uint32_t v)
{ DF(h, df_soft(c, m, aid, rki, key) ?: df_value(c, no, DF_LCREDIT, v, NULL)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_writeRecord(void *h, uint32_t aid, uint8_t rki, uint8_t key, uint8_t no, uint8_t comm, size_t off, void *data)
{ DF(h, df_soft(c, m, aid, rki, key) ?: df_record_write(c, no, off, data)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_readRecords(void *h, uint32_t aid, uint8_t rki, uint8_t key, uint8_t no, uint8_t comm, size_t off, size_t n, size_t recordSize, void *data)
{ DF(h, df_soft(c, m, aid, rki, key) ?: df_records_read(c, no, off, n, data)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_clearRecordFile(void *h, uint32_t aid, uint8_t rki, uint8_t key, uint8_t no, uint8_t comm)
{ DF(h, df_soft(c, m, aid, rki, key) ?: df_record_clear(c, no)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_commitTransaction(void *h, void *rsp) { DF(h, df_finish(c, true) ?: df_empty(rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SoftCrypto_abortTransaction(void *h, void *rsp) { DF(h, df_finish(c, false) ?: df_empty(rsp)) }
