/* p12_iso15693.c: stands in for the reader SDK's ISO 15693 tag handlers (ThIso15693 and its NXP ICODE, STM with
 * ST25DV, TI, Infineon, Fujitsu and EM subclasses): system information from the tag's description, blocks with
 * their security status, AFI and DSFID, stay quiet and reset to ready, and the vendor commands on the tag's state:
 * passwords (set or presented, written, locked; a wrong one is refused with TagAuthentError), page, sector and
 * pointer protection, EAS, kill and privacy, vendor registers, the ST25DV mailbox and the SLIX2 counter.
 * authenticate answers msg with AES under the tag's key (see crypto below); challenge keeps that answer in the
 * tag's buffer, which readBuffer gives (IsoError 0x0F while it is empty). A crypto suite not in the tag's csi=
 * answers IsoError 0x03, a key it lacks 0x0F. transparentCommand runs an ISO 15693 request on the tag's model:
 * inventory (01), read and write single block (20, 21), get system information (2B); other commands the tag
 * answers with "not supported" (01 01).
 * Field-file attributes (tag lines): csi= the crypto suites (hex bytes); aes.<key id>=<hex> the tag's AES keys (16,
 * 24 or 32 bytes); for a key id its line lacks, the reader's UCODE DNA key of that index written with
 * KeyManagement stands in. */
#include "sim.h"

#define OP(h, ...) TOP(h, false, __VA_ARGS__) /* a quiet tag still answers addressed commands */
#define ISOERR(c) (iso = (c), ST_ISO_ERROR)
#define NEED(slot) if (!t->pw[slot].presented) { rc = ST_TAG_AUTHENT; break; }

static bool match(const sim_pw *p, void *buf)
{
  size_t n;
  const uint8_t *d = sim_buf_data(buf, &n);
  return n == p->len && !memcmp(d, p->v, n);
}

static int nxp_slot(int id)
{
  switch (id) {
  case 1: return PW_READ;
  case 2: return PW_WRITE;
  case 4: return PW_PRIVACY;
  case 8: return PW_DESTROY;
  case 0x10: return PW_EASAFI;
  }
  return -1;
}

static int stm_slot(int n) { return n >= 0 && n <= 3 ? PW_STM0 + n : -1; }

/* presents a password: the tag takes it or refuses it */
static int present(sim_tag *t, int slot, void *pw)
{
  if (slot < 0) return ERR_COMMAND_PARAMETER;
  t->pw[slot].presented = match(&t->pw[slot], pw);
  if (t->pw[slot].presented && slot == PW_PRIVACY) t->privacy = false;
  return t->pw[slot].presented ? 0 : ST_TAG_AUTHENT;
}

static int write_pw(sim_tag *t, int slot, void *pw, int *iso)
{
  size_t n;
  const uint8_t *d = sim_buf_data(pw, &n);
  if (slot < 0 || !n || n > sizeof t->pw[slot].v) return ERR_COMMAND_PARAMETER;
  if (!t->pw[slot].presented) return ST_TAG_AUTHENT;
  if (t->pw[slot].locked) return *iso = ISO_LOCKED, ST_ISO_ERROR;
  memcpy(t->pw[slot].v, d, t->pw[slot].len = n);
  return 0;
}

static int lock_pw(sim_tag *t, int slot, int *iso)
{
  if (slot < 0) return ERR_COMMAND_PARAMETER;
  if (!t->pw[slot].presented) return ST_TAG_AUTHENT;
  if (t->pw[slot].locked) return *iso = ISO_LOCKED_ALREADY, ST_ISO_ERROR;
  t->pw[slot].locked = true;
  return 0;
}

static int kill_tag(sim_tag *t, int slot, void *pw)
{
  if (slot >= 0 && (pw ? !match(&t->pw[slot], pw) : !t->pw[slot].presented)) return ST_TAG_AUTHENT;
  t->killed = true;
  return 0;
}

/* EAS and AFI commands: locked, or protected by the EAS/AFI password */
static int eas_afi(sim_tag *t, bool locked, bool protectedByPw, int *iso)
{
  if (protectedByPw && !t->pw[PW_EASAFI].presented) return ST_TAG_AUTHENT;
  return locked ? (*iso = ISO_LOCKED, ST_ISO_ERROR) : 0;
}

static int read_sec(void *h, size_t first, size_t n, size_t *blockSize, void *sec, void *data)
{
  *blockSize = 0;
  OP(h, uint8_t *d = n <= t->blocks ? calloc(n + 1, t->bsize + 1) : NULL;
     rc = d ? sim_tag_read(t, first, n, d, d + n * t->bsize, &iso, &addr) : ISOERR(ISO_NO_BLOCK);
     if (!rc) {
       *blockSize = t->bsize;
       sim_buf_set(data, d, n * t->bsize);
       sim_buf_set(sec, d + n * t->bsize, n);
     }
     free(d);)
}

/* sector security status, as ThIso15693_STM_M24LR64R.createSectorSecurityStatus makes it: access in bits 0-1
   (0 write needs the password, 1 read and write need it, 2 read needs it and no write, 3 no write),
   password number in bits 2-3 (0: none) */
