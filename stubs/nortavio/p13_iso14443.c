/* p13_iso14443.c: stands in for the reader SDK's ISO 14443-2/-3 tag handlers (ThIso14443, ThIso14443_3 and the
 * ASK CTx, Infineon my-d and my-d move, Mifare Classic and Ultralight classes) on the tag's memory and state:
 * manufacturer, protocol info, halt (the tag answers nothing more and leaves the inventory until selected again),
 * Mifare Classic sectors opened by their trailer's key A or B, value blocks, Ultralight and my-d authentication,
 * my-d move blocks, password and counter. Blocks that need authentication are guarded for ThBase's reads and
 * writes too (TagAuthentError), from the tag's first command of these handlers (or of p14, p15) on. A refused
 * command answers IsoError with the NAK 0x04 in lastIsoError.
 * Field-file attributes of these tags (tag lines):
 *   mfr=<code>: IC manufacturer (default: the first UID byte of a 7 or 10 byte UID); fsci=8: protocol info;
 *   product= fab= app= embedder=: the ASK CTx codes;
 *   Mifare Classic and Plus (blocksize=16 blocks=64|128|256): keya= keyb= (6 bytes hex, default FFFFFFFFFFFF) fill
 *     each sector trailer left empty by mem=; every sector is closed until authenticated;
 *   Ultralight: key= (16 bytes hex, default zeros); auth0=<block>: blocks from there need authentication
 *     (default 4 when auth0= or pw.login= is given); my-d move: pw.login= its password, counter= its counter.
 * The reader's keys are its field-file attributes key.<n>=<hex> (Mifare Classic: the key at keyAddress,
 * default FFFFFFFFFFFF; others: the key at readerKeyIndex or keyAddressSam, default 16 zero bytes). */
#include "p13_tags.h"
#undef OP
#define OP(h, ...) TOP(h, true, st(t); __VA_ARGS__) /* the tag's guards start with its first command here */

typedef struct p13 { bool pwSet; int sector; long counter; } p13;
static struct p13 *st(sim_tag *t);

bool mf_is(const sim_tag *t)
{
  uint32_t th = t->tt->th;
  return th == 0x2B || th == 0x2D || th == 0x2E || th == 0x34 || th == 0x35 || th == 0x36;
}

int mf_sector(size_t b) { return b < 128 ? (int)(b / 4) : (int)(32 + (b - 128) / 16); }
size_t mf_trailer(int s) { return s < 32 ? (size_t)s * 4 + 3 : 128 + (size_t)(s - 32) * 16 + 15; }

static void guard(sim_tag *t, size_t from)
{
  for (size_t b = from; b < t->blocks; b++) t->prot[b] = GUARD;
}

static p13 *st(sim_tag *t)
{
  p13 *s = t->ext[SIM_P13];
  if (s) return s;
  s = sim_ext(&t->ext[SIM_P13], sizeof *s);
  s->sector = -1;
  s->counter = sim_attr_int(t->rec, "counter", 0);
  s->pwSet = sim_attr(t->rec, "pw.login") != NULL;
  if (mf_is(t)) {
    uint8_t tr[16] = { 0 }, zero[16] = { 0 };
    memset(tr, 0xFF, 6);
    memset(tr + 10, 0xFF, 6);
    memcpy(tr + 6, "\xFF\x07\x80\x69", 4);
    sim_attr_hex(t->rec, "keya", tr, 6);
    sim_attr_hex(t->rec, "keyb", tr + 10, 6);
    for (int i = 0; t->bsize == 16 && mf_trailer(i) < t->blocks; i++)
      if (!memcmp(t->mem + mf_trailer(i) * 16, zero, 16)) memcpy(t->mem + mf_trailer(i) * 16, tr, 16);
    guard(t, 0);
  } else if (sim_attr(t->rec, "auth0") || s->pwSet)
    guard(t, (size_t)sim_attr_int(t->rec, "auth0", 4));
  return s;
}

int mf_auth(sim_tag *t, int s)
{
  st(t)->sector = s;
  for (size_t b = 0; b < t->blocks; b++) t->prot[b] = mf_sector(b) == s ? 0 : GUARD;
  return 0;
}

int mf_sector_of(sim_tag *t) { return st(t)->sector; }

bool mf_value(const uint8_t *b, int32_t *v)
{
  for (int i = 0; i < 4; i++)
    if (b[i] != b[i + 8] || b[i] != (uint8_t)~b[i + 4]) return false;
  if (b[12] != b[14] || b[13] != b[15] || b[12] != (uint8_t)~b[13]) return false;
  *v = (int32_t)(b[0] | b[1] << 8 | b[2] << 16 | (uint32_t)b[3] << 24);
  return true;
}

void mf_set_value(uint8_t *b, int32_t v, uint8_t adr)
{
  for (int i = 0; i < 4; i++) b[i] = b[i + 8] = (uint8_t)((uint32_t)v >> (8 * i)), b[i + 4] = (uint8_t)~b[i];
  b[12] = b[14] = adr;
  b[13] = b[15] = (uint8_t)~adr;
}

