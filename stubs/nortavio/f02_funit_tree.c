/* f02_funit_tree.c: stands in for the function-unit tree of libnortavio-funit-c-api.so (Funit, FunitElement,
 * FunitAddress, FunitFirmwareVersion and the element lists): the units the caller declares under a reader RF
 * channel or under an out channel of a mux or splitter, kept per extension module until removeAllUnits or its
 * destroy; where each sits (address, path, parent); the reader's RF channels and their DC power. HF units go
 * under HF units on HF readers, UHF units under UHF units on UHF readers. Mux out channels count from 1: 8 on
 * the 1:8 muxes, 5 on the 1:5, 8 on the dual 1:4 (4 pairs: 1-4 primary, 5-8 secondary), 2 on the splitter.
 * An address's description: "F" and the reader RF channel, "0000", then per out channel below it a 2-byte
 * word, low byte first ("F1000003000500" for 1.3.5). Which units answer is the field's (f01_funit_module.c). */
#include "funit.h"
#include <strings.h>

typedef struct fu_list { void **v; size_t n; } fu_list;

static void push(fu_list *l, void *e)
{
  l->v = realloc(l->v, (l->n + 1) * sizeof *l->v);
  l->v[l->n++] = e;
}

static fu_el *top(fu_mod *x, size_t ch)
{
  for (size_t i = 0; i < x->nels; i++)
    if (!x->els[i]->parent && x->els[i]->chan == ch) return x->els[i];
  return NULL;
}

static size_t channels(const sim_reader *r)
{
  long n = sim_attr_int(r->rec, "rfchannels", 1);
  return n < 1 ? 1 : n > FU_CHANNELS ? FU_CHANNELS : (size_t)n;
}

static void *create(int32_t handle, size_t ch, void *parent, int type, const char *name, size_t outs)
{
  SIM_LOCK();
  fu_mod *x = fu_get(handle);
  fu_el *p = x ? fu_el_of(x, parent) : NULL, *e = NULL;
  bool uhf = type >= FU_UHFMUX;
  size_t depth = 0;
  for (fu_el *u = p; u; u = u->parent) depth++;
  int rc = !x ? ERR_WRP_HANDLE : parent && !p ? fu_result(x, ERR_WRP_POINTER, "no such parent element") : 0;
  sim_reader *r = !rc && !parent ? fu_reader(x) : NULL;
  if (rc || (!parent && !r)) ;
  else if (!parent && (ch < 1 || ch > channels(r)))
    rc = fu_result(x, FU_PARENT_CHANNEL, "the reader has RF channels 1 to %zu", channels(r));
  else if (!parent && r->type && sim_readertype_uhf(r->type) != uhf)
    rc = fu_result(x, FU_PARENT_TYPE, "%s on an %s reader", name, uhf ? "HF" : "UHF");
  else if (!parent && top(x, ch)) rc = fu_result(x, FU_OCCUPIED, "reader RF channel %zu is taken", ch);
  else if (p && (!p->outs || (p->type >= FU_UHFMUX) != uhf || depth > 250))
    rc = fu_result(x, FU_PARENT_TYPE, "%s takes no %s", p->name, name);
  else if (p && (ch < 1 || ch > p->outs)) rc = fu_result(x, FU_PARENT_CHANNEL, "%s has out channels 1 to %zu", p->name, p->outs);
  else if (p && p->kid[ch]) rc = fu_result(x, FU_OCCUPIED, "out channel %zu of %s is taken", ch, p->name);
  else {
    e = calloc(1, sizeof *e);
    *e = (fu_el){ .type = type, .name = name, .outs = outs, .chan = ch, .parent = p, .mode = 1,
                  .last = { UINT32_MAX, UINT32_MAX, UINT32_MAX, UINT32_MAX, -1 } };
    if (p) p->kid[ch] = e;
    x->els = realloc(x->els, (x->nels + 1) * sizeof *x->els);
    x->els[x->nels++] = e;
    fu_result(x, 0, NULL);
  }
  SIM_UNLOCK();
  return e;
}

#define CREATE(fn, type, name, outs) \
  void *nortavio_FunctionUnit_Funit_##fn(int32_t handle, size_t parentChannel, void *parentElement) \
  { return create(handle, parentChannel, parentElement, type, name, outs); }
CREATE(createHfMuxSingle_1to8, FU_HFMUX, "HfMuxSingle_1to8", 8)
CREATE(createHfMuxSingle_1to5, FU_HFMUX, "HfMuxSingle_1to5", 5)
CREATE(createHfMuxDual_1to4, FU_HFMUXDUAL, "HfMuxDual_1to4", 8)
CREATE(createHfPwrSplitter, FU_SPLITTER, "HfPwrSplitter", 2)
CREATE(createHfAntDynamic, FU_HFANTDYN, "HfAntDynamic", 0)
CREATE(createHfAntStatic, FU_HFANTSTATIC, "HfAntStatic", 0)
CREATE(createUhfMuxSingle_1to8, FU_UHFMUX, "UhfMuxSingle_1to8", 8)
CREATE(createUhfAntStatic, FU_UHFANT, "UhfAntStatic", 0)

