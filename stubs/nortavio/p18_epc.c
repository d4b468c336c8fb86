/* p18_epc.c: stands in for the reader SDK's EPC Class 1 Gen 2 tag handler (ThEpcClass1Gen2, and ThIso18000_3M3 which
 * inherits it) on the tag's four banks kept per tag, addressed in 16-bit words: reserved (kill and access password),
 * EPC (StoredCRC computed, PC, the EPC, XPC W1 at word 0x21 when the PC's XI bit 0x0200 is set), TID and user.
 * Writing the EPC (or its bank) sets the PC's length bits and the CRC and changes the tag's IDD (and the handler's).
 * A password buffer (NULL or empty: none; 4 bytes: the access password, or for kill the kill password; 8 bytes:
 * kill then access password) opens the secured state; a wrong one is refused with TagAuthentError. Lock states:
 * a locked bank (or password) needs the access password to be written (the passwords: read too); permanently
 * locked ones, permalocked user words and a zero kill password refuse with IsoError (lastIsoError: the Gen2 error
 * code: 0x03 memory overrun, 0x04 memory locked, 0x05 crypto suite, 0x00 other). Lock, block permalock and
 * untraceable need the secured state; untraceable with hide hides the TID (but its first two words) and the user
 * bank. Kill removes the tag from the field; a recommissioning kill keeps it (LSB: permalocks dropped, 2SB: no user
 * bank, 3SB: banks unlocked). Model number, mask designer and XPC are known after a TID read, as the wrapper says;
 * an inventory item carries them with the PC.
 * authenticate answers the message XORed with the tag's key; challenge checks the crypto suite; readBuffer reads
 * bits of the EPC bank; select checks its parameters (the inventory does not filter by it).
 * Field-file attributes (tag lines): uid= the EPC (with iddtype=2 the IDD is EPC then TID, split at tidindex=);
 * pc= (the length bits follow the EPC), xpc= XPC W1; tid= the TID; user= the user bank's first bytes and
 * userwords= its size (default 32); pw.kill= pw.access= (default zero); csi= the crypto suites (hex bytes);
 * authkey= the key of authenticate (default the TID). */
#include "p13_tags.h"

typedef struct epc {
  uint8_t res[8], bank[68], tid[64], user[512], perma[32], lock[5]; /* lock: kill, access, EPC, TID, user */
  size_t tidLen, userLen;                                           /* lock bits: 1 locked, 2 permanently */
  bool hidden;
} epc;

static uint16_t word(const uint8_t *d) { return (uint16_t)(d[0] << 8 | d[1]); }
static size_t epc_words(const epc *e) { return word(e->bank + 2) >> 11; }

/* CRC and IDD after the EPC bank changed: the IDD is the EPC (and the TID for iddtype=2) */
static void sync(sim_tag *t, sim_th *th, epc *e)
{
  uint16_t c = 0xFFFF;
  size_t n = 2 * epc_words(e);
  for (size_t i = 2; i < 4 + n; i++) {
    c ^= (uint16_t)(e->bank[i] << 8);
    for (int b = 0; b < 8; b++) c = (uint16_t)(c & 0x8000 ? c << 1 ^ 0x1021 : c << 1);
  }
  e->bank[0] = (uint8_t)(~c >> 8);
  e->bank[1] = (uint8_t)~c;
  memcpy(t->uid, e->bank + 4, n);
  size_t tn = sim_attr_int(t->rec, "iddtype", 0) == 2 ? e->tidLen < sizeof t->uid - n ? e->tidLen : sizeof t->uid - n : 0;
  memcpy(t->uid + n, e->tid, tn);
  n += tn;
  t->uidLen = n;
  if (th) memcpy(th->uid, t->uid, th->uidLen = n);
}