/* ---- ThIso14443, ThIso14443_3 ---- */
int32_t nortavio_TagHandler_ThIso14443_manufacturerName(void *tagHandler, char *output, size_t n)
{
  OP(tagHandler, int mfr = (int)sim_attr_int(t->rec, "mfr", t->uidLen == 7 || t->uidLen == 10 ? t->uid[0] : -1);
     const char *name = mfr >= 0 ? sim_mfr_name(mfr) : NULL; rc = sim_str(output, n, name ? name : "");)
}

int32_t nortavio_TagHandler_ThIso14443_3_getProtocolInfo(void *tagHandler, uint8_t *maxFrameSize, uint8_t *protocolType)
{
  *maxFrameSize = *protocolType = 0;
  OP(tagHandler, *maxFrameSize = (uint8_t)sim_attr_int(t->rec, "fsci", 8);
     *protocolType = t->tt->th >= 0x32 && t->tt->th <= 0x36;)
}

int32_t nortavio_TagHandler_ThIso14443_3_halt(void *tagHandler)
{
  OP(tagHandler, if (mf_is(t)) mf_auth(t, -1); t->pw[PW_LOGIN].presented = false; t->state = TAG_QUIET;)
}

/* ---- ASK CTx ---- */
static int ask(void *h, const char *key, uint8_t *out)
{
  *out = 0;
  OP(h, *out = (uint8_t)sim_attr_int(t->rec, key, 0);)
}
int32_t nortavio_TagHandler_ThIso14443_3_ASK_CTx_productCode(void *h, uint8_t *o) { return ask(h, "product", o); }
int32_t nortavio_TagHandler_ThIso14443_3_ASK_CTx_fabCode(void *h, uint8_t *o) { return ask(h, "fab", o); }
int32_t nortavio_TagHandler_ThIso14443_3_ASK_CTx_appCode(void *h, uint8_t *o) { return ask(h, "app", o); }
int32_t nortavio_TagHandler_ThIso14443_3_ASK_CTx_embedderCode(void *h, uint8_t *o) { return ask(h, "embedder", o); }

/* ---- Infineon my-d: the key in a tag block against the reader's key; the counter block counts each try ---- */
int32_t nortavio_TagHandler_ThIso14443_3_Infineon_Myd_authentication(void *tagHandler, size_t keyTagAddress,
                                                                     size_t authentCounterAddress,
                                                                     int32_t isEntireCardAuthentication,
                                                                     size_t keyAddressSam)
{
  OP(tagHandler, uint8_t k[24]; size_t kn = rkey(m, "key", (unsigned)keyAddressSam, k, 16, 0), i = 0;
     if (keyTagAddress >= t->blocks || authentCounterAddress >= t->blocks) {
       addr = t->blocks;
       rc = (iso = ISO_NO_BLOCK, ST_ISO_ERROR);
       break;
     }
     uint8_t *cnt = t->mem + authentCounterAddress * t->bsize;
     while (i < t->bsize && cnt[i] == 0xFF) i++;
     if (i == t->bsize) { rc = NAK; break; }
     memset(cnt, 0, i);
     cnt[i]++;
     t->pw[PW_LOGIN].presented = key_eq(t->mem + keyTagAddress * t->bsize, t->bsize, k, kn);
     rc = t->pw[PW_LOGIN].presented ? 0 : ST_TAG_AUTHENT;)
}

/* ---- Infineon my-d move ---- */
static int myd_read(void *h, size_t address, size_t n, void *data)
{
  OP(h, uint8_t *d = n <= t->blocks ? calloc(n, t->bsize) : NULL;
     rc = d ? sim_tag_read(t, address, n, d, NULL, &iso, &addr) : (iso = ISO_NO_BLOCK, ST_ISO_ERROR);
     if (!rc) sim_buf_set(data, d, n * t->bsize);
     free(d);)
}

/* writes n blocks from data holding want bytes (the compatibility write sends 16 and writes the first block) */
static int myd_write(void *h, size_t address, size_t n, size_t want, void *data)
{
  size_t len;
  const uint8_t *d = sim_buf_data(data, &len);
  OP(h, if (len != (want ? want : n * t->bsize) || len < n * t->bsize) rc = ERR_COMMAND_PARAMETER;
     else rc = sim_tag_write(t, address, n, d, false, &iso, &addr);)
}

int32_t nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_read4Blocks(void *h, size_t a, void *d) { return myd_read(h, a, 4, d); }
int32_t nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_read2Blocks(void *h, size_t a, void *d) { return myd_read(h, a, 2, d); }
int32_t nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_write1Block(void *h, size_t a, void *d) { return myd_write(h, a, 1, 0, d); }
int32_t nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_write2Blocks(void *h, size_t a, void *d) { return myd_write(h, a, 2, 0, d); }
int32_t nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_compatibilityWriteCmd(void *h, size_t a, void *d)
{
  return myd_write(h, a, 1, 16, d);
}