static int sector_status(sim_tag *t, size_t block, uint8_t status, int *iso, size_t *addr)
{
  size_t first = block / 32 * 32;
  int mode = status & 3, pw = (status >> 2) & 3;
  uint8_t p = (uint8_t)(pw ? (PW_STM0 + pw + 1) << 4 : 0);
  if (block >= t->blocks) return *addr = block, *iso = ISO_NO_BLOCK, ST_ISO_ERROR;
  if (pw) p |= mode == 0 ? PROT_W : mode == 1 ? PROT_R | PROT_W : mode == 2 ? PROT_R : 0;
  if (mode >= 2) p |= PROT_NOWRITE;
  for (size_t b = first; b < first + 32 && b < t->blocks; b++) t->prot[b] = p;
  return 0;
}

/* SLIX2 and DNA: the protection pointer splits the memory; ext bits 0-1 (read, write) guard the blocks below
   it, bits 4-5 those from it on */
static int protect_pointer(sim_tag *t, uint8_t ppa, uint8_t ext, int *iso)
{
  if (!t->pw[PW_WRITE].presented || ((ext & 0x11) && !t->pw[PW_READ].presented)) return ST_TAG_AUTHENT;
  if (t->ppLocked) return *iso = ISO_LOCKED, ST_ISO_ERROR;
  for (size_t b = 0; b < t->blocks; b++) {
    int bits = b < ppa ? ext & 3 : (ext >> 4) & 3;
    t->prot[b] = (uint8_t)((bits & 1 ? PROT_R : 0) | (bits & 2 ? PROT_W : 0));
  }
  t->protPtr = ppa;
  t->protCond = ext;
  return 0;
}

static int nxp_sysinfo(void *h, NORTAVIO_TagHandler_ThIso15693_NXP_SystemInfo *s)
{
  OP(h, memset(s, 0, sizeof *s); s->m_protectionPointerAddress = t->protPtr;
     s->m_protectionPointerConditions = t->protCond;
     s->m_lockBits = (uint8_t)(t->afiLocked | t->easLocked << 1 | t->dsfidLocked << 2 | t->ppLocked << 3);)
}

static int signature(void *h, void *buf)
{
  OP(h, uint8_t sig[32];
     if (sim_attr_hex(t->rec, "signature", sig, sizeof sig) != sizeof sig)
       for (size_t i = 0; i < sizeof sig; i++) sig[i] = (uint8_t)(t->uid[i % t->uidLen] ^ (i * 0x1D));
     sim_buf_set(buf, sig, sizeof sig);)
}

static int epc(void *h, void *buf)
{
  OP(h, uint8_t e[64]; size_t n = sim_attr_hex(t->rec, "epc", e, sizeof e);
     if (n) sim_buf_set(buf, e, n); else rc = ISOERR(ISO_NOT_SUPPORTED);)
}

static int random16(void *h, size_t *r)
{
  *r = 0;
  OP(h, *r = (size_t)(rand() & 0xFFFF);)
}

/* ---- ThIso15693 ---- */
int32_t nortavio_TagHandler_ThIso15693_manufacturerName(void *tagHandler, char *output, size_t n)
{
  OP(tagHandler, const char *name = t->uidLen == 8 && t->uid[0] == 0xE0 ? sim_mfr_name(t->uid[1]) : NULL;
     rc = sim_str(output, n, name ? name : "");)
}

void nortavio_TagHandler_ThIso15693_setTransparentResponseTimeout(void *tagHandler, size_t usec)
{
  if (tagHandler) ((sim_th *)tagHandler)->timeout = usec;
}

int32_t nortavio_TagHandler_ThIso15693_stayQuiet(void *tagHandler) { OP(tagHandler, t->state = TAG_QUIET;) }
int32_t nortavio_TagHandler_ThIso15693_resetToReady(void *tagHandler) { OP(tagHandler, t->state = TAG_READY;) }

int32_t nortavio_TagHandler_ThIso15693_lockMultipleBlocks(void *tagHandler, size_t first, size_t n)
{
  OP(tagHandler, rc = sim_tag_lock(t, first, n, &iso, &addr);)
}

int32_t nortavio_TagHandler_ThIso15693_readMultipleBlocksWithSecurityStatus(void *tagHandler, size_t first, size_t n,
                                                                            size_t *blockSize, void *sec, void *data)
{
  return read_sec(tagHandler, first, n, blockSize, sec, data);
}

int32_t nortavio_TagHandler_ThIso15693_writeAFI(void *tagHandler, uint8_t afi)
{
  OP(tagHandler, rc = eas_afi(t, t->afiLocked, t->afiPw, &iso); if (!rc) t->afi = afi;)
}

int32_t nortavio_TagHandler_ThIso15693_lockAFI(void *tagHandler)
{
  OP(tagHandler, rc = t->afiLocked ? ISOERR(ISO_LOCKED_ALREADY) : eas_afi(t, false, t->afiPw, &iso);
     if (!rc) t->afiLocked = true;)
}

int32_t nortavio_TagHandler_ThIso15693_writeDsfId(void *tagHandler, uint8_t dsfId)
{
  OP(tagHandler, if (t->dsfidLocked) rc = ISOERR(ISO_LOCKED); else t->dsfid = dsfId;)
}

int32_t nortavio_TagHandler_ThIso15693_lockDsfId(void *tagHandler)
{
  OP(tagHandler, if (t->dsfidLocked) rc = ISOERR(ISO_LOCKED_ALREADY); else t->dsfidLocked = true;)
}

