/* p19_brm.c: stands in for the reader SDK's buffered read mode (Brm) of the connected reader. The reader keeps a
 * data set in its buffer for each transponder that enters its field while RF is on (p23; a tag still in the field
 * is not buffered again until it has left; quiet, killed and privacy tags stay silent), as long as the buffer has
 * room. A data set holds the tag item, the reader's date and time (p24), the data blocks the reader is set to read
 * (with the tag's read protection), the antennas and their RSSI, the inputs (p22), the reader's MAC and its device
 * id as scanner id; no direction. Tags that lost power (RF off or reset) enter the field anew. The reader looks at its field whenever a Brm call reaches it.
 * readReaderBuffer copies the first data sets to the host's queue and clearReaderBuffer then deletes those read;
 * initializeReaderBuffer empties the buffer and forgets which tags were in the field (they are buffered again).
 * triggerNotification sends all data sets to the queue at once as a BRM event (p21, command 0x22): with the
 * acknowledge flag set the host acknowledges them and the reader deletes them, else they count as read. An empty
 * buffer answers DataTableNoData (146). The queue keeps the newest items past its maximum (default 1000).
 * Field-file attributes of the reader:
 *   buffer=256   the buffer's room in data sets (default 256)
 *   db=0:2       the data blocks a data set holds (first block:count), also a tag event's user data (p20)
 * Exported for the groups of this part: p19_enter (the tags entering a field) and p19_blocks. */
#include "sim.h"

enum { ST_NO_DATA = 146 };
bool p23_rf_sees(sim_module *m, const sim_tag *t);
unsigned p23_rf_downs(sim_module *m);
int p22_inputs(sim_module *m, uint32_t *in);
void p24_now(sim_module *m, NORTAVIO_DateTime *dt);
void p21_raise(int handle, int type, int state, int cmd);

typedef struct brm {
  NORTAVIO_BrmItem *buf;
  size_t n, first, read, qn, qmax;
  uint8_t *q;
  char *seen;   /* ";HEX;" of each tag in the field at the last look, NULL: none looked at */
  unsigned downs;
  bool ack;
} brm;

/* adds the id to *next; true when it was not in seen */
bool p19_enter(char **next, const char *seen, const uint8_t *id, size_t n)
{
  char key[200] = ";";
  sim_tohex(id, n < 96 ? n : 96, key + 1);
  strcat(key, ";");
  size_t l = *next ? strlen(*next) : 0;
  *next = realloc(*next, l + strlen(key) + 1);
  strcpy(*next + l, key);
  return !seen || !strstr(seen, key);
}

/* the data blocks of db= the tag lets the reader read; sizes 0 when none */
void p19_blocks(sim_reader *r, sim_tag *t, uint8_t *out, size_t cap, size_t *size, size_t *addr, size_t *bs, size_t *cnt)
{
  unsigned first, n;
  int iso;
  size_t a;
  const char *db = sim_attr(r->rec, "db");
  *size = *addr = *bs = *cnt = 0;
  if (!db || sscanf(db, "%u:%u", &first, &n) != 2 || !n || n * t->bsize > cap) return;
  if (sim_tag_read(t, first, n, out, NULL, &iso, &a)) { memset(out, 0, cap); return; }
  *size = n * t->bsize, *addr = first, *bs = t->bsize, *cnt = n;
}

static void put(uint8_t **q, size_t *n, size_t max, const void *it, size_t size)
{
  if (!max) return;
  if (*n >= max) memmove(*q, *q + (*n - max + 1) * size, (max - 1) * size), *n = max - 1;
  *q = realloc(*q, (*n + 1) * size);
  memcpy(*q + (*n)++ * size, it, size);
}

static brm *brm_of(sim_module *m)
{
  brm *b = m->ext[SIM_P19];
  if (!b) b = sim_ext(&m->ext[SIM_P19], sizeof *b), b->qmax = 1000;
  return b;
}