int32_t nortavio_FunctionUnit_createFunitElementList(void **safeHandle)
{ *safeHandle = calloc(1, sizeof(fu_list)); return *safeHandle ? 0 : ERR_OUT_OF_MEMORY; }

void nortavio_FunctionUnit_destroyFunitElementList(void *listPtr)
{
  if (listPtr) free(((fu_list *)listPtr)->v);
  free(listPtr);
}

int32_t nortavio_FunctionUnit_FunitElementList_get(void *list, size_t index, void **outputElementPtr)
{
  fu_list *l = list;
  *outputElementPtr = l && index < l->n ? l->v[index] : NULL;
  return l && index < l->n ? 0 : ERR_WRP_INDEX;
}

size_t nortavio_FunctionUnit_FunitElementList_size(void *list) { return list ? ((fu_list *)list)->n : 0; }

#define MOD(handle, ...) \
  SIM_LOCK(); \
  fu_mod *x = fu_get(handle); \
  int rc = x ? 0 : ERR_WRP_HANDLE; \
  if (x) { __VA_ARGS__ } \
  SIM_UNLOCK(); \
  return rc;

static void tree(fu_el *e, fu_list *l, bool antennas, char *s)
{
  if (!e) return;
  if (!antennas || e->type == FU_HFANTDYN || e->type == FU_HFANTSTATIC || e->type == FU_UHFANT) push(l, e);
  if (s) {
    size_t ch[256], n;
    char at[1024];
    fu_path(e, ch, &n, at);
    snprintf(s + strlen(s), 65536 - strlen(s), "%s %s", at, e->name);
    if (e->outs && e->type != FU_SPLITTER) snprintf(s + strlen(s), 65536 - strlen(s), " selected %zu", e->cur[0]);
    if (e->type == FU_HFMUXDUAL) snprintf(s + strlen(s), 65536 - strlen(s), ",%zu", e->cur[1]);
    for (size_t c = 1; c <= e->outs; c++)
      if (e->dcOff[c]) snprintf(s + strlen(s), 65536 - strlen(s), " DC off at %zu", c);
    snprintf(s + strlen(s), 65536 - strlen(s), "\n");
  }
  for (size_t c = 1; c <= e->outs; c++) tree(e->kid[c], l, antennas, s);
}

int32_t nortavio_FunctionUnit_funit_summary(int32_t handle, void *nortavioStringBuffer)
{
  MOD(handle,
    char *s = calloc(1, 65536);
    fu_list l = { 0 };
    for (size_t c = 1; c <= FU_CHANNELS; c++) {
      if (x->dcOff[c]) snprintf(s + strlen(s), 65536 - strlen(s), "reader RF channel %zu: DC off\n", c);
      tree(top(x, c), &l, false, s);
    }
    sim_strbuf_set(nortavioStringBuffer, s);
    free(s);
    free(l.v);)
}

void *nortavio_FunctionUnit_Funit_firstParent(int32_t handle, size_t channel)
{
  SIM_LOCK();
  fu_mod *x = fu_get(handle);
  fu_el *e = x ? top(x, channel) : NULL;
  SIM_UNLOCK();
  return e;
}

int32_t nortavio_FunctionUnit_Funit_allAntennas(int32_t handle, void *funitElementList)
{ MOD(handle, for (size_t c = 1; c <= FU_CHANNELS; c++) tree(top(x, c), funitElementList, true, NULL);) }

int32_t nortavio_FunctionUnit_Funit_allFirstParents(int32_t handle, void *funitElementList)
{ MOD(handle, for (size_t c = 1; c <= FU_CHANNELS; c++) if (top(x, c)) push(funitElementList, top(x, c));) }

int32_t nortavio_FunctionUnit_Funit_removeAllUnits(int32_t handle)
{
  MOD(handle,
    for (size_t i = 0; i < x->nels; i++) free(x->els[i]);
    x->nels = 0;
    fu_result(x, 0, NULL);)
}

int32_t nortavio_FunctionUnit_Funit_readerRfChannelCount(int32_t handle)
{ MOD(handle, sim_reader *r = fu_reader(x); rc = r ? (int)channels(r) : x->lastError;) }