/* the standard answer holds at most 256 blocks of 32 bytes; the extended one adds command list and crypto suites */
int32_t nortavio_TagHandler_ThIso15693_getSystemInformation(void *tagHandler,
                                                            NORTAVIO_TagHandler_ThIso15693_SystemInfo *s,
                                                            int32_t isExtended)
{
  OP(tagHandler, memset(s, 0, sizeof *s); s->m_infoFlags = 0x0B; s->m_dsfId = (uint8_t)t->dsfid;
     memcpy(s->m_idd, t->uid, s->m_iddSize = t->uidLen < 64 ? t->uidLen : 64);
     s->m_afi = (uint8_t)t->afi;
     s->m_icReference = (uint8_t)sim_attr_int(t->rec, "icref", 0);
     if (isExtended || (t->blocks <= 256 && t->bsize <= 32)) {
       s->m_infoFlags |= 0x04;
       s->m_blockSize = t->bsize;
       s->m_blockCount = t->blocks;
     }
     if (isExtended && (s->m_commandListSize = sim_attr_hex(t->rec, "cmds", s->m_commandList, 32))) s->m_infoFlags |= 0x20;
     if (isExtended && (s->m_cryptoSuiteIdsSize = sim_attr_hex(t->rec, "csi", s->m_cryptoSuiteIds, 32)))
       s->m_infoFlags |= 0x40;)
}

int32_t nortavio_TagHandler_ThIso15693_getMultipleBlockSecurityStatus(void *tagHandler, size_t first, size_t n,
                                                                      void *sec)
{
  OP(tagHandler, if (first >= t->blocks || n > t->blocks - first) rc = (addr = first, ISOERR(ISO_NO_BLOCK));
     else sim_buf_set(sec, t->sec + first, n);)
}

/* AES (FIPS 197): one block enciphered under a key of 16, 24 or 32 bytes */
static uint8_t xt(uint8_t x) { return (uint8_t)(x << 1 ^ (x >> 7) * 0x1B); }
static void aes(const uint8_t *key, size_t kn, uint8_t s[16])
{
  static uint8_t sb[256];
  uint8_t w[240], u[16], rcon = 1, p = 1, q = 1;
  size_t nk = kn / 4, nr = nk + 6;
  while (!sb[0]) { /* the S-box: the inverse in GF(2^8), then the affine map */
    p = (uint8_t)(p ^ xt(p));
    for (int i = 1; i < 8; i <<= 1) q ^= (uint8_t)(q << i);
    if (q & 0x80) q ^= 0x09;
    sb[p] = (uint8_t)(q ^ (q << 1 | q >> 7) ^ (q << 2 | q >> 6) ^ (q << 3 | q >> 5) ^ (q << 4 | q >> 4) ^ 0x63);
    if (p == 1) sb[0] = 0x63;
  }
  memcpy(w, key, kn);
  for (size_t i = nk; i < 4 * (nr + 1); i++) {
    uint8_t *c = w + 4 * i, *b = c - 4;
    for (int j = 0; j < 4; j++)
      c[j] = i % nk == 0 ? sb[b[(j + 1) % 4]] ^ (j ? 0 : rcon) : nk > 6 && i % nk == 4 ? sb[b[j]] : b[j];
    if (i % nk == 0) rcon = xt(rcon);
    for (int j = 0; j < 4; j++) c[j] ^= c[j - 4 * (int)nk];
  }
  for (size_t r = 0; r <= nr; r++) {
    for (int i = 0; r && i < 16; i++) u[i] = sb[s[(i + 4 * (i % 4)) % 16]]; /* SubBytes, ShiftRows */
    for (int i = 0; r && i < 16; i++) /* MixColumns but in the last round */
      s[i] = r == nr ? u[i] : (uint8_t)(u[i] ^ u[i & ~3] ^ u[(i & ~3) + 1] ^ u[(i & ~3) + 2] ^ u[(i & ~3) + 3] ^
                                        xt(u[i] ^ u[(i & ~3) + (i + 1) % 4]));
    for (int i = 0; i < 16; i++) s[i] ^= w[16 * r + i];
  }
}

typedef struct p12 { uint8_t buf[256]; size_t n; } p12; /* the tag's buffer: the answer of its last challenge */

/* the tag's answer to msg: msg as ISO 29167-10's TAM1 message has it (a byte of flags, the key id, the
   challenge), zero-padded to whole blocks and enciphered with AES (ECB) under the tag's key of that id */
static int crypto(sim_module *m, sim_tag *t, uint8_t csi, void *msg, uint8_t *out, size_t *n, int *iso)
{
  size_t p29_dna_key(sim_reader *r, unsigned idx, uint8_t *k);
  uint8_t l[32], k[32] = { 0 };
  char name[16];
  size_t mn, kn;
  const uint8_t *d = sim_buf_data(msg, &mn);
  if (mn < 2 || mn > 240) return ERR_COMMAND_PARAMETER;
  if (!memchr(l, csi, sim_attr_hex(t->rec, "csi", l, sizeof l))) return *iso = ISO_OPTION, ST_ISO_ERROR;
  snprintf(name, sizeof name, "aes.%u", d[1]);
  kn = sim_attr(t->rec, name) ? sim_attr_hex(t->rec, name, k, sizeof k) : p29_dna_key(sim_module_reader(m), d[1], k);
  if (!kn) return *iso = ISO_UNKNOWN, ST_ISO_ERROR;
  *n = (mn + 15) / 16 * 16;
  memset(out, 0, *n);
  memcpy(out, d, mn);
  for (size_t i = 0; i < *n; i += 16) aes(k, kn <= 16 ? 16 : kn <= 24 ? 24 : 32, out + i);
  return 0;
}