static epc *ep(sim_tag *t, sim_th *th)
{
  epc *e = t->ext[SIM_P18];
  if (e) return e;
  e = sim_ext(&t->ext[SIM_P18], sizeof *e);
  size_t n = t->uidLen, split = sim_attr_int(t->rec, "iddtype", 0) == 2 ? (size_t)sim_attr_int(t->rec, "tidindex", 0) : n;
  if (split > n) split = n;
  if (split > 62) split = 62;
  memcpy(e->bank + 4, t->uid, split & ~(size_t)1);
  e->tidLen = sim_attr(t->rec, "tid") ? sim_attr_hex(t->rec, "tid", e->tid, sizeof e->tid) : n - split < 64 ? n - split : 64;
  if (!sim_attr(t->rec, "tid")) memcpy(e->tid, t->uid + split, e->tidLen);
  uint16_t pc = (uint16_t)((sim_attr_int(t->rec, "pc", 0) & 0x07FF) | (split / 2) << 11);
  if (sim_attr(t->rec, "xpc")) pc |= 0x0200;
  e->bank[2] = (uint8_t)(pc >> 8), e->bank[3] = (uint8_t)pc;
  uint16_t xpc = (uint16_t)sim_attr_int(t->rec, "xpc", 0);
  e->bank[0x42] = (uint8_t)(xpc >> 8), e->bank[0x43] = (uint8_t)xpc;
  e->userLen = 2 * (size_t)sim_attr_int(t->rec, "userwords", 32);
  if (e->userLen > sizeof e->user) e->userLen = sizeof e->user;
  sim_attr_hex(t->rec, "user", e->user, e->userLen);
  memcpy(e->res, t->pw[PW_KILL].v, 4);
  sim_attr_hex(t->rec, "pw.access", e->res + 4, 4);
  e->lock[3] = 3; /* the TID is permalocked as it leaves the factory */
  sync(t, th, e);
  return e;
}

/* the secured state from a password buffer: 0, or the code a wrong password gets */
static int secure(const epc *e, void *password, bool *sec)
{
  size_t n;
  const uint8_t *d = sim_buf_data(password, &n);
  *sec = !word(e->res + 4) && !word(e->res + 6);
  if (n != 0 && n != 4 && n != 8) return ERR_COMMAND_PARAMETER;
  if (n && memcmp(d + n - 4, e->res + 4, 4)) return ST_TAG_AUTHENT;
  if (n) *sec = true;
  return 0;
}

/* a bank's bytes, readable length and writable length */
static uint8_t *bank(epc *e, int b, size_t *len, size_t *wlen)
{
  size_t words = word(e->bank + 2) & 0x0200 ? 0x22 : 2 + epc_words(e);
  switch (b) {
  case 0: return *len = *wlen = 8, e->res;
  case 1: return *len = 2 * words, *wlen = 0x42, e->bank;
  case 2: return *len = *wlen = e->hidden && e->tidLen > 4 ? 4 : e->tidLen, e->tid;
  case 3: return *len = *wlen = e->hidden ? 0 : e->userLen, e->user;
  }
  return NULL;
}

/* may the words first..first+n of a bank be read (or written) */
static int allowed(epc *e, int b, size_t first, size_t n, bool write, bool sec, int *iso, size_t *addr)
{
  for (size_t w = first; w < first + n; w++) {
    int lk = e->lock[b ? b + 1 : w / 2];
    if ((lk == 3 && (write || !b)) || (write && b == 3 && (e->perma[w / 8] >> (7 - w % 8) & 1)))
      return *addr = w, *iso = 0x04, ST_ISO_ERROR;
    if ((lk & 1) && !sec && (write || !b)) return *addr = w, ST_TAG_AUTHENT;
  }
  return 0;
}