static void item(sim_module *m, sim_reader *r, sim_tag *t, NORTAVIO_BrmItem *it)
{
  NORTAVIO_BrmItem_SectorDataBlocks *d = &it->m_dataBlocks;
  size_t addr;
  int sum = 0;
  memset(it, 0, sizeof *it);
  sim_tag_item(t, &it->m_tag);
  p24_now(m, &it->m_dateTime);
  p19_blocks(r, t, d->m_blocks, sizeof d->m_blocks, &d->m_blocksSize, &addr, &d->m_blockSize, &d->m_blockCount);
  for (size_t i = 0; i < t->rssiCount; i++) {
    NORTAVIO_RssiItem *ri = &t->rssi[i];
    if (ri->m_antennaNumber >= 1 && ri->m_antennaNumber <= 32) it->m_antennas.m_antennas |= 1u << (ri->m_antennaNumber - 1);
    if (!i || ri->m_rssi > it->m_antennas.m_rssiMax) it->m_antennas.m_rssiMax = ri->m_rssi;
    sum += ri->m_rssi;
    it->m_antennas.m_rssiAvg = sum / (int)(i + 1);
  }
  it->m_input.m_state = p22_inputs(m, &it->m_input.m_input) ? 0 : -1;
  sim_attr_hex(r->rec, "mac", it->m_mac.m_macAddress, 6);
  it->m_scannerId.m_type = 1;
  snprintf(it->m_scannerId.m_scannerId, sizeof it->m_scannerId.m_scannerId, "%08X", r->id);
  it->m_direction.m_direction = -1;
}

static void scan(sim_module *m, brm *b)
{
  sim_reader *r = sim_module_reader(m);
  sim_field *f = sim_field_get();
  char *next = NULL;
  size_t room = r ? (size_t)sim_attr_int(r->rec, "buffer", 256) : 0;
  if (b->downs != p23_rf_downs(m)) free(b->seen), b->seen = NULL, b->downs = p23_rf_downs(m);
  for (size_t i = 0; r && i < f->ntags; i++) {
    sim_tag *t = &f->tags[i];
    if (!sim_tag_sees(t, r) || t->state == TAG_QUIET || t->privacy || !p23_rf_sees(m, t) ||
        !p19_enter(&next, b->seen, t->uid, t->uidLen) || b->n >= room)
      continue;
    b->buf = realloc(b->buf, (b->n + 1) * sizeof *b->buf);
    item(m, r, t, &b->buf[b->n++]);
  }
  free(b->seen);
  b->seen = next ? next : strdup("");
}

static void drop(brm *b, size_t k)
{
  memmove(b->buf, b->buf + k, (b->n - k) * sizeof *b->buf);
  b->n -= k, b->first += k, b->read = 0;
}

#define BRM(handle) \
  SIM_LOCK(); \
  sim_module *m = sim_module_get(handle); \
  if (!m) { SIM_UNLOCK(); return ERR_WRP_HANDLE; } \
  brm *b = brm_of(m); \
  int rc = sim_module_reader(m) ? 0 : sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected"); \
  if (!rc) scan(m, b);