int32_t nortavio_TagHandler_ThIso15693_authenticate(void *tagHandler, uint8_t authMode, uint8_t csi, uint8_t cryptoTime,
                                                    size_t rspLen, void *msg, void *rsp)
{
  OP(tagHandler, uint8_t r[256]; size_t n; rc = crypto(m, t, csi, msg, r, &n, &iso); if (!rc) sim_buf_set(rsp, r, n);)
}

int32_t nortavio_TagHandler_ThIso15693_challenge(void *tagHandler, uint8_t authMode, uint8_t csi, uint8_t cryptoTime,
                                                 size_t rspLen, void *msg)
{
  OP(tagHandler, p12 *b = sim_ext(&t->ext[SIM_P12], sizeof *b); rc = crypto(m, t, csi, msg, b->buf, &b->n, &iso);
     if (rc) b->n = 0;)
}

int32_t nortavio_TagHandler_ThIso15693_readBuffer(void *tagHandler, void *data)
{
  OP(tagHandler, p12 *b = t->ext[SIM_P12]; if (b && b->n) sim_buf_set(data, b->buf, b->n); else rc = ISOERR(ISO_UNKNOWN);)
}

/* one ISO 15693 request on the tag it addresses (else on t): its answer in rsp, 00 and data or 01 and the error
   code; ST_NO_TAG when no tag answers */
static int request(sim_module *m, sim_tag *t, const uint8_t *q, size_t n, void *rsp)
{
  uint8_t uid[8] = { 0 }, sec, *r;
  bool inv = n && (q[0] & 0x04), adr = n && !inv && (q[0] & 0x20), afi = inv && (q[0] & 0x10);
  size_t p = adr ? 10 : afi ? 3 : 2, bits = inv && n > p ? q[p] : 0, rn = 1, addr;
  int iso = 0, rc = 0;
  if (n < p || (inv && (n <= p || bits > 64 || n < p + 1 + (bits + 7) / 8))) return ERR_COMMAND_PARAMETER;
  for (size_t i = 0; adr && i < 8; i++) uid[7 - i] = q[2 + i];
  if (adr && (!(t = sim_tag_find(sim_module_reader(m), uid, 8)) || t->privacy)) return ST_NO_TAG;
  if ((!adr && t->state == TAG_QUIET) || (!inv && (q[0] & 0x10) && t->state != TAG_SELECTED) ||
      (afi && q[2] && q[2] != t->afi))
    return ST_NO_TAG;
  for (size_t i = 0; i < 8; i++) uid[i] = i < t->uidLen ? t->uid[t->uidLen - 1 - i] : 0; /* LSB first */
  for (size_t i = 0; i < bits; i++) /* the inventory's mask: the UID's low bits */
    if (((q[p + 1 + i / 8] ^ uid[i / 8]) >> (i % 8)) & 1) return ST_NO_TAG;
  r = calloc(1, 16 + t->bsize);
  switch (inv ? q[1] | 0x100 : q[1]) {
  case 0x101: /* inventory */
    r[1] = (uint8_t)t->dsfid;
    memcpy(r + 2, uid, 8);
    rn = 10;
    break;
  case 0x20: /* read single block, with the option flag its security status first */
    if (n < p + 1) rc = ISOERR(ISO_NOT_RECOGNIZED);
    else if (!(rc = sim_tag_read(t, q[p], 1, r + 1 + !!(q[0] & 0x40), &sec, &iso, &addr))) {
      if (q[0] & 0x40) r[1] = sec;
      rn = 1 + !!(q[0] & 0x40) + t->bsize;
    }
    break;
  case 0x21: /* write single block */
    rc = n != p + 1 + t->bsize ? ISOERR(ISO_NOT_RECOGNIZED) : sim_tag_write(t, q[p], 1, q + p + 1, false, &iso, &addr);
    break;
  case 0x2B: /* get system information: DSFID, AFI, memory size (when it fits), IC reference */
    r[1] = t->blocks <= 256 && t->bsize <= 32 ? 0x0F : 0x0B;
    memcpy(r + 2, uid, 8);
    r[10] = (uint8_t)t->dsfid;
    r[11] = (uint8_t)t->afi;
    rn = 12;
    if (r[1] & 0x04) r[rn++] = (uint8_t)(t->blocks - 1), r[rn++] = (uint8_t)(t->bsize - 1);
    r[rn++] = (uint8_t)sim_attr_int(t->rec, "icref", 0);
    break;
  default:
    rc = ISOERR(ISO_NOT_SUPPORTED);
  }
  if (rc) r[0] = 1, r[1] = (uint8_t)(iso ? iso : ISO_UNKNOWN), rn = 2;
  sim_buf_set(rsp, r, rn);
  free(r);
  return 0;
}

/* reqData: an ISO 15693 request without CRC (flags, command code, the UID LSB first when the address flag 0x20 is
   set, parameters); rspData: the tag's answer without CRC */
int32_t nortavio_TagHandler_ThIso15693_transparentCommand(void *tagHandler, uint8_t mode, size_t rspBitLen,
                                                          size_t cmdRspDelay, size_t eofPulseDelay, size_t multiGrids,
                                                          void *reqData, void *rspData)
{
  size_t n;
  const uint8_t *q = sim_buf_data(reqData, &n);
  sim_buf_set(rspData, NULL, 0);
  OP(tagHandler, rc = request(m, t, q, n, rspData);)
}

