/* p15_mifareplus.c: stands in for the reader SDK's Mifare Plus tag handlers (ThIso14443_3_NXP_MifarePlus SL1/SL2 and
 * ThIso14443_4_NXP_MifarePlus SL1/SL2/SL3) on the tag's memory of 16-byte blocks and its AES keys: the key blocks
 * 0x4000 + 2 * sector (+1 for key B) open a sector, the card keys 0x9000..0x9004 (0x9004: the SL1 card
 * authentication key) open none; a following authentication needs a first one; reads and writes (plain, MACed or
 * encrypted alike: no cryptography is simulated) reach only the open sector, and writing a key block (in the open
 * sector, or a card key after the card master key 0x9000) changes that key; values go through the transfer
 * register (increment, decrement, restore, transfer; a result below zero is refused). lastErrorSource: 0 none,
 * 1 the tag refused, 2 the reader. SL1/SL2 on ISO 14443-3 keep the Mifare Classic sector keys of p13.
 * Field-file attributes (tag lines): aes.<key block, hex>=<16 bytes hex> (default 16 bytes FF), e.g. aes.4000=...
 * The reader's AES keys are its attributes key.<readerKeyIndex>= (default 16 bytes FF). */
#include "p13_tags.h"

#define NKEYS 96
typedef struct p15 { size_t n; uint16_t no[NKEYS]; uint8_t k[NKEYS][16]; bool session, reg; uint16_t card; int32_t regv; uint8_t adr; } p15;

#define PL(h, ...) \
  sim_module *m; \
  sim_tag *t; \
  int iso = 0; \
  size_t addr = 0; \
  SIM_LOCK(); \
  sim_th *th = h; \
  int rc = sim_th_begin(th, &m, &t); \
  if (!rc && t->state == TAG_QUIET) rc = ST_NO_TAG; \
  int pre = rc; \
  if (!rc) do { \
    p15 *p = sim_ext(&t->ext[SIM_P15], sizeof *p); \
    mf_sector_of(t); /* the sectors start closed */ \
    __VA_ARGS__ \
  } while (0); \
  if (th) { \
    th_err *e = sim_ext(&th->ext[SIM_P15], sizeof *e); \
    e->src = !rc ? 0 : pre || rc < 0 ? 2 : 1; \
    e->code = rc == ST_ISO_ERROR ? iso : rc; \
    rc = sim_th_end(th, m, rc, iso, addr); \
  } \
  SIM_UNLOCK(); \
  return rc;
#define PLUSERR(c) (iso = (c), ST_ISO_ERROR)

/* the tag's AES key of a key block; NULL when there is none */
static uint8_t *aes(sim_tag *t, p15 *p, size_t no)
{
  char name[16];
  if (!((no >= 0x4000 && no < 0x4000 + 2 * (size_t)(mf_sector(t->blocks - 1) + 1)) || (no >= 0x9000 && no <= 0x9004)))
    return NULL;
  for (size_t i = 0; i < p->n; i++)
    if (p->no[i] == no) return p->k[i];
  snprintf(name, sizeof name, "aes.%04X", (unsigned)no);
  p->no[p->n] = (uint16_t)no;
  memset(p->k[p->n], 0xFF, 16);
  sim_attr_hex(t->rec, name, p->k[p->n], 16);
  return p->k[p->n++];
}

static int plus_auth(sim_module *m, sim_tag *t, p15 *p, size_t no, uint8_t readerKeyIndex, int *iso)
{
  uint8_t k[24], *tk = aes(t, p, no);
  size_t n = rkey(m, "key", readerKeyIndex, k, 16, 0xFF);
  if (!tk) return *iso = 0x09, ST_ISO_ERROR;
  p->session = key_eq(tk, 16, k, n);
  p->card = p->session && no >= 0x9000 ? (uint16_t)no : 0;
  mf_auth(t, p->session && no < 0x9000 ? (int)(no - 0x4000) / 2 : -1);
  return p->session ? 0 : ST_TAG_AUTHENT;
}

static int plus_read(void *h, size_t first, size_t count, void *data)
{
  PL(h, uint8_t *d = count && count <= t->blocks ? calloc(count, t->bsize) : NULL;
     rc = t->bsize != 16 || first >= 0x4000 ? PLUSERR(0x09) : d ? sim_tag_read(t, first, count, d, NULL, &iso, &addr)
                                                                : ERR_COMMAND_PARAMETER;
     if (!rc) sim_buf_set(data, d, count * 16);
     free(d);)
}

static int plus_write(void *h, size_t first, size_t count, void *data)
{
  size_t n;
  const uint8_t *d = sim_buf_data(data, &n);
  PL(h, uint8_t *k = first >= 0x4000 ? aes(t, p, first) : NULL;
     if (!count || n != count * 16 || t->bsize != 16) rc = ERR_COMMAND_PARAMETER;
     else if (first < 0x4000) rc = sim_tag_write(t, first, count, d, false, &iso, &addr);
     else if (!k || count != 1) rc = PLUSERR(0x09);
     else if (first < 0x9000 ? mf_sector_of(t) != (int)(first - 0x4000) / 2 : p->card != 0x9000) rc = ST_TAG_AUTHENT;
     else memcpy(k, d, 16);)
}

