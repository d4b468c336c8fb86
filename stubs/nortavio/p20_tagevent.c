/* p20_tagevent.c: stands in for the reader SDK's tag events (TagEvent) of the connected reader. While an RFID
 * event runs (triggerStartRfidEvent: for scanTime ms, 0 until triggerStopRfidEvent; starting one that runs is
 * Busy, 15), the reader sends a tag event item for each transponder that enters its field while RF is on (p23;
 * the tags there at the start, and those that lost power, count as entering; quiet, killed and privacy tags stay
 * silent). While a barcode event runs (triggerStartBarcodeEvent: scanTime 0 reads one code and ends, else it
 * reads for scanTime ms), it sends one for each barcode that comes before its scanner: transponder type Barcode
 * (194), the code as IDD.
 * The reader looks whenever a TagEvent call reaches it, and every 20 ms while notification runs (p21). With
 * notification running the items go straight to the host's queue, each raising a tag event; else the reader
 * buffers them (up to its buffer=, p19) until readReaderBuffer moves the first ones to the queue; an empty buffer
 * answers DataTableNoData (146). clearReaderBuffer deletes the buffered items, initializeReaderBuffer also stops
 * both events. The queue keeps the newest items past its maximum (default 1000).
 * changeReaderTagEventLayout sets, per scanEngine (0 RFID, 1 barcode), which parts an item carries (TagEventLayout
 * bits; default date, time and IDD; the IDD excludes the database parts 4..7): date, time, IDD, user data (db=
 * of the reader, p19), EPC (the tag's epc=, else its IDD) and TID (tid=) in 16-bit blocks, antenna numbers or
 * their RSSI, the inputs (p22); an item's signal flags give the tag's EAS alarm; no direction.
 * Field-file records and attributes:
 *   barcode code=4006381333931 reader=R1   a barcode before the scanner (of that reader only, with reader=)
 *   tag ... tid=E2801160   the tag's TID */
#include "sim.h"
#include <time.h>
#include <strings.h>

/* popItem answers 0 with an item, and a positive warning (the SDK's SR_wrnTAGEVENTQUEUE_EMPTY) when the queue is
 * empty */
enum { ST_BUSY = 15, ST_NO_DATA = 146, WRN_QUEUE_EMPTY = 1 };
bool p19_enter(char **next, const char *seen, const uint8_t *id, size_t n);
void p19_blocks(sim_reader *r, sim_tag *t, uint8_t *out, size_t cap, size_t *size, size_t *addr, size_t *bs, size_t *cnt);
bool p21_active(int handle);
void p21_raise(int handle, int type, int state, int cmd);
int p22_inputs(sim_module *m, uint32_t *in);
bool p23_rf_sees(sim_module *m, const sim_tag *t);
unsigned p23_rf_downs(sim_module *m);
void p24_now(sim_module *m, NORTAVIO_DateTime *dt);
void nortavio_TagItem_clear(NORTAVIO_TagItem *tagItem);

typedef struct tev {
  bool rfid, bc, single;
  uint32_t layout[2];
  int64_t rfidEnd, bcEnd;     /* when the event ends, 0 never */
  char *seen, *bseen;         /* tags and barcodes there at the last look (p19_enter) */
  unsigned downs;             /* p23_rf_downs at the last look */
  NORTAVIO_TagEventItem *buf;
  size_t n, first, qn, qmax;
  uint8_t *q;
} tev;