/* ---- EM ---- */
int32_t nortavio_TagHandler_ThIso15693_EM_EM4034_toggleEas(void *tagHandler, void *password)
{
  OP(tagHandler, rc = match(&t->pw[PW_LOGIN], password) ? (t->eas = !t->eas, 0) : ST_TAG_AUTHENT;)
}

int32_t nortavio_TagHandler_ThIso15693_EM_EM4034_login(void *tagHandler, void *password)
{
  OP(tagHandler, rc = present(t, PW_LOGIN, password);)
}

/* ---- Fujitsu: the tag answers the EAS command only while its EAS bit is set ---- */
int32_t nortavio_TagHandler_ThIso15693_Fujitsu_MB89R1xx_eas(void *tagHandler) { OP(tagHandler, rc = t->eas ? 0 : ST_NO_TAG;) }
int32_t nortavio_TagHandler_ThIso15693_Fujitsu_MB89R1xx_writeEas(void *tagHandler, int32_t setEasBit)
{
  OP(tagHandler, t->eas = setEasBit != 0;)
}
int32_t nortavio_TagHandler_ThIso15693_Fujitsu_MB89R1xx_refresh(void *tagHandler) { OP(tagHandler, ) }
int32_t nortavio_TagHandler_ThIso15693_Fujitsu_MB89R1xx_kill(void *tagHandler) { OP(tagHandler, rc = kill_tag(t, -1, NULL);) }

/* ---- Infineon ---- */
int32_t nortavio_TagHandler_ThIso15693_Infineon_read(void *tagHandler, size_t first, size_t n, size_t *blockSize,
                                                     void *sec, void *data)
{
  return read_sec(tagHandler, first, n, blockSize, sec, data);
}

int32_t nortavio_TagHandler_ThIso15693_Infineon_write(void *tagHandler, size_t first, size_t n, size_t blockSize,
                                                      void *data)
{
  extern int32_t nortavio_TagHandler_ThBase_writeMultipleBlocks(void *, size_t, size_t, size_t, void *);
  return nortavio_TagHandler_ThBase_writeMultipleBlocks(tagHandler, first, n, blockSize, data);
}

int32_t nortavio_TagHandler_ThIso15693_Infineon_writeByte(void *tagHandler, size_t first, size_t n)
{
  OP(tagHandler, if (first >= t->blocks || n > t->blocks - first) rc = (addr = first, ISOERR(ISO_NO_BLOCK));)
}

int32_t nortavio_TagHandler_ThIso15693_Infineon_Myd_setAdvancedQuietBit(void *tagHandler, int32_t enabled)
{
  OP(tagHandler, )
}

/* ---- NXP ICODE ---- */
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_setEas(void *tagHandler)
{
  OP(tagHandler, rc = eas_afi(t, t->easLocked, t->easPw, &iso); if (!rc) t->eas = true;)
}

int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_resetEas(void *tagHandler)
{
  OP(tagHandler, rc = eas_afi(t, t->easLocked, t->easPw, &iso); if (!rc) t->eas = false;)
}

int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_lockEas(void *tagHandler)
{
  OP(tagHandler, rc = t->easLocked ? ISOERR(ISO_LOCKED_ALREADY) : eas_afi(t, false, t->easPw, &iso);
     if (!rc) t->easLocked = true;)
}

int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_easAlarm(void *tagHandler) { OP(tagHandler, rc = t->eas ? 0 : ST_NO_TAG;) }

static int protect_eas(void *h) { OP(h, NEED(PW_EASAFI) t->easPw = true;) }
static int protect_afi(void *h) { OP(h, NEED(PW_EASAFI) t->afiPw = true;) }
static int write_eas_id(void *h, void *id)
{
  OP(h, size_t n; const uint8_t *d = sim_buf_data(id, &n);
     rc = n != 2 ? ERR_COMMAND_PARAMETER : eas_afi(t, t->easLocked, t->easPw, &iso);
     if (!rc) memcpy(t->easId, d, 2);)
}
static int set_pw(void *h, int id, void *pw)
{
  sim_module *m;
  sim_tag *t;
  SIM_LOCK();
  sim_th *th = h;
  int rc = sim_th_begin(th, &m, &t);
  /* a tag in privacy mode answers only the privacy password */
  if (rc == ST_NO_TAG && th->mode != TH_NONADDRESSED && nxp_slot(id) == PW_PRIVACY)
    rc = (t = sim_tag_find(sim_module_reader(m), th->uid, th->uidLen)) ? 0 : ST_NO_TAG;
  if (!rc) rc = present(t, nxp_slot(id), pw);
  if (th) rc = sim_th_end(th, m, rc, 0, 0);
  SIM_UNLOCK();
  return rc;
}
static int write_nxp_pw(void *h, int id, void *pw) { OP(h, rc = write_pw(t, nxp_slot(id), pw, &iso);) }
static int lock_nxp_pw(void *h, int id) { OP(h, rc = lock_pw(t, nxp_slot(id), &iso);) }
static int destroy(void *h) { OP(h, rc = kill_tag(t, PW_DESTROY, NULL);) }
static int pw_protection(void *h, int32_t enable)
{
  OP(h, NEED(PW_READ) NEED(PW_WRITE) t->pwProtection = enable != 0;)
}
static int lock_pointer(void *h)
{
  OP(h, NEED(PW_WRITE) if (t->ppLocked) rc = ISOERR(ISO_LOCKED_ALREADY); else t->ppLocked = true;)
}