int32_t nortavio_FunctionUnit_Funit_setReaderRfChannelDcPowerSupply(int32_t handle, int32_t channel, int32_t on)
{
  MOD(handle,
    sim_reader *r = fu_reader(x);
    if (!r) rc = x->lastError;
    else if (channel < 1 || (size_t)channel > channels(r))
      rc = fu_result(x, FU_CMD, "the reader has RF channels 1 to %zu", channels(r));
    else {
      x->dcOff[channel] = !on;
      fu_result(x, 0, NULL);
    })
}

static void describe(const size_t *ch, size_t n, char *out)
{
  sprintf(out, "F%zX0000", n ? ch[0] & 0xF : 0);
  for (size_t i = 1; i < n && i < 62; i++) sprintf(out + strlen(out), "%02zX00", ch[i] & 0xFF);
}

int32_t nortavio_FunctionUnit_FunitAddress_toString(NORTAVIO_FunctionUnit_FunitAddress *address, void *nortavioStrBuf)
{
  char s[1024] = "", d[255];
  size_t n = address->m_channelsSize < 255 ? address->m_channelsSize : 255;
  for (size_t i = 0; i < n && i < 100; i++) sprintf(s + strlen(s), i ? ".%zu" : "%zu", address->m_channels[i]);
  describe(address->m_channels, n, d);
  sprintf(s + strlen(s), n ? " (%s)" : "invalid", d);
  sim_strbuf_set(nortavioStrBuf, s);
  return 0;
}

#define EL(handle, p, ...) \
  MOD(handle, fu_el *e = fu_el_of(x, p); \
      if (!e) rc = fu_result(x, ERR_WRP_POINTER, "no such element"); else { __VA_ARGS__ })

int32_t nortavio_FunctionUnit_FunitElement_address(int32_t extModuleHandle, void *instanceHandle, NORTAVIO_FunctionUnit_FunitAddress *address)
{
  EL(extModuleHandle, instanceHandle,
    char at[1024];
    memset(address, 0, sizeof *address);
    fu_path(e, address->m_channels, &address->m_channelsSize, at);
    describe(address->m_channels, address->m_channelsSize, address->m_description);)
}

int32_t nortavio_FunctionUnit_FunitElement_parentChannel(int32_t extModuleHandle, void *instanceHandle)
{ EL(extModuleHandle, instanceHandle, rc = (int)e->chan;) }

void *nortavio_FunctionUnit_FunitElement_parentElement(int32_t extModuleHandle, void *instanceHandle)
{
  SIM_LOCK();
  fu_mod *x = fu_get(extModuleHandle);
  fu_el *e = x ? fu_el_of(x, instanceHandle) : NULL;
  SIM_UNLOCK();
  return e ? e->parent : NULL;
}

int32_t nortavio_FunctionUnit_FunitElement_elementPath(int32_t handle, void *instanceHandle, void *funitElementList)
{
  EL(handle, instanceHandle,
    fu_list *l = funitElementList;
    size_t at = l->n;
    for (fu_el *u = e; u; u = u->parent) push(l, u);
    for (size_t i = at, j = l->n - 1; i < j; i++, j--) {
      void *t = l->v[i];
      l->v[i] = l->v[j];
      l->v[j] = t;
    })
}

int32_t nortavio_FunctionUnit_FunitElement_type(int32_t extModuleHandle, void *instanceHandle)
{ EL(extModuleHandle, instanceHandle, rc = e->type;) }

int32_t nortavio_FunctionUnit_FunitElement_typeToString(int32_t extModuleHandle, void *instanceHandle, char *output, size_t typeToStringLength)
{ EL(extModuleHandle, instanceHandle, rc = sim_str(output, typeToStringLength, e->name);) }

static const char *swtype(int t)
{
  return t == 10 ? "HF mux" : t == 16 ? "HF mux M5" : t == 11 ? "HF antenna tuner" : t == 12 ? "UHF mux" : "unknown";
}

int32_t nortavio_FunctionUnit_FunitFirmwareVersion_swTypeToString(NORTAVIO_FunctionUnit_FunitFirmwareVersion *fwVer, void *nortavioStrBuf)
{
  sim_strbuf_set(nortavioStrBuf, swtype(fwVer->m_swType));
  return 0;
}

int32_t nortavio_FunctionUnit_FunitFirmwareVersion_toString(NORTAVIO_FunctionUnit_FunitFirmwareVersion *fwVer, void *nortavioStrBuf)
{
  char s[128];
  snprintf(s, sizeof s, "%s firmware %d.%d, hardware revision %d, DIP switches 0x%02X", swtype(fwVer->m_swType),
           fwVer->m_fwMajorRevision, fwVer->m_fwMinorRevision, fwVer->m_hwRevision, fwVer->m_dipSwitches);
  sim_strbuf_set(nortavioStrBuf, fwVer->m_swType < 0 ? "invalid" : s);
  return 0;
}