static int64_t now_ms(void)
{
  struct timespec ts;
  clock_gettime(CLOCK_REALTIME, &ts);
  return (int64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

static tev *tev_of(sim_module *m)
{
  tev *e = m->ext[SIM_P20];
  if (!e) e = sim_ext(&m->ext[SIM_P20], sizeof *e), e->qmax = 1000, e->layout[0] = e->layout[1] = 7;
  return e;
}

static void put(tev *e, const NORTAVIO_TagEventItem *it)
{
  size_t size = sizeof *it;
  if (!e->qmax) return;
  if (e->qn >= e->qmax) memmove(e->q, e->q + (e->qn - e->qmax + 1) * size, (e->qmax - 1) * size), e->qn = e->qmax - 1;
  e->q = realloc(e->q, (e->qn + 1) * size);
  memcpy(e->q + e->qn++ * size, it, size);
}

static void db(NORTAVIO_TagEventItem_SectorDataBlocks *d, const uint8_t *v, size_t n)
{
  memcpy(d->m_blocks, v, n < 256 ? n : 256);
  d->m_blocksSize = n < 256 ? n : 256;
  d->m_blockSize = 2;
  d->m_blockCount = d->m_blocksSize / 2;
}

/* sends or buffers the item the tag (or the barcode code) makes */
static void send(sim_module *m, sim_reader *r, tev *e, sim_tag *t, const char *code)
{
  NORTAVIO_TagEventItem it = { 0 };
  uint32_t lay = e->layout[!t], in;
  uint8_t v[96];
  size_t addr;
  if (t) {
    sim_tag_item(t, &it.m_tag);
    if (lay & 0x40) {
      NORTAVIO_TagEventItem_SectorDataBlocks *d = &it.m_dbUser;
      p19_blocks(r, t, d->m_blocks, sizeof d->m_blocks, &d->m_blocksSize, &addr, &d->m_blockSize, &d->m_blockCount);
      d->m_blockAddress = addr;
    }
    if (lay & 0x20) sim_attr(t->rec, "epc") ? db(&it.m_dbEpc, v, sim_attr_hex(t->rec, "epc", v, 96)) : db(&it.m_dbEpc, t->uid, t->uidLen);
    if (lay & 0x10) db(&it.m_dbTid, v, sim_attr_hex(t->rec, "tid", v, 96));
    if (!(lay & 0xE00)) it.m_tag.m_rssiValuesSize = 0;
    for (size_t i = 0; (lay & 0xE00) == 0x200 && i < 8; i++) it.m_tag.m_rssiValues[i].m_rssi = 0;
    it.m_evtSignals.m_signalFlags = t->eas;
  } else {
    nortavio_TagItem_clear(&it.m_tag);
    it.m_tag.m_trType = 194;
    it.m_tag.m_iddSize = strlen(code) < 96 ? strlen(code) : 96;
    memcpy(it.m_tag.m_idd, code, it.m_tag.m_iddSize);
  }
  if (!(lay & 4)) memset(it.m_tag.m_idd, 0, sizeof it.m_tag.m_idd), it.m_tag.m_iddSize = 0;
  p24_now(m, &it.m_dateTime);
  if (!(lay & 1)) it.m_dateTime.m_year = it.m_dateTime.m_month = it.m_dateTime.m_day = -1;
  if (!(lay & 2)) it.m_dateTime.m_hour = it.m_dateTime.m_minute = it.m_dateTime.m_second = it.m_dateTime.m_milliSecond = -1;
  int inputs = p22_inputs(m, &in);
  it.m_input.m_input = lay & 0x1000 ? in : 0;
  it.m_input.m_state = lay & 0x1000 && inputs ? 0 : -1;
  it.m_direction.m_direction = -1;
  if (p21_active(m->handle)) put(e, &it), p21_raise(m->handle, 3, 0, 0);
  else if (e->n < (size_t)sim_attr_int(r->rec, "buffer", 256)) {
    e->buf = realloc(e->buf, (e->n + 1) * sizeof it);
    e->buf[e->n++] = it;
  }
}

static void scan(sim_module *m, tev *e)
{
  sim_reader *r = sim_module_reader(m);
  sim_field *f = sim_field_get();
  int64_t now = now_ms();
  char *next = NULL;
  if (e->rfidEnd && now >= e->rfidEnd) e->rfid = false;
  if (e->bcEnd && now >= e->bcEnd) e->bc = false;
  if (e->downs != p23_rf_downs(m)) free(e->seen), e->seen = NULL, e->downs = p23_rf_downs(m);
  for (size_t i = 0; r && e->rfid && i < f->ntags; i++) {
    sim_tag *t = &f->tags[i];
    if (sim_tag_sees(t, r) && t->state != TAG_QUIET && !t->privacy && p23_rf_sees(m, t) &&
        p19_enter(&next, e->seen, t->uid, t->uidLen))
      send(m, r, e, t, NULL);
  }
  if (r && e->rfid) free(e->seen), e->seen = next ? next : strdup(""), next = NULL;
  for (size_t i = 0; r && e->bc && i < f->nrecs; i++) {
    const char *code = sim_attr(&f->recs[i], "code"), *only = sim_attr(&f->recs[i], "reader");
    if (strcasecmp(f->recs[i].kind, "barcode") || !code || (only && strcasecmp(only, r->name)) ||
        !p19_enter(&next, e->bseen, (const uint8_t *)code, strlen(code)))
      continue;
    send(m, r, e, NULL, code);
    if (e->single) e->bc = false;
  }
  if (r && next) free(e->bseen), e->bseen = next;
}

void p20_tick(sim_module *m)
{
  tev *e = tev_of(m);
  if (e->rfid || e->bc) scan(m, e);
}

#define TEV(handle) \
  SIM_LOCK(); \
  sim_module *m = sim_module_get(handle); \
  if (!m) { SIM_UNLOCK(); return ERR_WRP_HANDLE; } \
  tev *e = tev_of(m); \
  sim_reader *r = sim_module_reader(m); \
  int rc = r ? 0 : sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected"); \
  if (!rc) scan(m, e);

int32_t nortavio_tagEvent_readReaderBuffer(int32_t handle, size_t dataSets)
{
  TEV(handle);
  size_t k = e->n < dataSets ? e->n : dataSets;
  if (!rc && !k) rc = sim_result(m, ST_NO_DATA, "the reader buffer is empty");
  for (size_t i = 0; !rc && i < k; i++) put(e, &e->buf[i]);
  if (!rc) memmove(e->buf, e->buf + k, (e->n - k) * sizeof *e->buf), e->n -= k, e->first += k;
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_tagEvent_clearReaderBuffer(int32_t handle)
{
  TEV(handle);
  if (!rc) e->first += e->n, e->n = 0;
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_tagEvent_initializeReaderBuffer(int32_t handle)
{
  TEV(handle);
  if (!rc) e->n = e->first = 0, e->rfid = e->bc = false;
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_tagEvent_readReaderBufferInfo(int32_t handle, NORTAVIO_BufferInfo *bufferInfo)
{
  TEV(handle);
  memset(bufferInfo, 0, sizeof *bufferInfo);
  if (!rc) *bufferInfo = (NORTAVIO_BufferInfo){ (size_t)sim_attr_int(r->rec, "buffer", 256), e->first, e->n };
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_tagEvent_triggerStartRfidEvent(int32_t handle, int32_t scanTime)
{
  TEV(handle);
  if (!rc && scanTime < 0) rc = sim_result(m, ERR_COMMAND_PARAMETER, "scan time %d", scanTime);
  if (!rc && e->rfid) rc = sim_result(m, ST_BUSY, "an RFID event runs");
  if (!rc) {
    e->rfid = true;
    e->rfidEnd = scanTime ? now_ms() + scanTime : 0;
    free(e->seen);
    e->seen = NULL;
    scan(m, e);
  }
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_tagEvent_triggerStopRfidEvent(int32_t handle)
{
  TEV(handle);
  e->rfid = false;
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_tagEvent_triggerStartBarcodeEvent(int32_t handle, int32_t scanTime)
{
  TEV(handle);
  if (!rc && scanTime < 0) rc = sim_result(m, ERR_COMMAND_PARAMETER, "scan time %d", scanTime);
  if (!rc) {
    e->bc = true;
    e->single = !scanTime;
    e->bcEnd = scanTime ? now_ms() + scanTime : 0;
    free(e->bseen);
    e->bseen = NULL;
    scan(m, e);
  }
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_tagEvent_changeReaderTagEventLayout(int32_t handle, NORTAVIO_TagEventLayout *tagEventLayout, int32_t scanEngine)
{
  TEV(handle);
  uint32_t lay = tagEventLayout->m_layoutConfiguration;
  if (!rc && (scanEngine < 0 || scanEngine > 1)) rc = sim_result(m, ERR_COMMAND_PARAMETER, "no scan engine %d", scanEngine);
  if (!rc && (lay & 4) && (lay & 0xF0)) rc = sim_result(m, ERR_COMMAND_PARAMETER, "the IDD excludes the database parts");
  if (!rc) e->layout[scanEngine] = lay;
  SIM_UNLOCK();
  return rc;
}

#define TEV_QUEUE(handle, ...) \
  SIM_LOCK(); \
  sim_module *m = sim_module_get(handle); \
  if (m) { tev *e = tev_of(m); __VA_ARGS__ } \
  SIM_UNLOCK();

void nortavio_tagEvent_clearQueue(int32_t handle) { TEV_QUEUE(handle, e->qn = 0;) }
void nortavio_tagEvent_setQueueMaxItemCount(int32_t handle, size_t max) { TEV_QUEUE(handle, e->qmax = max;) }

int32_t nortavio_tagEvent_queueMaxItemCount(int32_t handle, size_t *output)
{
  *output = 0;
  TEV_QUEUE(handle, *output = e->qmax;)
  return m ? 0 : ERR_WRP_HANDLE;
}

int32_t nortavio_tagEvent_queueItemCount(int32_t handle, size_t *output)
{
  *output = 0;
  TEV_QUEUE(handle, *output = e->qn;)
  return m ? 0 : ERR_WRP_HANDLE;
}

int32_t nortavio_tagEvent_popItem(int32_t handle, NORTAVIO_TagEventItem *tagEventItemOutput)
{
  int rc = WRN_QUEUE_EMPTY;
  TEV_QUEUE(handle, if (e->qn > 0) {
    rc = 0;
    memcpy(tagEventItemOutput, e->q, sizeof *tagEventItemOutput);
    memmove(e->q, e->q + sizeof *tagEventItemOutput, --e->qn * sizeof *tagEventItemOutput);
  })
  return m ? rc : ERR_WRP_HANDLE;
}