/* a password once set guards the blocks from auth0 on; setting another needs access with the current one */
int32_t nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_setPassword(void *tagHandler, void *password)
{
  size_t n;
  const uint8_t *d = sim_buf_data(password, &n);
  OP(tagHandler, p13 *s = st(t); sim_pw *pw = &t->pw[PW_LOGIN];
     if (n != 4) rc = ERR_COMMAND_PARAMETER;
     else if (s->pwSet && !pw->presented) rc = ST_TAG_AUTHENT;
     else {
       memcpy(pw->v, d, pw->len = 4);
       pw->presented = true;
       if (!s->pwSet) guard(t, (size_t)sim_attr_int(t->rec, "auth0", 4));
       s->pwSet = true;
     })
}

int32_t nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_access(void *tagHandler, void *password)
{
  size_t n;
  const uint8_t *d = sim_buf_data(password, &n);
  OP(tagHandler, sim_pw *pw = &t->pw[PW_LOGIN];
     pw->presented = n == pw->len && !memcmp(d, pw->v, n); rc = pw->presented ? 0 : ST_TAG_AUTHENT;)
}

int32_t nortavio_TagHandler_ThIso14443_3_Infineon_MydMove_decrement(void *tagHandler, size_t *counterValue)
{
  *counterValue = 0;
  OP(tagHandler, p13 *s = st(t); if (s->counter <= 0) rc = NAK; else *counterValue = (size_t)--s->counter;)
}

/* ---- NXP Mifare Classic: keyType 0 key A, 1 key B; commands 0xC0 decrement, 0xC1 increment, 0xC2 restore ---- */
static int classic_auth(sim_tag *t, size_t block, uint8_t keyType, const uint8_t *key, size_t n, int *iso, size_t *addr)
{
  if (n != 6 || keyType > 1) return ERR_COMMAND_PARAMETER;
  int s = mf_sector(block);
  if (block >= t->blocks || mf_trailer(s) >= t->blocks || t->bsize != 16)
    return *addr = block, *iso = ISO_NO_BLOCK, ST_ISO_ERROR;
  mf_auth(t, memcmp(t->mem + mf_trailer(s) * 16 + (keyType ? 10 : 0), key, 6) ? -1 : s);
  return st(t)->sector == s ? 0 : ST_TAG_AUTHENT;
}

int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifareClassic_authenticate(void *tagHandler, size_t firstDataBlock,
                                                                       uint8_t keyType, size_t keyAddress)
{
  OP(tagHandler, uint8_t k[24]; size_t n = rkey(m, "key", (unsigned)keyAddress, k, 6, 0xFF);
     rc = classic_auth(t, firstDataBlock, keyType, k, n, &iso, &addr);)
}

int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifareClassic_authenticateWithKey(void *tagHandler, size_t firstDataBlock,
                                                                              uint8_t keyType, const uint8_t *key,
                                                                              size_t keyLength)
{
  OP(tagHandler, rc = key ? classic_auth(t, firstDataBlock, keyType, key, keyLength, &iso, &addr) : ERR_WRP_POINTER;)
}

int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifareClassic_valueCommand(void *tagHandler, uint8_t command,
                                                                       size_t sourceAddress, uint32_t value,
                                                                       size_t destinationAddress)
{
  OP(tagHandler, uint8_t b[16]; int32_t v;
     if (command < 0xC0 || command > 0xC2 || t->bsize != 16) { rc = ERR_COMMAND_PARAMETER; break; }
     if ((rc = sim_tag_read(t, sourceAddress, 1, b, NULL, &iso, &addr))) break;
     int64_t n = mf_value(b, &v) ? v + (command == 0xC1 ? (int64_t)value : command == 0xC0 ? -(int64_t)value : 0) : -1;
     if (n < 0 || n > INT32_MAX) { rc = NAK; addr = sourceAddress; break; }
     mf_set_value(b, (int32_t)n, b[12]);
     rc = sim_tag_write(t, destinationAddress, 1, b, false, &iso, &addr);)
}

/* ---- NXP Mifare Ultralight ---- */
int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifareUltralight_authenticate(void *tagHandler, uint8_t readerKeyIndex)
{
  OP(tagHandler, uint8_t k[24], tk[24] = { 0 }; size_t n = rkey(m, "key", readerKeyIndex, k, 16, 0);
     size_t tn = sim_attr_hex(t->rec, "key", tk, sizeof tk);
     t->pw[PW_LOGIN].presented = key_eq(tk, tn, k, n); rc = t->pw[PW_LOGIN].presented ? 0 : ST_TAG_AUTHENT;)
}

/* GET_VERSION: header, vendor (first UID byte), type, subtype, version, storage size code, protocol */
int32_t nortavio_TagHandler_ThIso14443_3_NXP_MifareUltralight_getVersion(void *tagHandler, void *responseData)
{
  OP(tagHandler, size_t size = t->blocks > 4 ? (t->blocks - 4) * t->bsize : 0; int lg = 0;
     while ((size >> (lg + 1)) != 0) lg++;
     uint8_t v[8] = { 0, t->uidLen ? t->uid[0] : 0, 3, 1, 1, 0, (uint8_t)(lg << 1 | ((size & (size - 1)) != 0)), 3 };
     sim_buf_set(responseData, v, sizeof v);)
}