/* loads the register from src (op: +1 increment, -1 decrement, 0 restore), then transfers it to dst when asked */
static int plus_value(void *h, size_t src, int op, uint32_t v, bool load, size_t dst, bool transfer)
{
  PL(h, uint8_t b[16]; int32_t cur;
     if (load) {
       if ((rc = t->bsize != 16 ? ERR_COMMAND_PARAMETER : sim_tag_read(t, src, 1, b, NULL, &iso, &addr))) break;
       int64_t r = mf_value(b, &cur) ? cur + op * (int64_t)v : -1;
       if (r < 0 || r > INT32_MAX) { rc = PLUSERR(0x0F); addr = src; break; }
       p->reg = true;
       p->regv = (int32_t)r;
       p->adr = b[12];
     }
     if (transfer && !p->reg) rc = PLUSERR(0x0B);
     else if (transfer) {
       mf_set_value(b, p->regv, p->adr);
       rc = t->bsize != 16 ? ERR_COMMAND_PARAMETER : sim_tag_write(t, dst, 1, b, false, &iso, &addr);
     })
}

static int last_source(void *h)
{
  SIM_LOCK();
  sim_th *th = h;
  int v = th && th->ext[SIM_P15] ? ((th_err *)th->ext[SIM_P15])->src : 0;
  SIM_UNLOCK();
  return v;
}

/* ---- ISO 14443-3: SL1 and SL2 ---- */
int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifarePlus_lastErrorSource(void *h) { return last_source(h); }

int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifarePlusSL1_aesAuthenticate(void *h, uint8_t readerKeyIndex)
{
  PL(h, uint8_t k[24]; size_t n = rkey(m, "key", readerKeyIndex, k, 16, 0xFF);
     rc = key_eq(aes(t, p, 0x9004), 16, k, n) ? 0 : ST_TAG_AUTHENT;)
}

/* the sector's AES key (keyType 0 A, 1 B) with readerKeyIndex, then its Crypto1 key with the reader's key keyNo */
int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifarePlusSL2_aesAndCrypto1Authenticate(void *h, size_t dbAddr,
                                                                                    uint8_t keyType, uint8_t keyNo,
                                                                                    uint8_t readerKeyIndex)
{
  PL(h, uint8_t k[24]; int s = mf_sector(dbAddr); size_t n = rkey(m, "key", keyNo, k, 6, 0xFF);
     if (keyType > 1 || dbAddr >= t->blocks || t->bsize != 16) { rc = ERR_COMMAND_PARAMETER; break; }
     if ((rc = plus_auth(m, t, p, 0x4000 + 2 * (size_t)s + keyType, readerKeyIndex, &iso))) break;
     if (n != 6 || memcmp(t->mem + mf_trailer(s) * 16 + (keyType ? 10 : 0), k, 6)) rc = ST_TAG_AUTHENT, mf_auth(t, -1);)
}

int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifarePlusSL2_multiBlockRead(void *h, size_t f, size_t n, void *d) { return plus_read(h, f, n, d); }
int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifarePlusSL2_multiBlockWrite(void *h, size_t f, size_t n, void *d) { return plus_write(h, f, n, d); }

/* ---- ISO 14443-4 ---- */
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlus_lastErrorSource(void *h) { return last_source(h); }

int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlus_firstAuthent(void *h, size_t aesKeyBlockNumber, void *pcdCap2,
                                                                     uint8_t readerKeyIndex)
{
  size_t n;
  sim_buf_data(pcdCap2, &n);
  PL(h, rc = n > 6 ? ERR_COMMAND_PARAMETER : plus_auth(m, t, p, aesKeyBlockNumber, readerKeyIndex, &iso);)
}

int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlus_followingAuthent(void *h, size_t aesKeyBlockNumber,
                                                                         uint8_t readerKeyIndex)
{
  PL(h, rc = p->session ? plus_auth(m, t, p, aesKeyBlockNumber, readerKeyIndex, &iso) : PLUSERR(0x0B);)
}

int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_resetAuthentication(void *h)
{
  PL(h, p->session = false; p->card = 0; mf_auth(t, -1);)
}

#define READ(name) \
  int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_##name(void *h, size_t f, size_t n, void *d) \
  { return plus_read(h, f, n, d); }
#define WRITE(name) \
  int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_##name(void *h, size_t f, size_t n, void *d) \
  { return plus_write(h, f, n, d); }
READ(readEncrypted) READ(readEncryptedMaced) READ(readPlain) READ(readPlainMaced) READ(readEncryptedUnmaced)
READ(readEncryptedUnmacedRespondMaced) READ(readPlainUnmaced) READ(readPlainUnmacedRespondMaced)
WRITE(writeEncrypted) WRITE(writeEncryptedMaced) WRITE(writePlain) WRITE(writePlainMaced)

#define VALUE(name, op, transfer) \
  int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_##name(void *h, size_t src, uint32_t v) \
  { return plus_value(h, src, op, v, true, 0, false); } \
  int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_##transfer(void *h, size_t src, size_t dst, uint32_t v) \
  { return plus_value(h, src, op, v, true, dst, true); }
VALUE(incrementEncrypted, 1, incrementTransferEncrypted)
VALUE(incrementEncryptedMaced, 1, incrementTransferEncryptedMaced)
VALUE(decrementEncrypted, -1, decrementTransferEncrypted)
VALUE(decrementEncryptedMaced, -1, decrementTransferEncryptedMaced)

int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_transfer(void *h, size_t dst) { return plus_value(h, 0, 0, 0, false, dst, true); }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_transferMaced(void *h, size_t dst) { return plus_value(h, 0, 0, 0, false, dst, true); }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_restore(void *h, size_t src) { return plus_value(h, src, 0, 0, true, 0, false); }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifarePlusSL3_restoreMaced(void *h, size_t src) { return plus_value(h, src, 0, 0, true, 0, false); }