static int read_words(void *h, int b, size_t first, size_t n, void *data, void *password, bool all)
{
  TOP(h, false, epc *e = ep(t, th); bool sec; size_t len, wlen; uint8_t *d = bank(e, b, &len, &wlen);
      if (!d) { rc = ERR_COMMAND_PARAMETER; break; }
      if (all) first = 0, n = len / 2;
      if ((rc = secure(e, password, &sec))) break;
      if (first > len / 2 || n > len / 2 - first || (!n && !all)) { addr = first; rc = (iso = 0x03, ST_ISO_ERROR); break; }
      if ((rc = allowed(e, b, first, n, false, sec, &iso, &addr))) break;
      sim_buf_set(data, d + 2 * first, 2 * n);
      if (b == 2) *(bool *)sim_ext(&th->ext[SIM_P18], sizeof(bool)) = true;)
}

static int write_words(sim_tag *t, sim_th *th, epc *e, int b, size_t first, const uint8_t *src, size_t bytes,
                       void *password, int *iso, size_t *addr)
{
  bool sec;
  size_t len, wlen;
  uint8_t *d = bank(e, b, &len, &wlen);
  int rc = d && bytes && !(bytes & 1) ? secure(e, password, &sec) : ERR_COMMAND_PARAMETER;
  if (!rc && (first > wlen / 2 || bytes / 2 > wlen / 2 - first)) return *addr = first, *iso = 0x03, ST_ISO_ERROR;
  if (rc || (rc = allowed(e, b, first, bytes / 2, true, sec, iso, addr))) return rc;
  memcpy(d + 2 * first, src, bytes);
  if (b == 1) sync(t, th, e);
  return 0;
}

int32_t nortavio_TagHandler_ThEpcClass1Gen2_protocolControl(void *tagHandler, uint16_t *output)
{
  *output = 0;
  TOP(tagHandler, false, *output = word(ep(t, th)->bank + 2);)
}

/* what a TID read of this handler made known; -1 when not yet */
static int xpc(void *h, int what, uint16_t *out)
{
  int v = -1;
  SIM_LOCK();
  sim_module *m;
  sim_tag *t;
  sim_th *th = h;
  if (!sim_th_begin(th, &m, &t) && th->ext[SIM_P18] && *(bool *)th->ext[SIM_P18]) {
    epc *e = ep(t, th);
    bool e2 = e->tidLen >= 4 && e->tid[0] == 0xE2;
    v = what == 0 ? (word(e->bank + 2) & 0x0200) != 0 : what == 1 ? word(e->bank + 0x42)
      : !e2 ? -1 : what == 2 ? (e->tid[1] & 0x1F) << 4 | e->tid[2] >> 4 : (e->tid[2] & 0x0F) << 8 | e->tid[3];
  }
  SIM_UNLOCK();
  if (out) *out = (uint16_t)(v < 0 ? 0 : v);
  return v;
}

int32_t nortavio_EpcC1G2_MaskDesignerId_toString(int32_t mdId, char *output, size_t n);

/* what an inventory item (field.c) reports: the IDD as the EPC bank makes it, PC, XPC W1, and for a TID of class
   E2 mask designer and model number */
void p18_item(sim_tag *t, NORTAVIO_TagItem *it)
{
  epc *e = ep(t, NULL);
  memcpy(it->m_idd, t->uid, it->m_iddSize = t->uidLen);
  it->m_epcC1G2_Pc = word(e->bank + 2);
  it->m_epcC1G2_XpcW1 = it->m_epcC1G2_Pc & 0x0200 ? word(e->bank + 0x42) : 0;
  if (e->tidLen < 4 || e->tid[0] != 0xE2) return;
  it->epcC1G2_MaskDesignerID = (e->tid[1] & 0x1F) << 4 | e->tid[2] >> 4;
  it->epcC1G2_TagModelNumber = (e->tid[2] & 0x0F) << 8 | e->tid[3];
  nortavio_EpcC1G2_MaskDesignerId_toString(it->epcC1G2_MaskDesignerID, it->epcC1G2_MaskDesignerName,
                                           sizeof it->epcC1G2_MaskDesignerName);
}

