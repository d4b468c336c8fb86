/* p16d_samcrypto.c: stands in for the reader SDK's DESFire SAM crypto interface (samCrypto() of
 * ThIso14443_4_NXP_MifareDesfire) on the card model of p16_model.c: like flexSoftCrypto(), with the keys held by
 * the reader's SAM (its field-file attributes samkey.<samKeyNo>=, default 16 zero bytes): authenticate compares the
 * SAM key samKeyNo with the card's key desFireKeyNo; changeKey sets the card key samCfg & 0x0F to the SAM key
 * samKeyNoNewKey, its old value being the SAM key samKeyNoCurrentKey. The SAM slot, modes, versions, flags and
 * diversification input change nothing here; the SAM timeout is kept per handler. */
#include "p13_tags.h"

void nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_setTimeout(void *h, int32_t timeoutMilliseconds)
{
  SIM_LOCK();
  if (h) *(int32_t *)sim_ext(&((sim_th *)h)->ext[SIM_P16D], sizeof(int32_t)) = timeoutMilliseconds;
  SIM_UNLOCK();
}
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_timeout(void *h)
{
  SIM_LOCK();
  int32_t v = h && ((sim_th *)h)->ext[SIM_P16D] ? *(int32_t *)((sim_th *)h)->ext[SIM_P16D] : 0;
  SIM_UNLOCK();
  return v;
}
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_authenticate(void *h, uint8_t slot, uint8_t desFireAuthMode, uint8_t key, uint8_t samAuthMode, uint8_t samKeyNo, uint8_t samKeyVersion, void *divInput)
{ DF(h, df_auth_reader(c, m, "samkey", samKeyNo, key)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_changeKeySettings(void *h, uint8_t slot, uint8_t ks)
{ DF(h, df_key_settings(c, ks, NULL)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getKeySettings(void *h, uint8_t slot, void *rsp)
{ DF(h, df_key_settings(c, -1, rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_changeKey(void *h, uint8_t slot, uint8_t samKeyCompilationMethod, uint8_t samCfg, uint8_t samKeyNoCurrentKey, uint8_t samKeyVersionCurrentKey, uint8_t samKeyNoNewKey, uint8_t samKeyVersionNewKey, void *samDiversificationInput)
{ DF(h, df_key_change_sam(c, m, samCfg & 0x0F, samKeyNoCurrentKey, samKeyNoNewKey, samKeyVersionNewKey)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getKeyVersion(void *h, uint8_t slot, uint8_t key, void *rsp)
{ DF(h, df_key_version(c, key, rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createApplication(void *h, uint8_t slot, uint8_t flags, uint32_t aid, uint8_t ks1, uint8_t ks2, uint16_t isoFileId, const char *dfName)
{ DF(h, df_app_create(c, aid, ks1, ks2, isoFileId, dfName)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_deleteApplication(void *h, uint8_t slot, uint8_t flags, uint32_t aid)
{ DF(h, df_app_delete(c, aid)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getApplicationIds(void *h, uint8_t slot, uint8_t flags, void *rsp)
{ DF(h, df_app_list(c, rsp, false)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_freeMemory(void *h, uint8_t slot, uint8_t flags, void *rsp)
{ DF(h, df_free_memory(c, rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getDfNames(void *h, uint8_t slot, uint8_t flags, void *rsp)
{ DF(h, df_app_list(c, rsp, true)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_selectApplication(void *h, uint8_t slot, uint8_t flags, uint32_t aid)
{ DF(h, df_select(c, aid)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_formatPicc(void *h, uint8_t slot, uint8_t flags) { DF(h, df_format(c)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getVersion(void *h, uint8_t slot, uint8_t flags, void *rsp)
{ DF(h, df_version(c, t, rsp, false)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getCardUid(void *h, uint8_t slot, uint8_t flags, void *rsp)
{ DF(h, df_version(c, t, rsp, true)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_setConfiguration(void *h, uint8_t slot, uint8_t flags, void *req)
{ DF(h, df_configure(c, req)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_changeFileSettings(void *h, uint8_t slot, uint8_t flags, uint8_t no, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w)
{ DF(h, df_file_change(c, no, comm, rw, ch, r, w)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getFileIds(void *h, uint8_t slot, uint8_t flags, void *rsp)
{ DF(h, df_file_list(c, rsp, false)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getFileSettings(void *h, uint8_t slot, uint8_t flags, uint8_t no, void *rsp)
{ DF(h, df_file_settings(c, no, rsp)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createStdDataFile(void *h, uint8_t slot, uint8_t flags, uint8_t no, uint16_t iso, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w, size_t size)
{ DF(h, df_file_create(c, DF_STD, no, iso, comm, rw, ch, r, w, size, 0, 0, 0, 0, 0)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createBackupDataFile(void *h, uint8_t slot, uint8_t flags, uint8_t no, uint16_t iso, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w, size_t size)
{ DF(h, df_file_create(c, DF_BACKUP, no, iso, comm, rw, ch, r, w, size, 0, 0, 0, 0, 0)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createValueFile(void *h, uint8_t slot, uint8_t flags, uint8_t no, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w, int32_t lo, int32_t hi, int32_t value, uint8_t lc)
{ DF(h, df_file_create(c, DF_VALUE, no, 0, comm, rw, ch, r, w, 0, 0, lo, hi, value, lc)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createLinearRecordFile(void *h, uint8_t slot, uint8_t flags, uint8_t no, uint16_t iso, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w, size_t size, size_t max)
{ DF(h, df_file_create(c, DF_LINEAR, no, iso, comm, rw, ch, r, w, size, max, 0, 0, 0, 0)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_createCyclicRecordFile(void *h, uint8_t slot, uint8_t flags, uint8_t no, uint16_t iso, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w, size_t size, size_t max)
{ DF(h, df_file_create(c, DF_CYCLIC, no, iso, comm, rw, ch, r, w, size, max, 0, 0, 0, 0)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_deleteFile(void *h, uint8_t slot, uint8_t flags, uint8_t no)
{ DF(h, df_file_delete(c, no)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getIsoFileIds(void *h, uint8_t slot, uint8_t flags, void *rsp)
{ DF(h, df_file_list(c, rsp, true)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_readStandardData(void *h, uint8_t slot, uint8_t flags, uint8_t no, uint8_t comm, size_t off, size_t len, void *data)
{ DF(h, df_read(c, no, off, len, data)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_writeStandardData(void *h, uint8_t slot, uint8_t flags, uint8_t no, uint8_t comm, size_t off, void *data)
{ DF(h, df_write(c, no, off, data)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_getValue(void *h, uint8_t slot, uint8_t flags, uint8_t no, uint8_t comm, uint32_t *value)
{ *value = 0; DF(h, df_value(c, no, DF_GET, 0, value)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_credit(void *h, uint8_t slot, uint8_t flags, uint8_t no, uint8_t comm, uint32_t v)
{ DF(h, df_value(c, no, DF_CREDIT, v, NULL)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_debit(void *h, uint8_t slot, uint8_t flags, uint8_t no, uint8_t comm, uint32_t v)
{ DF(h, df_value(c, no, DF_DEBIT, v, NULL)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_limitedCredit(void *h, uint8_t slot, uint8_t flags, uint8_t no, uint8_t comm, uint32_t v)
{ DF(h, df_value(c, no, DF_LCREDIT, v, NULL)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_writeRecord(void *h, uint8_t slot, uint8_t flags, uint8_t no, uint8_t comm, size_t off, void *data)
{ DF(h, df_record_write(c, no, off, data)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_readRecords(void *h, uint8_t slot, uint8_t flags, uint8_t no, uint8_t comm, size_t off, size_t n, size_t recordSize, void *data)
{ DF(h, df_records_read(c, no, off, n, data)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_clearRecordFile(void *h, uint8_t slot, uint8_t flags, uint8_t no, uint8_t comm)
{ DF(h, df_record_clear(c, no)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_commitTransaction(void *h, uint8_t slot, uint8_t flags) { DF(h, df_finish(c, true)) }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_SamCrypto_abortTransaction(void *h, uint8_t slot, uint8_t flags) { DF(h, df_finish(c, false)) }
