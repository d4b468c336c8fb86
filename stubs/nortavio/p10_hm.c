/* p10_hm.c: stands in for the reader SDK's host mode (Hm): the inventory of the tags in the connected reader's
 * field (quiet, killed and privacy tags stay silent; the transponder-type list and antenna mask of InventoryParam
 * filter), kept in a table (usage mode 1; inventory(all) starts it afresh, otherwise new tags are added) and, in
 * usage mode 2, queued as well; tag items; and the tag handlers: addressed, selected, non-addressed. */
#include "sim.h"

typedef struct hm {
  int mode;
  NORTAVIO_TagItem *table, *queue;
  uint32_t *types;
  size_t n, qn, qmax;
} hm;

static hm *hm_of(sim_module *m)
{
  hm *h = m->ext[SIM_P10];
  if (!h) {
    h = sim_ext(&m->ext[SIM_P10], sizeof *h);
    h->mode = 1;
    h->qmax = 1000;
  }
  return h;
}

#define HM(handle, ...) \
  SIM_LOCK(); \
  sim_module *m = sim_module_get(handle); \
  if (!m) { SIM_UNLOCK(); return ERR_WRP_HANDLE; } \
  hm *h = hm_of(m); \
  __VA_ARGS__

static bool wanted(const sim_tag *t, const NORTAVIO_InventoryParam *p)
{
  bool type = !(p->m_mode & 0x08);
  for (size_t i = 0; i < p->m_trListSize && i < 2; i++) type = type || p->m_trList[i] == t->trType;
  if (!type || !(p->m_mode & 0x10) || !p->m_antennas) return type;
  if (!t->rssiCount) return p->m_antennas & 1;
  for (size_t i = 0; i < t->rssiCount; i++)
    if (t->rssi[i].m_antennaNumber >= 1 && t->rssi[i].m_antennaNumber <= 8 &&
        (p->m_antennas & (1u << (t->rssi[i].m_antennaNumber - 1))))
      return true;
  return false;
}

