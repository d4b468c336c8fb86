/* p14_iso14443_4.c: stands in for the reader SDK's ISO 14443-4 (T=CL) tag handler (ThIso14443_4): CID and NAD
 * kept per handler, the transponder's ATS parameters, ping, deselect (the tag is halted: it answers nothing more and
 * leaves the inventory until selected again) and APDUs, which the tag answers as an ISO 7816-4 card whose memory is
 * one transparent file: SELECT (the MF 3F00, or by name the tag's aid=), READ BINARY, UPDATE BINARY (locked or
 * guarded blocks refused with 6982), GET CHALLENGE; another instruction gives 6D00, another class 6E00.
 * Field-file attributes of these tags (tag lines): fsci=8 fwi=4 dsi=0 dri=0 nad=0 cid=1 (the ATS: frame size,
 * wait time, divisors, NAD and CID support); aid=<hex>: the application SELECT by name finds. */
#include "p13_tags.h"

typedef struct p14 { uint8_t cid, nad; int32_t cidOn, nadOn; } p14;

#define SET(h, ...) \
  SIM_LOCK(); \
  sim_th *th = h; \
  if (th) { \
    p14 *s = sim_ext(&th->ext[SIM_P14], sizeof *s); \
    __VA_ARGS__ \
  } \
  SIM_UNLOCK();

static bool blocked(const sim_tag *t, size_t off, size_t n, int bits)
{
  for (size_t b = off / t->bsize; b * t->bsize < off + n; b++)
    if ((t->prot[b] & bits) || ((bits & PROT_W) && (t->sec[b] & 1))) return true;
  return false;
}

size_t sim_apdu(sim_tag *t, const uint8_t *q, size_t n, uint8_t *r)
{
  size_t size = t->blocks * t->bsize, off = n >= 4 ? (size_t)(q[2] & 0x7F) << 8 | q[3] : 0, len = 0;
  size_t lc = n > 4 ? q[4] : 0, an;
  uint8_t aid[16];
  unsigned sw = 0x9000;
  if (n < 4) sw = 0x6700;
  else if (q[0] != 0x00) sw = 0x6E00;
  else switch (q[1]) {
  case 0xA4:
    an = sim_attr_hex(t->rec, "aid", aid, sizeof aid);
    if (n < 5 + lc) sw = 0x6700;
    else if (q[2] == 0x04) sw = an && lc == an && !memcmp(q + 5, aid, an) ? 0x9000 : 0x6A82;
    else sw = !lc || (lc == 2 && q[5] == 0x3F && q[6] == 0) ? 0x9000 : 0x6A82;
    break;
  case 0xB0:
    len = lc ? lc : 256;
    if (off >= size) sw = 0x6B00, len = 0;
    else if (len > size - off) len = size - off;
    if (len && blocked(t, off, len, PROT_R)) sw = 0x6982, len = 0;
    memcpy(r, t->mem + off, len);
    break;
  case 0xD6:
    if (!lc || n != 5 + lc) sw = 0x6700;
    else if (off + lc > size) sw = 0x6B00;
    else if (blocked(t, off, lc, PROT_W | PROT_NOWRITE)) sw = 0x6982;
    else memcpy(t->mem + off, q + 5, lc);
    break;
  case 0x84:
    for (len = 0; len < (lc ? lc : 8); len++) r[len] = (uint8_t)rand();
    break;
  default:
    sw = 0x6D00;
  }
  r[len] = (uint8_t)(sw >> 8);
  r[len + 1] = (uint8_t)sw;
  return len + 2;
}

void nortavio_TagHandler_ThIso14443_4_setCid(void *tagHandler, uint8_t cid) { SET(tagHandler, s->cid = cid;) }
void nortavio_TagHandler_ThIso14443_4_setNad(void *tagHandler, uint8_t nad) { SET(tagHandler, s->nad = nad;) }

int32_t nortavio_TagHandler_ThIso14443_4_enableCid(void *tagHandler, int32_t enable)
{
  SET(tagHandler, s->cidOn = enable != 0;)
  return tagHandler ? 0 : ERR_WRP_POINTER;
}

int32_t nortavio_TagHandler_ThIso14443_4_enableNad(void *tagHandler, int32_t enable)
{
  SET(tagHandler, s->nadOn = enable != 0;)
  return tagHandler ? 0 : ERR_WRP_POINTER;
}

int32_t nortavio_TagHandler_ThIso14443_4_cid(void *tagHandler, uint8_t *output)
{
  *output = 0;
  SET(tagHandler, *output = s->cid;)
  return tagHandler ? 0 : ERR_WRP_POINTER;
}

int32_t nortavio_TagHandler_ThIso14443_4_nad(void *tagHandler, uint8_t *output)
{
  *output = 0;
  SET(tagHandler, *output = s->nad;)
  return tagHandler ? 0 : ERR_WRP_POINTER;
}

int32_t nortavio_TagHandler_ThIso14443_4_isCidEnabled(void *tagHandler, int32_t *output)
{
  *output = 0;
  SET(tagHandler, *output = s->cidOn;)
  return tagHandler ? 0 : ERR_WRP_POINTER;
}

int32_t nortavio_TagHandler_ThIso14443_4_isNadEnabled(void *tagHandler, int32_t *output)
{
  *output = 0;
  SET(tagHandler, *output = s->nadOn;)
  return tagHandler ? 0 : ERR_WRP_POINTER;
}

int32_t nortavio_TagHandler_ThIso14443_4_apdu(void *tagHandler, void *requestData, void *responseData)
{
  size_t n;
  const uint8_t *q = sim_buf_data(requestData, &n);
  OP(tagHandler, uint8_t r[258]; sim_buf_set(responseData, r, sim_apdu(t, q, n, r));)
}

int32_t nortavio_TagHandler_ThIso14443_4_ping(void *tagHandler) { OP(tagHandler, ) }
int32_t nortavio_TagHandler_ThIso14443_4_deselect(void *tagHandler)
{
  OP(tagHandler, if (mf_is(t)) mf_auth(t, -1); t->pw[PW_LOGIN].presented = false; t->state = TAG_QUIET;)
}

int32_t nortavio_TagHandler_ThIso14443_4_getTransponderInfo(
  void *tagHandler, NORTAVIO_TagHandler_ThIso14443_4_Iso14443_4_TransponderInfo *i)
{
  OP(tagHandler, i->m_fsci = (uint8_t)sim_attr_int(t->rec, "fsci", 8); i->m_fwi = (uint8_t)sim_attr_int(t->rec, "fwi", 4);
     i->m_dsi = (uint8_t)sim_attr_int(t->rec, "dsi", 0); i->m_dri = (uint8_t)sim_attr_int(t->rec, "dri", 0);
     i->m_nadSupport = (uint8_t)sim_attr_int(t->rec, "nad", 0); i->m_cidSupport = (uint8_t)sim_attr_int(t->rec, "cid", 1);)
}