int32_t nortavio_brm_readReaderBuffer(int32_t handle, size_t dataSets)
{
  BRM(handle);
  size_t k = b->n < dataSets ? b->n : dataSets;
  if (!rc && !k) rc = sim_result(m, ST_NO_DATA, "the reader buffer is empty");
  if (!rc) {
    for (size_t i = 0; i < k; i++) put(&b->q, &b->qn, b->qmax, &b->buf[i], sizeof *b->buf);
    b->read = k;
  }
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_brm_clearReaderBuffer(int32_t handle)
{
  BRM(handle);
  if (!rc) drop(b, b->read);
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_brm_initializeReaderBuffer(int32_t handle)
{
  BRM(handle);
  if (!rc) b->n = b->first = b->read = 0, free(b->seen), b->seen = NULL;
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_brm_readReaderBufferInfo(int32_t handle, NORTAVIO_BufferInfo *bufferInfo)
{
  BRM(handle);
  sim_reader *r = sim_module_reader(m);
  memset(bufferInfo, 0, sizeof *bufferInfo);
  if (!rc) *bufferInfo = (NORTAVIO_BufferInfo){ (size_t)sim_attr_int(r->rec, "buffer", 256), b->first, b->n };
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_brm_triggerNotification(int32_t handle)
{
  BRM(handle);
  if (!rc && !b->n) rc = sim_result(m, ST_NO_DATA, "the reader buffer is empty");
  if (!rc) {
    for (size_t i = 0; i < b->n; i++) put(&b->q, &b->qn, b->qmax, &b->buf[i], sizeof *b->buf);
    p21_raise(handle, 4, 0, 0x22);
    if (b->ack) drop(b, b->n);
    else b->read = b->n;
  }
  SIM_UNLOCK();
  return rc;
}

#define BRM_QUEUE(handle, ...) \
  SIM_LOCK(); \
  sim_module *m = sim_module_get(handle); \
  if (m) { brm *b = brm_of(m); __VA_ARGS__ } \
  SIM_UNLOCK();

void nortavio_brm_setSendAcknowlegdeToBrmEvent_0x22(int32_t handle, int32_t yes) { BRM_QUEUE(handle, b->ack = yes;) }
void nortavio_brm_clearQueue(int32_t handle) { BRM_QUEUE(handle, b->qn = 0;) }
void nortavio_brm_setQueueMaxItemCount(int32_t handle, size_t max) { BRM_QUEUE(handle, b->qmax = max;) }

int32_t nortavio_brm_queueMaxItemCount(int32_t handle, size_t *output)
{
  *output = 0;
  BRM_QUEUE(handle, *output = b->qmax;)
  return m ? 0 : ERR_WRP_HANDLE;
}

int32_t nortavio_brm_queueItemCount(int32_t handle, size_t *output)
{
  *output = 0;
  BRM_QUEUE(handle, *output = b->qn;)
  return m ? 0 : ERR_WRP_HANDLE;
}

int32_t nortavio_brm_popItem(int32_t handle, NORTAVIO_BrmItem *brmItemOutput)
{
  int rc = 0;
  BRM_QUEUE(handle, if ((rc = b->qn > 0)) {
    memcpy(brmItemOutput, b->q, sizeof *brmItemOutput);
    memmove(b->q, b->q + sizeof *brmItemOutput, --b->qn * sizeof *brmItemOutput);
  })
  return m ? rc : ERR_WRP_HANDLE;
}

/* a cleared item or sector: absent (-1) where the wrapper reads a negative value so */
void nortavio_BrmItem_SectorDataBlocks_clear(NORTAVIO_BrmItem_SectorDataBlocks *sectorDataBlocks)
{ memset(sectorDataBlocks, 0, sizeof *sectorDataBlocks); }
void nortavio_BrmItem_SectorAntennas_clear(NORTAVIO_BrmItem_SectorAntennas *sectorAntennas)
{ memset(sectorAntennas, 0, sizeof *sectorAntennas); }
void nortavio_BrmItem_SectorInput_clear(NORTAVIO_BrmItem_SectorInput *sectorInput)
{ *sectorInput = (NORTAVIO_BrmItem_SectorInput){ 0, -1 }; }
void nortavio_BrmItem_SectorMac_clear(NORTAVIO_BrmItem_SectorMac *sectorMac)
{ memset(sectorMac, 0, sizeof *sectorMac); }
void nortavio_BrmItem_SectorScannerId_clear(NORTAVIO_BrmItem_SectorScannerId *sectorScannerId)
{ memset(sectorScannerId, 0, sizeof *sectorScannerId); sectorScannerId->m_type = -1; }
void nortavio_BrmItem_SectorDirection_clear(NORTAVIO_BrmItem_SectorDirection *sectorDirection)
{ sectorDirection->m_direction = -1; }

void nortavio_TagItem_clear(NORTAVIO_TagItem *tagItem);
void nortavio_BrmItem_clear(NORTAVIO_BrmItem *brmItem)
{
  memset(brmItem, 0, sizeof *brmItem);
  nortavio_TagItem_clear(&brmItem->m_tag);
  brmItem->m_dateTime = (NORTAVIO_DateTime){ -1, -1, -1, -1, -1, -1, -1 };
  nortavio_BrmItem_SectorInput_clear(&brmItem->m_input);
  nortavio_BrmItem_SectorScannerId_clear(&brmItem->m_scannerId);
  nortavio_BrmItem_SectorDirection_clear(&brmItem->m_direction);
}
