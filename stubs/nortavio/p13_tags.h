/* p13_tags.h: shared by the stand-in's ISO 14443, Mifare, DESFire, Innovatron and EPC tag handlers (p13..p18):
 * running a handler's command on its tag, the reader's keys, the Mifare sector state (p13) that Mifare Plus (p15)
 * shares, the ISO 7816-4 APDU answer (p14) that Innovatron (p17) shares, and the DESFire model (p16_model.c). */
#ifndef P13_TAGS_H
#define P13_TAGS_H
#include "sim.h"

#define OP(h, ...) TOP(h, true, __VA_ARGS__)
#define NAK (iso = 0x04, ST_ISO_ERROR) /* a refused ISO 14443-3 command: lastIsoError 0x04 */

size_t p29_key(sim_reader *r, unsigned idx, uint8_t *k);
/* the reader's key <pfx>.<idx>: written by KeyManagement (key only), else from its field-file line (hex); def
   bytes of fill when absent */
static inline size_t rkey(sim_module *m, const char *pfx, unsigned idx, uint8_t *k, size_t def, uint8_t fill)
{
  char name[32];
  sim_reader *r = sim_module_reader(m);
  size_t written = strcmp(pfx, "key") ? 0 : p29_key(r, idx, k);
  if (written) return written;
  snprintf(name, sizeof name, "%s.%u", pfx, idx);
  if (r && sim_attr(r->rec, name)) return sim_attr_hex(r->rec, name, k, 24);
  memset(k, fill, def);
  return def;
}

/* keys equal when they match with zeros appended to the shorter */
static inline bool key_eq(const uint8_t *a, size_t an, const uint8_t *b, size_t bn)
{
  for (size_t i = 0; i < 24 && (i < an || i < bn); i++)
    if ((i < an ? a[i] : 0) != (i < bn ? b[i] : 0)) return false;
  return true;
}

/* a handler's last error: its source (0 none, 1 the tag, 2 the reader) and code */
typedef struct th_err { int src, code; } th_err;

/* ---- p13: guarded blocks and Mifare sectors ---- */
#define GUARD (PROT_R | PROT_W | (PW_LOGIN + 1) << 4) /* blocks that need authentication */
bool mf_is(const sim_tag *t);                          /* a Mifare Classic or Plus tag */
int mf_sector(size_t block);
size_t mf_trailer(int sector);
int mf_auth(sim_tag *t, int sector);                   /* opens only that sector (-1: none); 0 */
int mf_sector_of(sim_tag *t);                          /* the open sector, -1 when none */
bool mf_value(const uint8_t *b, int32_t *v);           /* a value block's value */
void mf_set_value(uint8_t *b, int32_t v, uint8_t adr);

/* ---- p14: ISO 7816-4 APDUs on the tag's memory as one transparent file ---- */
size_t sim_apdu(sim_tag *t, const uint8_t *req, size_t n, uint8_t *rsp);

/* ---- p16_model.c: DESFire applications, keys and files; each returns 0 or the card's status code ---- */
typedef struct df_card df_card;
enum { DF_GET, DF_CREDIT, DF_DEBIT, DF_LCREDIT };
enum { DF_STD, DF_BACKUP, DF_VALUE, DF_LINEAR, DF_CYCLIC }; /* file kinds */
df_card *df_of(sim_tag *t);
int df_end(sim_th *th, sim_module *m, int rc, int code);
int df_select(df_card *c, uint32_t aid);
int df_auth_reader(df_card *c, sim_module *m, const char *pfx, unsigned idx, int keyNo);
int df_soft(df_card *c, sim_module *m, uint32_t aid, uint8_t readerKeyIndex, uint8_t keyNo);
int df_key_settings(df_card *c, int newSettings, void *buf);  /* newSettings < 0: read them */
int df_key_change_buf(df_card *c, int keyNo, uint8_t version, void *oldKey, void *newKey);
int df_key_change_sam(df_card *c, sim_module *m, int keyNo, unsigned curSamKey, unsigned newSamKey, uint8_t version);
int df_key_version(df_card *c, int keyNo, void *buf);
int df_app_create(df_card *c, uint32_t aid, uint8_t ks1, uint8_t ks2, uint16_t iso, const char *name);
int df_app_delete(df_card *c, uint32_t aid);
int df_app_list(df_card *c, void *buf, bool names);
int df_free_memory(df_card *c, void *buf);
int df_format(df_card *c);
int df_version(df_card *c, sim_tag *t, void *buf, bool uidOnly);
int df_configure(df_card *c, void *req);
int df_file_create(df_card *c, int type, uint8_t no, uint16_t iso, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r,
                   uint8_t w, size_t size, size_t max, int32_t lo, int32_t hi, int32_t val, uint8_t lc);
int df_file_delete(df_card *c, uint8_t no);
int df_file_list(df_card *c, void *buf, bool iso);
int df_file_settings(df_card *c, uint8_t no, void *buf);
int df_file_change(df_card *c, uint8_t no, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w);
int df_read(df_card *c, uint8_t no, size_t off, size_t len, void *buf);
int df_write(df_card *c, uint8_t no, size_t off, void *buf);
int df_value(df_card *c, uint8_t no, int op, uint32_t v, uint32_t *out);
int df_record_write(df_card *c, uint8_t no, size_t off, void *buf);
int df_records_read(df_card *c, uint8_t no, size_t off, size_t n, void *buf);
int df_record_clear(df_card *c, uint8_t no);
int df_finish(df_card *c, bool commit);
int df_empty(void *buf); /* answers an empty response; 0 */

/* runs a DESFire command on the handler's card: the body is an expression giving the card's status code */
#define DF(h, ...) \
  sim_module *m; \
  sim_tag *t; \
  SIM_LOCK(); \
  sim_th *th = h; \
  int rc = sim_th_begin(th, &m, &t), code = 0; \
  if (!rc && t->state == TAG_QUIET) rc = ST_NO_TAG; \
  if (!rc) { \
    df_card *c = df_of(t); \
    code = (__VA_ARGS__); \
  } \
  rc = df_end(th, m, rc, code); \
  SIM_UNLOCK(); \
  return rc;
#endif
