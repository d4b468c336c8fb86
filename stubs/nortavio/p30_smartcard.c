/* p30_smartcard.c: stands in for the reader SDK's SmartCard (SAM) slots of the connected reader and their
 * handlers (state kept per reader until the field file changes). Slots are numbered from 1; a slot number past
 * the reader's slots is CommandParameter (-120), a handler for an empty slot SamNo (49). activate powers the SAM
 * and answers its ATR; apdu needs an active SAM (else SamNotActive, 50) and answers ISO 7816-4 READ BINARY
 * (00 B0 offset Le, Le 0: 256) and UPDATE BINARY (00 D6 offset Lc data) on the SAM's memory, each answer ending in
 * its status word: 9000, 6700 wrong length, 6B00 past the memory, 6D00 other instruction, 6E00 other class;
 * deactivate powers it down (SamNotActive when it was not active).
 * Field-file records and attributes:
 *   reader ... samslots=2                     the reader's slots (default: the highest slot= of its SAMs)
 *   sam slot=1 atr=3B8F8001 mem=A0B1 size=256 reader=R1   a SAM: its ATR, first memory bytes, memory size */
#include "sim.h"
#include <strings.h>

enum { ST_SAM_NO = 49, ST_SAM_NOT_ACTIVE = 50 };
typedef struct slot { const sim_rec *rec; bool active; uint8_t *mem; size_t size; } slot;
typedef struct sams { bool init; size_t n; slot s[16]; } sams;
typedef struct sch { int module, slot, nad; } sch;

static sams *sams_of(sim_reader *r)
{
  sams *a = sim_ext(&r->ext[SIM_P30], sizeof *a);
  sim_field *f = sim_field_get();
  for (size_t i = 0; !a->init && i < f->nrecs; i++) {
    const sim_rec *rec = &f->recs[i];
    const char *only = sim_attr(rec, "reader");
    long n = sim_attr_int(rec, "slot", 0);
    if (strcasecmp(rec->kind, "sam") || n < 1 || n > 16 || (only && strcasecmp(only, r->name))) continue;
    slot *s = &a->s[n - 1];
    s->rec = rec;
    s->size = (size_t)sim_attr_int(rec, "size", 256);
    s->mem = calloc(s->size + 1, 1);
    sim_attr_hex(rec, "mem", s->mem, s->size);
    if ((size_t)n > a->n) a->n = (size_t)n;
  }
  if (!a->init) a->n = (size_t)sim_attr_int(r->rec, "samslots", (long)a->n), a->n = a->n > 16 ? 16 : a->n;
  a->init = true;
  return a;
}

#define SAM(handle) \
  SIM_LOCK(); \
  sim_module *m = sim_module_get(handle); \
  if (!m) { SIM_UNLOCK(); return ERR_WRP_HANDLE; } \
  sim_reader *r = sim_module_reader(m); \
  int rc = r ? 0 : sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected"); \
  sams *a = r ? sams_of(r) : NULL;