int32_t nortavio_TagHandler_ThEpcClass1Gen2_isExtendedProtocolControlW1(void *tagHandler, int32_t *output)
{
  *output = xpc(tagHandler, 0, NULL) == 1;
  return tagHandler ? 0 : ERR_WRP_POINTER;
}

int32_t nortavio_TagHandler_ThEpcClass1Gen2_extendedProtocolControlW1(void *tagHandler, uint16_t *output)
{
  xpc(tagHandler, 1, output);
  return tagHandler ? 0 : ERR_WRP_POINTER;
}

int32_t nortavio_TagHandler_ThEpcClass1Gen2_maskDesignerID(void *tagHandler) { return xpc(tagHandler, 2, NULL); }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_tagModelNumber(void *tagHandler) { return xpc(tagHandler, 3, NULL); }

int32_t nortavio_TagHandler_ThEpcClass1Gen2_maskDesignerName(void *tagHandler, char *output, size_t n)
{
  int id = xpc(tagHandler, 2, NULL);
  return id < 0 ? sim_str(output, n, "") : nortavio_EpcC1G2_MaskDesignerId_toString(id, output, n);
}

int32_t nortavio_TagHandler_ThEpcClass1Gen2_isEpcAndTid(void *tagHandler, int32_t *output)
{
  *output = 0;
  TOP(tagHandler, false, *output = ep(t, th)->tidLen > 0;)
}

static int hex(void *h, bool tid, char *output, size_t cap)
{
  char s[2 * 64 + 1] = "";
  sim_str(output, cap, "");
  TOP(h, false, epc *e = ep(t, th);
      if (tid) sim_tohex(e->tid, e->tidLen, s); else sim_tohex(e->bank + 4, 2 * epc_words(e), s);
      rc = sim_str(output, cap, s);)
}
int32_t nortavio_TagHandler_ThEpcClass1Gen2_epcToHexString(void *h, char *o, size_t n) { return hex(h, false, o, n); }
int32_t nortavio_TagHandler_ThEpcClass1Gen2_tidToHexString(void *h, char *o, size_t n) { return hex(h, true, o, n); }

int32_t nortavio_TagHandler_ThEpcClass1Gen2_readCompleteBank(void *tagHandler, int32_t bank, void *data, void *password)
{
  return read_words(tagHandler, bank, 0, 0, data, password, true);
}

int32_t nortavio_TagHandler_ThEpcClass1Gen2_readMultipleBlocks(void *tagHandler, int32_t bank, size_t first, size_t n,
                                                              void *data, void *password)
{
  return read_words(tagHandler, bank, first, n, data, password, false);
}

int32_t nortavio_TagHandler_ThEpcClass1Gen2_writeMultipleBlocks(void *tagHandler, int32_t bank, size_t first, size_t n,
                                                               void *data, void *password)
{
  size_t len;
  const uint8_t *d = sim_buf_data(data, &len);
  TOP(tagHandler, false, epc *e = ep(t, th);
      rc = len != 2 * n ? ERR_COMMAND_PARAMETER : write_words(t, th, e, bank, first, d, len, password, &iso, &addr);)
}

/* the PC with the new length, then the EPC */
int32_t nortavio_TagHandler_ThEpcClass1Gen2_writeEPC(void *tagHandler, void *newEpc, void *password)
{
  size_t n;
  const uint8_t *d = sim_buf_data(newEpc, &n);
  TOP(tagHandler, false, epc *e = ep(t, th); uint8_t w[64];
      uint16_t pc = (uint16_t)((word(e->bank + 2) & 0x07FF) | (n / 2) << 11);
      if (!n || n > 62 || (n & 1)) { rc = ERR_COMMAND_PARAMETER; break; }
      w[0] = (uint8_t)(pc >> 8), w[1] = (uint8_t)pc;
      memcpy(w + 2, d, n);
      rc = write_words(t, th, e, 1, 1, w, n + 2, password, &iso, &addr);)
}