int32_t nortavio_hm_inventory(int32_t handle, int32_t all, NORTAVIO_InventoryParam *param)
{
  HM(handle);
  sim_reader *r = sim_module_reader(m);
  int rc = ST_NO_TAG;
  if (!r) rc = sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected");
  if (r && all) h->n = 0;
  sim_field *f = sim_field_get();
  for (size_t i = 0; r && i < f->ntags; i++) {
    sim_tag *t = &f->tags[i];
    if (!sim_tag_sees(t, r) || t->state == TAG_QUIET || t->privacy || !wanted(t, param)) continue;
    rc = 0;
    NORTAVIO_TagItem it;
    sim_tag_item(t, &it);
    size_t j = 0;
    while (j < h->n && (h->table[j].m_iddSize != it.m_iddSize || memcmp(h->table[j].m_idd, it.m_idd, it.m_iddSize))) j++;
    if (j < h->n) continue;
    h->table = realloc(h->table, (h->n + 1) * sizeof it);
    h->types = realloc(h->types, (h->n + 1) * sizeof *h->types);
    h->types[h->n] = t->tt->th;
    h->table[h->n++] = it;
    if (h->mode == 2 && h->qn < h->qmax) {
      h->queue = realloc(h->queue, (h->qn + 1) * sizeof it);
      h->queue[h->qn++] = it;
    }
  }
  if (r) sim_result(m, rc, NULL);
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_hm_setUsageMode(int32_t handle, int32_t usageMode)
{
  HM(handle, int rc = usageMode == 1 || usageMode == 2 ? (h->mode = usageMode, 0) : ERR_COMMAND_PARAMETER;
     SIM_UNLOCK(); return rc;)
}

int32_t nortavio_hm_itemCount(int32_t handle, size_t *output)
{
  *output = 0;
  HM(handle, *output = h->n; SIM_UNLOCK(); return 0;)
}

int32_t nortavio_hm_getTagHandlerType(int32_t handle, size_t itemIndex, uint32_t *output)
{
  *output = 0;
  HM(handle, int rc = itemIndex < h->n ? (*output = h->types[itemIndex], 0) : ERR_WRP_INDEX; SIM_UNLOCK(); return rc;)
}

int32_t nortavio_hm_tagItem(int32_t handle, size_t itemIndex, NORTAVIO_TagItem *tagItemOutput)
{
  HM(handle, int rc = itemIndex < h->n ? (*tagItemOutput = h->table[itemIndex], 0) : ERR_WRP_INDEX;
     SIM_UNLOCK(); return rc;)
}

int32_t nortavio_hm_popItem(int32_t handle, NORTAVIO_TagItem *tagItemOutput)
{
  HM(handle, int rc = h->qn > 0;
     if (rc) { *tagItemOutput = h->queue[0]; memmove(h->queue, h->queue + 1, --h->qn * sizeof *h->queue); }
     SIM_UNLOCK(); return rc;)
}

void nortavio_hm_clearQueue(int32_t handle)
{
  SIM_LOCK();
  sim_module *m = sim_module_get(handle);
  if (m) hm_of(m)->qn = 0;
  SIM_UNLOCK();
}

void nortavio_hm_setQueueMaxItemCount(int32_t handle, size_t max)
{
  SIM_LOCK();
  sim_module *m = sim_module_get(handle);
  if (m) hm_of(m)->qmax = max;
  SIM_UNLOCK();
}

int32_t nortavio_hm_queueMaxItemCount(int32_t handle, size_t *output)
{
  *output = 0;
  HM(handle, *output = h->qmax; SIM_UNLOCK(); return 0;)
}

int32_t nortavio_hm_queueItemCount(int32_t handle, size_t *output)
{
  *output = 0;
  HM(handle, *output = h->qn; SIM_UNLOCK(); return 0;)
}

/* the tag an item names in the connected reader's field */
static int item_tag(sim_module *m, const NORTAVIO_TagItem *it, sim_tag **t)
{
  sim_reader *r = sim_module_reader(m);
  *t = r ? sim_tag_find(r, it->m_idd, it->m_iddSize < 96 ? it->m_iddSize : 96) : NULL;
  if (!r) return sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected");
  return *t ? 0 : sim_result(m, ST_NO_TAG, NULL);
}

int32_t nortavio_hm_createTagHandler(int32_t handle, NORTAVIO_TagItem *tagItem, void **tagHandlerOutput)
{
  sim_tag *t;
  *tagHandlerOutput = NULL;
  HM(handle, (void)h; int rc = item_tag(m, tagItem, &t);
     if (rc == ST_NO_TAG) rc = sim_result(m, ERR_WRP_TAG_HANDLER, "the tag is not in the field");
     if (!rc) *tagHandlerOutput = sim_th_new(m, t, t->tt->th, TH_ADDRESSED);
     SIM_UNLOCK(); return rc;)
}

int32_t nortavio_hm_select(int32_t handle, NORTAVIO_TagItem *tagItem, int32_t tagDriver, void **tagHandlerOutput)
{
  /* the handler type each TagDriverForSelect asks for */
  static const uint32_t drivers[] = { 0, 0x32, 0x2B, 0x2C, 0x2D, 0x34, 0x2E, 0x35, 0x36, 0x33, 0x29, 0x2A };
  sim_tag *t;
  *tagHandlerOutput = NULL;
  HM(handle, (void)h; int rc = item_tag(m, tagItem, &t);
     if (!rc && (tagDriver < 0 || tagDriver > 11 || (tagDriver && t->trType != 4 && t->trType != 5)))
       rc = sim_result(m, ERR_COMMAND_PARAMETER, "tag driver %d does not fit the tag", tagDriver);
     if (!rc) {
       sim_field *f = sim_field_get();
       for (size_t i = 0; i < f->ntags; i++)
         if (f->tags[i].state == TAG_SELECTED) f->tags[i].state = TAG_READY;
       t->state = TAG_SELECTED;
       *tagHandlerOutput = sim_th_new(m, t, tagDriver ? drivers[tagDriver] : t->tt->th, TH_SELECTED);
     }
     SIM_UNLOCK(); return rc;)
}

int32_t nortavio_hm_createNonAddressedTagHandler(int32_t handle, uint32_t tagHandlerType, void **tagHandlerOutput)
{
  *tagHandlerOutput = NULL;
  HM(handle, (void)h; int rc = sim_ttype_by(tagHandlerType) ? 0 : ERR_WRP_TAG_HANDLER;
     if (!rc) *tagHandlerOutput = sim_th_new(m, NULL, tagHandlerType, TH_NONADDRESSED);
     SIM_UNLOCK(); return rc;)
}

void nortavio_destroyTagHandler(void *tagHandler) { free(tagHandler); }

void nortavio_TagItem_clear(NORTAVIO_TagItem *tagItem)
{
  memset(tagItem, 0, sizeof *tagItem);
  tagItem->m_trType = tagItem->m_iso15693_Afi = tagItem->m_iso15693_DsfId = tagItem->m_iso15693_NewAfi = -1;
  tagItem->mfrCode = tagItem->epcC1G2_TagModelNumber = tagItem->epcC1G2_MaskDesignerID = -1;
}

int32_t nortavio_TagItem_isValid(const NORTAVIO_TagItem *tagItem) { return tagItem->m_iddSize > 0; }