int32_t nortavio_smartCard_getSlots(int32_t handle, size_t *slotCount)
{
  *slotCount = 0;
  SAM(handle);
  if (!rc) *slotCount = a->n;
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_smartCard_getSmartCardItem(int32_t handle, uint32_t slotNumber, NORTAVIO_SmartCardItem *smartCardItemOutput)
{
  *smartCardItemOutput = (NORTAVIO_SmartCardItem){ 0, 0, -1 };
  SAM(handle);
  if (!rc && (slotNumber < 1 || slotNumber > a->n)) rc = sim_result(m, ERR_COMMAND_PARAMETER, "no slot %u", slotNumber);
  if (!rc) *smartCardItemOutput = (NORTAVIO_SmartCardItem){ (int32_t)slotNumber, a->s[slotNumber - 1].rec != NULL, -1 };
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_smartCard_createSmartCardHandler(int32_t handle, NORTAVIO_SmartCardItem *smartCardItem, void **smartCardHandlerOutput)
{
  int n = smartCardItem->m_slotNumber;
  *smartCardHandlerOutput = NULL;
  SAM(handle);
  if (!rc && (n < 1 || (size_t)n > a->n || smartCardItem->m_nad > 255))
    rc = sim_result(m, ERR_COMMAND_PARAMETER, "no slot %d", n);
  if (!rc && !a->s[n - 1].rec) rc = sim_result(m, ST_SAM_NO, "slot %d is empty", n);
  if (!rc) {
    sch *h = malloc(sizeof *h);
    *h = (sch){ handle, n, smartCardItem->m_nad };
    *smartCardHandlerOutput = h;
  }
  SIM_UNLOCK();
  return rc;
}

/* the module and the SAM slot a handler reaches; 0, or the code it fails with */
static int reach(void *handle, sim_module **m, slot **s)
{
  sch *h = handle;
  *m = h ? sim_module_get(h->module) : NULL;
  sim_reader *r = *m ? sim_module_reader(*m) : NULL;
  *s = r ? &sams_of(r)->s[h->slot - 1] : NULL;
  if (!h) return ERR_WRP_POINTER;
  if (!*m) return ERR_WRP_HANDLE;
  if (!r) return sim_result(*m, ERR_UNKNOWN_READER_TYPE, "not connected");
  return (*s)->rec ? 0 : sim_result(*m, ST_SAM_NO, "slot %d is empty", h->slot);
}

int32_t nortavio_SmartCardHandler_activate(void *handle, void *reqPayl, void *rspPayl)
{
  sim_module *m;
  slot *s;
  uint8_t atr[33];
  SIM_LOCK();
  int rc = reach(handle, &m, &s);
  if (!rc) s->active = true, sim_buf_set(rspPayl, atr, sim_attr_hex(s->rec, "atr", atr, sizeof atr));
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_SmartCardHandler_deactivate(void *handle)
{
  sim_module *m;
  slot *s;
  SIM_LOCK();
  int rc = reach(handle, &m, &s);
  if (!rc && !s->active) rc = sim_result(m, ST_SAM_NOT_ACTIVE, "the SAM is not active");
  if (!rc) s->active = false;
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_SmartCardHandler_apdu(void *handle, void *reqPayl, void *rspPayl)
{
  sim_module *m;
  slot *s;
  size_t n, k = 0;
  uint8_t out[258];
  SIM_LOCK();
  int rc = reach(handle, &m, &s);
  if (!rc && !s->active) rc = sim_result(m, ST_SAM_NOT_ACTIVE, "the SAM is not active");
  const uint8_t *a = sim_buf_data(reqPayl, &n);
  if (!rc) {
    size_t off = n >= 4 ? (size_t)(a[2] & 0x7F) << 8 | a[3] : 0, len = n > 4 ? a[4] : 0;
    unsigned sw = 0x9000;
    if (n < 4) sw = 0x6700;
    else if (a[0] != 0x00) sw = 0x6E00;
    else if (a[1] == 0xB0) {
      len = len ? len : 256;
      sw = n != 5 ? 0x6700 : off + len > s->size ? 0x6B00 : 0x9000;
      if (sw == 0x9000) memcpy(out, s->mem + off, k = len);
    } else if (a[1] == 0xD6) {
      sw = !len || n != 5 + len ? 0x6700 : off + len > s->size ? 0x6B00 : 0x9000;
      if (sw == 0x9000) memcpy(s->mem + off, a + 5, len);
    } else
      sw = 0x6D00;
    out[k++] = (uint8_t)(sw >> 8);
    out[k++] = (uint8_t)sw;
    sim_buf_set(rspPayl, out, k);
  }
  SIM_UNLOCK();
  return rc;
}

void nortavio_smartCard_destroySmartCardHandler(void *smartCardHandler) { free(smartCardHandler); }