int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_passwordProtectEas(void *h) { return protect_eas(h); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_passwordProtectAfi(void *h) { return protect_afi(h); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_writeEasId(void *h, void *easId) { return write_eas_id(h, easId); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_getRandomNumber(void *h, size_t *r) { return random16(h, r); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_getSystemInformation(
  void *h, NORTAVIO_TagHandler_ThIso15693_NXP_SystemInfo *s)
{
  return nxp_sysinfo(h, s);
}
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_protectPage(void *h, uint8_t ppa, uint8_t ext)
{
  OP(h, rc = protect_pointer(t, ppa, ext, &iso);)
}
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_lockPageProtectionCondition(void *h, size_t page)
{
  return lock_pointer(h);
}
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_readSignature(void *h, void *s) { return signature(h, s); }

/* the DNA's configuration memory: 64 blocks of 4 bytes */
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_readConfig(void *h, size_t blockAddr, size_t numOfBlocks, void *data)
{
  OP(h, if (blockAddr >= 64 || numOfBlocks > 64 - blockAddr) rc = (addr = blockAddr, ISOERR(ISO_NO_BLOCK));
     else sim_buf_set(data, t->cfg + 4 * blockAddr, 4 * numOfBlocks);)
}
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_writeConfig(void *h, size_t blockAddr, void *data)
{
  OP(h, size_t n; const uint8_t *d = sim_buf_data(data, &n);
     if (blockAddr >= 64) rc = (addr = blockAddr, ISOERR(ISO_NO_BLOCK));
     else if (n != 4) rc = ERR_COMMAND_PARAMETER;
     else memcpy(t->cfg + 4 * blockAddr, d, 4);)
}
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeDNA_pickRandomId(void *h) { OP(h, ) }

int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_passwordProtectEas(void *h) { return protect_eas(h); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_passwordProtectAfi(void *h) { return protect_afi(h); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_getRandomNumber(void *h, size_t *r) { return random16(h, r); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_setPassword(void *h, int32_t id, void *pw) { return set_pw(h, id, pw); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_writePassword(void *h, int32_t id, void *pw)
{
  return write_nxp_pw(h, id, pw);
}
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_lockPassword(void *h, int32_t id) { return lock_nxp_pw(h, id); }

int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_readEpc(void *h, void *e) { return epc(h, e); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_getSystemInformation(
  void *h, NORTAVIO_TagHandler_ThIso15693_NXP_SystemInfo *s)
{
  return nxp_sysinfo(h, s);
}
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_protectPage(void *h, uint8_t ppa, uint8_t ext)
{
  OP(h, rc = protect_pointer(t, ppa, ext, &iso);)
}
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_lockPageProtectionCondition(void *h, size_t page)
{
  return lock_pointer(h);
}
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_passwordProtection(void *h, int32_t on) { return pw_protection(h, on); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX2_readSignature(void *h, void *s) { return signature(h, s); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_L_passwordProtectAfi(void *h) { return protect_afi(h); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLIX_S_passwordProtectAfi(void *h) { return protect_afi(h); }

int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_passwordProtectEas(void *h) { return protect_eas(h); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_writeEasId(void *h, void *easId) { return write_eas_id(h, easId); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_getRandomNumber(void *h, size_t *r) { return random16(h, r); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_setPassword(void *h, int32_t id, void *pw) { return set_pw(h, id, pw); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_writePassword(void *h, int32_t id, void *pw)
{
  return write_nxp_pw(h, id, pw);
}
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_lockPassword(void *h, int32_t id) { return lock_nxp_pw(h, id); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_destroy(void *h) { return destroy(h); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_L_enablePrivacy(void *h)
{
  OP(h, NEED(PW_PRIVACY) t->privacy = true; t->pw[PW_PRIVACY].presented = false;)
}

int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_readEpc(void *h, void *e) { return epc(h, e); }

/* SLI-S pages of 4 blocks, protected as ThIso15693_NXP.ProtectionStatus says */
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_protectPage(void *h, size_t page, int32_t status)
{
  OP(h, NEED(PW_WRITE) if (status & 1) NEED(PW_READ)
     uint8_t p = status == 0 ? 0 : status == 1 ? (uint8_t)(PROT_R | PROT_W | (PW_READ + 1) << 4)
               : status == 0x10 ? PROT_W : status == 0x11 ? PROT_R | PROT_W : 0xFF;
     if (p == 0xFF) rc = ERR_COMMAND_PARAMETER;
     else if (page * 4 >= t->blocks) rc = (addr = page * 4, ISOERR(ISO_NO_BLOCK));
     for (size_t b = page * 4; !rc && b < page * 4 + 4 && b < t->blocks; b++)
       if (t->prot[b] & PROT_LOCKED) rc = (addr = b, ISOERR(ISO_LOCKED));
     for (size_t b = page * 4; !rc && b < page * 4 + 4 && b < t->blocks; b++) t->prot[b] = p;)
}

int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_lockPageProtectionCondition(void *h, size_t page)
{
  OP(h, NEED(PW_WRITE) if (page * 4 >= t->blocks) rc = (addr = page * 4, ISOERR(ISO_NO_BLOCK));
     for (size_t b = page * 4; !rc && b < page * 4 + 4 && b < t->blocks; b++) t->prot[b] |= PROT_LOCKED;)
}

int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_getMultipleBlockProtectionStatus(void *h, size_t first, size_t n,
                                                                                      void *sec)
{
  OP(h, if (first >= t->blocks || n > t->blocks - first) rc = (addr = first, ISOERR(ISO_NO_BLOCK));
     uint8_t *s = calloc(n + 1, 1);
     for (size_t i = 0; !rc && i < n; i++) {
       uint8_t p = t->prot[first + i];
       s[i] = (uint8_t)((p >> 4) == PW_READ + 1 ? 0x01 : (p & PROT_R ? 0x01 : 0) | (p & PROT_W ? 0x10 : 0));
     }
     if (!rc) sim_buf_set(sec, s, n);
     free(s);)
}

int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_destroySLI_S(void *h) { return destroy(h); }
int32_t nortavio_TagHandler_ThIso15693_NXP_IcodeSLI_S_passwordProtection(void *h, int32_t on) { return pw_protection(h, on); }

/* ---- STM ---- */
static int stm_kill(void *h, void *code) { OP(h, rc = kill_tag(t, PW_KILL, code);) }
static int stm_write_kill(void *h, void *code)
{
  OP(h, size_t n; const uint8_t *d = sim_buf_data(code, &n);
     if (t->pw[PW_KILL].locked) rc = ISOERR(ISO_LOCKED);
     else if (!n || n > 8) rc = ERR_COMMAND_PARAMETER;
     else memcpy(t->pw[PW_KILL].v, d, t->pw[PW_KILL].len = n);)
}
static int stm_lock_kill(void *h)
{
  OP(h, if (t->pw[PW_KILL].locked) rc = ISOERR(ISO_LOCKED_ALREADY); else t->pw[PW_KILL].locked = true;)
}
static int stm_present(void *h, int n, void *pw) { OP(h, rc = present(t, stm_slot(n), pw);) }
static int stm_write_pw(void *h, int n, void *pw) { OP(h, rc = write_pw(t, stm_slot(n), pw, &iso);) }

int32_t nortavio_TagHandler_ThIso15693_STM_LRI2K_kill(void *h, void *code) { return stm_kill(h, code); }
int32_t nortavio_TagHandler_ThIso15693_STM_LRI2K_writeKill(void *h, void *code) { return stm_write_kill(h, code); }
int32_t nortavio_TagHandler_ThIso15693_STM_LRI2K_lockKill(void *h) { return stm_lock_kill(h); }
int32_t nortavio_TagHandler_ThIso15693_STM_LRIS2K_kill(void *h, void *code) { return stm_kill(h, code); }
int32_t nortavio_TagHandler_ThIso15693_STM_LRIS2K_writeKill(void *h, void *code) { return stm_write_kill(h, code); }
int32_t nortavio_TagHandler_ThIso15693_STM_LRIS2K_writePassword(void *h, int32_t n, void *pw) { return stm_write_pw(h, n, pw); }
int32_t nortavio_TagHandler_ThIso15693_STM_LRIS2K_lockKill(void *h, uint8_t protectStatus) { return stm_lock_kill(h); }
int32_t nortavio_TagHandler_ThIso15693_STM_LRIS2K_lockPassword(void *h, int32_t n, uint8_t protectStatus)
{
  OP(h, rc = lock_pw(t, stm_slot(n), &iso);)
}
int32_t nortavio_TagHandler_ThIso15693_STM_LRIS2K_lockMemoryArea(void *h, size_t blockNumber, uint8_t protectStatus)
{
  OP(h, rc = sector_status(t, blockNumber, protectStatus, &iso, &addr);)
}
int32_t nortavio_TagHandler_ThIso15693_STM_LRIS2K_presentPassword(void *h, int32_t n, void *pw) { return stm_present(h, n, pw); }

int32_t nortavio_TagHandler_ThIso15693_STM_M24LR64R_writeSectorPassword(void *h, int32_t n, void *pw)
{
  return stm_write_pw(h, n, pw);
}
int32_t nortavio_TagHandler_ThIso15693_STM_M24LR64R_lockSectorPassword(void *h, size_t sector, uint8_t status)
{
  OP(h, rc = sector_status(t, sector * 32, status, &iso, &addr);)
}
int32_t nortavio_TagHandler_ThIso15693_STM_M24LR64R_presentSectorPassword(void *h, int32_t n, void *pw)
{
  return stm_present(h, n, pw);
}

/* M24LRxxE-R: cfg[0] is the configuration byte (energy harvesting bits 0-2, digital output bit 3), cfg[1] EH enable */
int32_t nortavio_TagHandler_ThIso15693_STM_M24LRxxER_readCfg(void *h, uint8_t *data) { *data = 0; OP(h, *data = t->cfg[0];) }
int32_t nortavio_TagHandler_ThIso15693_STM_M24LRxxER_writeEHCfg(void *h, uint8_t data)
{
  OP(h, t->cfg[0] = (uint8_t)((t->cfg[0] & ~7) | (data & 7));)
}
int32_t nortavio_TagHandler_ThIso15693_STM_M24LRxxER_setRstEHEn(void *h, int32_t enabled) { OP(h, t->cfg[1] = enabled != 0;) }
int32_t nortavio_TagHandler_ThIso15693_STM_M24LRxxER_checkEHEn(void *h, uint8_t *data) { *data = 0; OP(h, *data = t->cfg[1];) }
int32_t nortavio_TagHandler_ThIso15693_STM_M24LRxxER_writeDOCfg(void *h, int32_t enableRfWipMode)
{
  OP(h, t->cfg[0] = (uint8_t)((t->cfg[0] & ~8) | (enableRfWipMode ? 8 : 0));)
}

/* ST25DV: static registers in cfg[0..127] (writing them needs password 0), dynamic ones in cfg[128..255];
   the mailbox works while bit 0 (MB_EN) of MB_CTRL_Dyn (13) is set */
enum { DYN = 128, MB_CTRL = DYN + 13 };
void nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_setCommandResponseDelay(void *h, size_t d)
{
  if (h) ((sim_th *)h)->timeout = d;
}
int32_t nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_readCfg(void *h, uint8_t p, uint8_t *data)
{
  *data = 0;
  OP(h, if (p >= DYN) rc = ISOERR(ISO_OPTION); else *data = t->cfg[p];)
}
int32_t nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_writeCfg(void *h, uint8_t p, uint8_t regVal)
{
  OP(h, NEED(PW_STM0) if (p >= DYN) rc = ISOERR(ISO_OPTION); else t->cfg[p] = regVal;)
}
int32_t nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_manageGpo(void *h, uint8_t gpoVal) { OP(h, ) }
int32_t nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_writeMBMsg(void *h, void *msg)
{
  OP(h, size_t n; const uint8_t *d = sim_buf_data(msg, &n);
     if (!(t->cfg[MB_CTRL] & 1)) rc = ISOERR(ISO_UNKNOWN);
     else if (!n || n > sizeof t->mbox) rc = ERR_COMMAND_PARAMETER;
     else memcpy(t->mbox, d, t->mboxLen = n);)
}
int32_t nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_readMBMsgLength(void *h, size_t *msgLen)
{
  *msgLen = 0;
  OP(h, if (!(t->cfg[MB_CTRL] & 1)) rc = ISOERR(ISO_UNKNOWN); else *msgLen = t->mboxLen;)
}
/* numberOfBytes 0 reads to the message's end */
int32_t nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_readMBMsg(void *h, uint8_t a, size_t numberOfBytes, void *msg)
{
  OP(h, size_t n = numberOfBytes ? numberOfBytes : t->mboxLen - (a < t->mboxLen ? a : t->mboxLen);
     if (!(t->cfg[MB_CTRL] & 1)) rc = ISOERR(ISO_UNKNOWN);
     else if (a >= t->mboxLen || n > t->mboxLen - a) rc = (addr = a, ISOERR(ISO_NO_BLOCK));
     else sim_buf_set(msg, t->mbox + a, n);)
}
int32_t nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_readDynCfg(void *h, int32_t p, uint8_t *regVal)
{
  *regVal = 0;
  OP(h, if (p < 0 || p >= DYN) rc = ISOERR(ISO_OPTION); else *regVal = t->cfg[DYN + p];)
}
int32_t nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_writeDynCfg(void *h, int32_t p, uint8_t regVal)
{
  OP(h, if (p < 0 || p >= DYN) rc = ISOERR(ISO_OPTION); else t->cfg[DYN + p] = regVal;
     if (!(t->cfg[MB_CTRL] & 1)) t->mboxLen = 0;)
}
int32_t nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_writePassword(void *h, int32_t n, void *pw) { return stm_write_pw(h, n, pw); }
int32_t nortavio_TagHandler_ThIso15693_STM_ST25DVxxK_presentPassword(void *h, int32_t n, void *pw) { return stm_present(h, n, pw); }

/* ---- TI ---- */
int32_t nortavio_TagHandler_ThIso15693_TI_TagItHfiPlus_write2Blocks(void *h, size_t dbAddr, size_t dbSize, void *evenDb,
                                                                    void *oddDb)
{
  OP(h, size_t ne, no; const uint8_t *e = sim_buf_data(evenDb, &ne), *o = sim_buf_data(oddDb, &no);
     if ((dbAddr & 1) || dbSize != t->bsize || ne != dbSize || no != dbSize) rc = ERR_COMMAND_PARAMETER;
     else {
       uint8_t d[64];
       memcpy(d, e, ne);
       memcpy(d + ne, o, no);
       rc = dbSize <= 32 ? sim_tag_write(t, dbAddr, 2, d, false, &iso, &addr) : ERR_COMMAND_PARAMETER;
     })
}
int32_t nortavio_TagHandler_ThIso15693_TI_TagItHfiPlus_lock2Blocks(void *h, size_t dbAddr)
{
  OP(h, rc = (dbAddr & 1) ? ERR_COMMAND_PARAMETER : sim_tag_lock(t, dbAddr, 2, &iso, &addr);)
}
int32_t nortavio_TagHandler_ThIso15693_TI_TagItHfiPro_kill(void *h, void *password) { OP(h, rc = kill_tag(t, PW_KILL, password);) }
int32_t nortavio_TagHandler_ThIso15693_TI_TagItHfiPro_writeSingleBlockPwd(void *h, void *password, size_t dbAddr, void *db)
{
  OP(h, size_t n; const uint8_t *d = sim_buf_data(db, &n);
     if (!match(&t->pw[PW_WRITE], password)) rc = ST_TAG_AUTHENT;
     else if (n != t->bsize) rc = ERR_COMMAND_PARAMETER;
     else rc = sim_tag_write(t, dbAddr, 1, d, true, &iso, &addr);)
}