int32_t nortavio_TagHandler_ThEpcClass1Gen2_select(void *tagHandler, uint8_t target, uint8_t action, int32_t bank,
                                                  size_t maskBitPointer, size_t maskBitLen, void *mask)
{
  size_t n;
  sim_buf_data(mask, &n);
  TOP(tagHandler, false, if (target > 4 || action > 7 || bank < 0 || bank > 3 || maskBitLen > 8 * n) rc = ERR_COMMAND_PARAMETER;)
}

int32_t nortavio_TagHandler_ThEpcClass1Gen2_kill(void *tagHandler, int32_t recomLsb, int32_t recom2sb, int32_t recom3sb,
                                                void *password)
{
  size_t n;
  const uint8_t *d = sim_buf_data(password, &n);
  TOP(tagHandler, false, epc *e = ep(t, th); uint8_t zero[4] = { 0 };
      if (n != 0 && n != 4 && n != 8) rc = ERR_COMMAND_PARAMETER;
      else if (!memcmp(e->res, zero, 4)) rc = (iso = 0x00, ST_ISO_ERROR);
      else if (memcmp(n ? d : zero, e->res, 4)) rc = ST_TAG_AUTHENT;
      else if (!recomLsb && !recom2sb && !recom3sb) t->killed = true;
      else {
        if (recomLsb) memset(e->perma, 0, sizeof e->perma);
        if (recom2sb) e->userLen = 0;
        if (recom3sb) e->lock[2] = e->lock[3] = e->lock[4] = 0;
      })
}

/* LockParam: 0 unchanged, 32 unlock, 34 lock, 49 and 51 permanently; a permanent state does not change */
int32_t nortavio_TagHandler_ThEpcClass1Gen2_lock(void *tagHandler, int32_t lockKill, int32_t lockAccess, int32_t lockEpc,
                                                int32_t lockTid, int32_t lockUser, void *password)
{
  int32_t v[5] = { lockKill, lockAccess, lockEpc, lockTid, lockUser };
  TOP(tagHandler, false, epc *e = ep(t, th); bool sec;
      if ((rc = secure(e, password, &sec))) break;
      for (int i = 0; i < 5 && !rc; i++)
        if (v[i] && v[i] != 32 && v[i] != 34 && v[i] != 49 && v[i] != 51) rc = ERR_COMMAND_PARAMETER;
        else if (v[i] && (e->lock[i] & 2) && (e->lock[i] & 1) != ((v[i] & 2) != 0)) rc = (iso = 0x04, ST_ISO_ERROR);
      if (!rc && !sec) rc = ST_TAG_AUTHENT;
      for (int i = 0; i < 5 && !rc; i++)
        if (v[i]) e->lock[i] = (uint8_t)((v[i] & 2) >> 1 | (e->lock[i] & 2) | ((v[i] & 0x11) == 0x11) << 1);)
}

/* user bank words in groups of 16 from blockPointer: one mask bit (MSB first) each */
static int permalock(void *h, int32_t b, size_t ptr, size_t range, void *mask, void *password, bool set)
{
  size_t n;
  const uint8_t *d = sim_buf_data(mask, &n);
  TOP(h, false, epc *e = ep(t, th); bool sec; uint8_t out[64] = { 0 };
      if ((set && n != 2 * range) || range > 32) { rc = ERR_COMMAND_PARAMETER; break; }
      if ((rc = secure(e, password, &sec)) || (!sec && (rc = ST_TAG_AUTHENT))) break;
      if (b != 3) { rc = (iso = 0x00, ST_ISO_ERROR); break; }
      for (size_t i = 0; i < 16 * range && !rc; i++) {
        size_t w = 16 * ptr + i;
        bool bit = set && (d[i / 8] >> (7 - i % 8) & 1);
        if (w >= e->userLen / 2 && bit) rc = (addr = w, iso = 0x03, ST_ISO_ERROR);
        else if (bit) e->perma[w / 8] |= (uint8_t)(0x80 >> w % 8);
        else if (w < e->userLen / 2 && (e->perma[w / 8] >> (7 - w % 8) & 1)) out[i / 8] |= (uint8_t)(0x80 >> i % 8);
      }
      if (!rc && !set) sim_buf_set(mask, out, 2 * range);)
}

int32_t nortavio_TagHandler_ThEpcClass1Gen2_blockPermalock(void *h, int32_t bank, size_t ptr, size_t range, void *mask,
                                                          void *password)
{
  return permalock(h, bank, ptr, range, mask, password, true);
}

int32_t nortavio_TagHandler_ThEpcClass1Gen2_readPermalockStatus(void *h, int32_t bank, size_t ptr, size_t range,
                                                               void *mask, void *password)
{
  return permalock(h, bank, ptr, range, mask, password, false);
}

int32_t nortavio_TagHandler_ThEpcClass1Gen2_untraceable(void *tagHandler, uint8_t uFlag, uint16_t hide, uint8_t range,
                                                       void *password)
{
  TOP(tagHandler, false, epc *e = ep(t, th); bool sec;
      if (!(rc = secure(e, password, &sec)) && !sec) rc = ST_TAG_AUTHENT;
      if (!rc) e->hidden = hide != 0;)
}

static bool suite(const sim_tag *t, uint8_t csi)
{
  uint8_t l[32];
  size_t n = sim_attr_hex(t->rec, "csi", l, sizeof l);
  return memchr(l, csi, n) != NULL;
}

int32_t nortavio_TagHandler_ThEpcClass1Gen2_authenticate(void *tagHandler, uint8_t authMode, uint8_t csi,
                                                        uint8_t cryptoTime, void *message, void *response,
                                                        void *password)
{
  size_t n;
  const uint8_t *d = sim_buf_data(message, &n);
  TOP(tagHandler, false, epc *e = ep(t, th); bool sec; uint8_t k[32], r[256]; size_t kn;
      if ((rc = secure(e, password, &sec))) break;
      if (!n || n > sizeof r) { rc = ERR_COMMAND_PARAMETER; break; }
      if (!suite(t, csi)) { rc = (iso = 0x05, ST_ISO_ERROR); break; }
      kn = sim_attr(t->rec, "authkey") ? sim_attr_hex(t->rec, "authkey", k, sizeof k) : e->tidLen < 32 ? e->tidLen : 32;
      if (!sim_attr(t->rec, "authkey")) memcpy(k, e->tid, kn);
      for (size_t i = 0; i < n; i++) r[i] = (uint8_t)(d[i] ^ (kn ? k[i % kn] : 0));
      sim_buf_set(response, r, n);)
}

int32_t nortavio_TagHandler_ThEpcClass1Gen2_challenge(void *tagHandler, uint8_t authMode, uint8_t csi, uint8_t cryptoTime,
                                                     void *message)
{
  TOP(tagHandler, false, if (!suite(t, csi)) rc = (iso = 0x05, ST_ISO_ERROR);)
}

/* numOfBits bits of the EPC bank from bit startAddr, packed from the first byte's MSB */
int32_t nortavio_TagHandler_ThEpcClass1Gen2_readBuffer(void *tagHandler, size_t startAddr, size_t numOfBits, void *data,
                                                      void *password)
{
  TOP(tagHandler, false, epc *e = ep(t, th); bool sec; size_t len, wlen; uint8_t *b = bank(e, 1, &len, &wlen), out[68] = { 0 };
      if ((rc = secure(e, password, &sec))) break;
      if (!numOfBits || startAddr > 8 * len || numOfBits > 8 * len - startAddr) { rc = (iso = 0x03, ST_ISO_ERROR); break; }
      for (size_t i = 0; i < numOfBits; i++)
        if (b[(startAddr + i) / 8] >> (7 - (startAddr + i) % 8) & 1) out[i / 8] |= (uint8_t)(0x80 >> i % 8);
      sim_buf_set(data, out, (numOfBits + 7) / 8);)
}
