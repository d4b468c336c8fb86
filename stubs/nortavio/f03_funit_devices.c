/* f03_funit_devices.c: stands in for the commands of libnortavio-funit-c-api.so's function units (the HF muxes,
 * dynamic and static HF antennas, the splitter, the UHF mux and antenna). A command reaches a unit when the
 * reader is connected, the field has a unit of the element's type at the element's path (and one of every mux
 * or dynamic antenna above it), and DC power is on along the way (reader RF channel, UHF mux out channel); else
 * it fails with InvalidUnitAddress or UnexpectedUnitType. A unit's state (selected channels, tuner, config)
 * starts from the field at first contact and stays with its element. Selecting an antenna switches every mux
 * above it to its channel; resetting a mux clears its selection (and a UHF mux's DC switches).
 * Dynamic antennas: commands other than detect, tunerAddress and selectAntenna go to the tuner address in use
 * (useTunerAddress) and reach only a tuner at that address. startTuning sets the capacities that tune it;
 * retune does so only from capacities within 32 of them; getAntennaValues gives the last cycle's values, with
 * per capacity 0 (tuned), 1 (off by up to 16) or 2 (off by more) in bits 0-1 and 2-3, bit 4 and 5 when any is
 * 1 or 2, bit 7 in tuner mode (setMode 1; 0 is antenna-switch mode), phi the capacities' distance from tuned.
 * changeTunerAddress changes the tuner's address, storeSettings keeps it over resetCpu. */
#include "funit.h"
#include <strings.h>

#define BIT(t) (1u << (t))
#define MUX1 BIT(FU_HFMUX)
#define EL(handle, p, mask, ...) \
  SIM_LOCK(); \
  fu_mod *x = fu_get(handle); \
  fu_el *e = x ? fu_el_of(x, p) : NULL; \
  const sim_rec *r = NULL; \
  int rc = !x ? ERR_WRP_HANDLE : e && (BIT(e->type) & (mask)) ? 0 : fu_result(x, ERR_WRP_POINTER, "no such unit"); \
  if (!rc) { __VA_ARGS__ } \
  (void)r; \
  SIM_UNLOCK(); \
  return rc;

static bool active(const fu_el *u) { return u->type != FU_SPLITTER && u->type != FU_HFANTSTATIC && u->type != FU_UHFANT; }

/* 0 when e answers, with its field record in *rec, or the code it fails with */
static int reach(fu_mod *x, fu_el *e, const sim_rec **rec)
{
  if (!fu_reader(x)) return x->lastError;
  for (fu_el *u = e; u; u = u->parent) {
    size_t ch[256], n;
    char at[1024];
    fu_path(u, ch, &n, at);
    const sim_rec *f = fu_find(x, "funit", at);
    const char *t = f ? sim_attr(f, "type") : NULL;
    if (u == e) *rec = f;
    if (active(u) && !f) return fu_result(x, FU_ADDRESS, "no unit answers at %s", at);
    if (active(u) && (!t || strcasecmp(t, u->name)))
      return fu_result(x, FU_UNEXPECTED, "%s answers at %s, not %s", t ? t : "a unit", at, u->name);
    if (u->parent ? u->parent->dcOff[u->chan] : x->dcOff[u->chan])
      return fu_result(x, FU_ADDRESS, "no DC power reaches %s", at);
  }
  if (!e->init && *rec) {
    e->init = true;
    sim_attr_hex(*rec, "cfg", e->cfg, FU_CFG);
    e->tuner = e->stored = (size_t)sim_attr_int(*rec, "tuner", 1);
    const char *tn = sim_attr(*rec, "tune");
    if (!tn || sscanf(tn, "%u:%u", &e->t1, &e->t2) != 2) e->t1 = e->t2 = 128;
  }
  return fu_result(x, 0, NULL);
}

static int tuner(fu_mod *x, fu_el *e, const sim_rec **rec)
{
  int rc = reach(x, e, rec);
  return rc || e->use == e->tuner ? rc : fu_result(x, FU_ADDRESS, "no tuner answers at address %zu", e->use);
}

static int firmware(fu_mod *x, fu_el *e, NORTAVIO_FunctionUnit_FunitFirmwareVersion *v)
{
  const sim_rec *r;
  int rc = reach(x, e, &r), major = 1, minor = 0;
  if (rc) return rc;
  const char *fw = sim_attr(r, "fw");
  if (fw) sscanf(fw, "%d.%d", &major, &minor);
  *v = (NORTAVIO_FunctionUnit_FunitFirmwareVersion){ e->type == FU_HFANTDYN ? 11 : e->type == FU_UHFMUX ? 12 : e->outs == 5 ? 16 : 10,
        major, minor, (int)sim_attr_int(r, "hw", 0), (int)sim_attr_int(r, "dip", 0) };
  return 0;
}

static int select_(fu_mod *x, fu_el *e)
{
  const sim_rec *r;
  int rc = reach(x, e, &r);
  for (fu_el *u = e; !rc && u->parent; u = u->parent)
    if (u->parent->type != FU_SPLITTER) u->parent->cur[u->parent->type == FU_HFMUXDUAL && u->chan > 4] = u->chan;
  return rc;
}

static void *child(int32_t handle, void *p, unsigned mask, size_t ch)
{
  SIM_LOCK();
  fu_mod *x = fu_get(handle);
  fu_el *e = x ? fu_el_of(x, p) : NULL, *k = e && (BIT(e->type) & mask) && ch >= 1 && ch <= e->outs ? e->kid[ch] : NULL;
  SIM_UNLOCK();
  return k;
}

static uint32_t dist(uint32_t a, uint32_t b) { return a > b ? a - b : b - a; }

/* a tuning cycle: from the capacities within reach of tuned (all when calibrating), the values it leaves */
static void cycle(fu_el *e, const sim_rec *r, uint32_t reach)
{
  if (dist(e->c1, e->t1) <= reach && dist(e->c2, e->t2) <= reach) e->c1 = e->t1, e->c2 = e->t2;
  uint32_t d1 = dist(e->c1, e->t1), d2 = dist(e->c2, e->t2);
  int s1 = !d1 ? 0 : d1 <= 16 ? 1 : 2, s2 = !d2 ? 0 : d2 <= 16 ? 1 : 2;
  e->last = (NORTAVIO_FunctionUnit_FunitHfAntValues){ e->c1, e->c2, (uint32_t)sim_attr_int(r, "r", 50), d1 + d2,
    s1 | s2 << 2 | ((s1 | s2) & 1) << 4 | ((s1 | s2) & 2) << 4 | (e->mode ? 0x80 : 0) };
}

int32_t nortavio_FunctionUnit_FunitHfAntDynamic_firmwareVersion(int32_t m_extModuleHandle, void *instanceHandle, NORTAVIO_FunctionUnit_FunitFirmwareVersion *output)
{ EL(m_extModuleHandle, instanceHandle, BIT(FU_HFANTDYN), rc = tuner(x, e, &r); if (!rc) rc = firmware(x, e, output);) }

void nortavio_FunctionUnit_FunitHfAntDynamic_useTunerAddress(int32_t extModuleHandle, void *instanceHandle, size_t tunerAddr)
{
  SIM_LOCK();
  fu_mod *x = fu_get(extModuleHandle);
  fu_el *e = x ? fu_el_of(x, instanceHandle) : NULL;
  if (e && e->type == FU_HFANTDYN) e->use = tunerAddr;
  SIM_UNLOCK();
}

int32_t nortavio_FunctionUnit_FunitHfAntDynamic_tunerAddress(int32_t extModuleHandle, void *instanceHandle, size_t *output)
{ *output = 0; EL(extModuleHandle, instanceHandle, BIT(FU_HFANTDYN), rc = reach(x, e, &r); if (!rc) *output = e->tuner;) }

int32_t nortavio_FunctionUnit_FunitHfAntDynamic_selectAntenna(int32_t extModuleHandle, void *instanceHandle)
{ EL(extModuleHandle, instanceHandle, BIT(FU_HFANTDYN), rc = select_(x, e);) }

int32_t nortavio_FunctionUnit_FunitHfAntDynamic_resetCpu(int32_t extModuleHandle, void *instanceHandle)
{
  EL(extModuleHandle, instanceHandle, BIT(FU_HFANTDYN), rc = tuner(x, e, &r);
     if (!rc) e->tuner = e->stored, e->mode = 1, e->last.m_tuningState = -1;)
}

int32_t nortavio_FunctionUnit_FunitHfAntDynamic_setCapacities(int32_t extModuleHandle, void *instanceHandle, uint32_t c1, uint32_t c2)
{ EL(extModuleHandle, instanceHandle, BIT(FU_HFANTDYN), rc = tuner(x, e, &r); if (!rc) e->c1 = c1, e->c2 = c2;) }

int32_t nortavio_FunctionUnit_FunitHfAntDynamic_getAntennaValues(int32_t extModuleHandle, void *instanceHandle, NORTAVIO_FunctionUnit_FunitHfAntValues *values)
{ EL(extModuleHandle, instanceHandle, BIT(FU_HFANTDYN), rc = tuner(x, e, &r); if (!rc) *values = e->last;) }

int32_t nortavio_FunctionUnit_FunitHfAntDynamic_setOutputs(int32_t extModuleHandle, void *instanceHandle, uint32_t outputs)
{ EL(extModuleHandle, instanceHandle, BIT(FU_HFANTDYN), rc = tuner(x, e, &r);) }

int32_t nortavio_FunctionUnit_FunitHfAntDynamic_retune(int32_t extModuleHandle, void *instanceHandle)
{ EL(extModuleHandle, instanceHandle, BIT(FU_HFANTDYN), rc = tuner(x, e, &r); if (!rc) cycle(e, r, 32);) }

int32_t nortavio_FunctionUnit_FunitHfAntDynamic_startTuning(int32_t extModuleHandle, void *instanceHandle)
{ EL(extModuleHandle, instanceHandle, BIT(FU_HFANTDYN), rc = tuner(x, e, &r); if (!rc) cycle(e, r, UINT32_MAX);) }

int32_t nortavio_FunctionUnit_FunitHfAntDynamic_detect(int32_t extModuleHandle, void *instanceHandle)
{ EL(extModuleHandle, instanceHandle, BIT(FU_HFANTDYN), rc = reach(x, e, &r);) }

int32_t nortavio_FunctionUnit_FunitHfAntDynamic_storeSettings(int32_t extModuleHandle, void *instanceHandle)
{ EL(extModuleHandle, instanceHandle, BIT(FU_HFANTDYN), rc = tuner(x, e, &r); if (!rc) e->stored = e->tuner;) }

int32_t nortavio_FunctionUnit_FunitHfAntDynamic_changeTunerAddress(int32_t extModuleHandle, void *instanceHandle, size_t newTunerAddr)
{ EL(extModuleHandle, instanceHandle, BIT(FU_HFANTDYN), rc = tuner(x, e, &r); if (!rc) e->tuner = newTunerAddr;) }

int32_t nortavio_FunctionUnit_FunitHfAntDynamic_setMode(int32_t extModuleHandle, void *instanceHandle, int32_t mode)
{
  EL(extModuleHandle, instanceHandle, BIT(FU_HFANTDYN),
     rc = mode == 0 || mode == 1 ? tuner(x, e, &r) : fu_result(x, FU_CMD, "mode %d is neither 0 nor 1", mode);
     if (!rc) e->mode = mode;)
}

int32_t nortavio_FunctionUnit_FunitHfAntStatic_selectAntenna(int32_t extModuleHandle, void *instanceHandle)
{ EL(extModuleHandle, instanceHandle, BIT(FU_HFANTSTATIC), rc = select_(x, e);) }

int32_t nortavio_FunctionUnit_FunitUhfAntStatic_selectAntenna(int32_t extModuleHandle, void *instanceHandle)
{ EL(extModuleHandle, instanceHandle, BIT(FU_UHFANT), rc = select_(x, e);) }

int32_t nortavio_FunctionUnit_FunitHfMuxDual_firmwareVersion(int32_t m_extModuleHandle, void *instanceHandle, NORTAVIO_FunctionUnit_FunitFirmwareVersion *output)
{ EL(m_extModuleHandle, instanceHandle, BIT(FU_HFMUXDUAL), rc = firmware(x, e, output);) }

void *nortavio_FunctionUnit_FunitHfMuxDual_child(int32_t extModuleHandle, void *instanceHandle, size_t outChannel)
{ return child(extModuleHandle, instanceHandle, BIT(FU_HFMUXDUAL), outChannel); }

int32_t nortavio_FunctionUnit_FunitHfMuxDual_outChannelPairCount(int32_t extModuleHandle, void *instanceHandle, size_t *output)
{ *output = 0; EL(extModuleHandle, instanceHandle, BIT(FU_HFMUXDUAL), *output = e->outs / 2;) }

int32_t nortavio_FunctionUnit_FunitHfMuxDual_currentOutChannel1(int32_t extModuleHandle, void *instanceHandle, size_t *output)
{ *output = 0; EL(extModuleHandle, instanceHandle, BIT(FU_HFMUXDUAL), rc = reach(x, e, &r); if (!rc) *output = e->cur[0];) }

int32_t nortavio_FunctionUnit_FunitHfMuxDual_currentOutChannel2(int32_t extModuleHandle, void *instanceHandle, size_t *output)
{ *output = 0; EL(extModuleHandle, instanceHandle, BIT(FU_HFMUXDUAL), rc = reach(x, e, &r); if (!rc) *output = e->cur[1];) }

int32_t nortavio_FunctionUnit_FunitHfMuxDual_resetCpu(int32_t extModuleHandle, void *instanceHandle)
{ EL(extModuleHandle, instanceHandle, BIT(FU_HFMUXDUAL), rc = reach(x, e, &r); if (!rc) e->cur[0] = e->cur[1] = 0;) }

int32_t nortavio_FunctionUnit_FunitHfMuxDual_detect(int32_t extModuleHandle, void *instanceHandle)
{ EL(extModuleHandle, instanceHandle, BIT(FU_HFMUXDUAL), rc = reach(x, e, &r);) }

int32_t nortavio_FunctionUnit_FunitHfMuxSingle_firmwareVersion(int32_t m_extModuleHandle, void *instanceHandle, NORTAVIO_FunctionUnit_FunitFirmwareVersion *output)
{ EL(m_extModuleHandle, instanceHandle, MUX1, rc = firmware(x, e, output);) }

void *nortavio_FunctionUnit_FunitHfMuxSingle_child(int32_t extModuleHandle, void *instanceHandle, size_t outChannel)
{ return child(extModuleHandle, instanceHandle, MUX1, outChannel); }

int32_t nortavio_FunctionUnit_FunitHfMuxSingle_outChannelCount(int32_t extModuleHandle, void *instanceHandle, size_t *output)
{ *output = 0; EL(extModuleHandle, instanceHandle, MUX1, *output = e->outs;) }

int32_t nortavio_FunctionUnit_FunitHfMuxSingle_currentOutChannel(int32_t extModuleHandle, void *instanceHandle, size_t *output)
{ *output = 0; EL(extModuleHandle, instanceHandle, MUX1, rc = reach(x, e, &r); if (!rc) *output = e->cur[0];) }

int32_t nortavio_FunctionUnit_FunitHfMuxSingle_resetCpu(int32_t extModuleHandle, void *instanceHandle)
{ EL(extModuleHandle, instanceHandle, MUX1, rc = reach(x, e, &r); if (!rc) e->cur[0] = 0;) }

int32_t nortavio_FunctionUnit_FunitHfMuxSingle_detect(int32_t extModuleHandle, void *instanceHandle)
{ EL(extModuleHandle, instanceHandle, MUX1, rc = reach(x, e, &r);) }

/* configuration: 8 pages of 16 bytes */
int32_t nortavio_FunctionUnit_FunitHfMuxSingle_readConfig(int32_t extModuleHandle, void *instanceHandle, size_t page, void *data)
{
  EL(extModuleHandle, instanceHandle, MUX1,
     rc = page < FU_CFG / 16 ? reach(x, e, &r) : fu_result(x, FU_CMD, "no config page %zu", page);
     if (!rc) sim_buf_set(data, e->cfg + page * 16, 16);)
}

int32_t nortavio_FunctionUnit_FunitHfMuxSingle_writeConfig(int32_t extModuleHandle, void *instanceHandle, size_t page, void *data)
{
  size_t n;
  const uint8_t *d = sim_buf_data(data, &n);
  EL(extModuleHandle, instanceHandle, MUX1,
     rc = page >= FU_CFG / 16 ? fu_result(x, FU_CMD, "no config page %zu", page)
        : n != 16 ? fu_result(x, FU_PAYLOAD, "a config page has 16 bytes, not %zu", n) : reach(x, e, &r);
     if (!rc) memcpy(e->cfg + page * 16, d, 16);)
}

void *nortavio_FunctionUnit_FunitHfPwrSplitter_child(int32_t extModuleHandle, void *instanceHandle, size_t outChannel)
{ return child(extModuleHandle, instanceHandle, BIT(FU_SPLITTER), outChannel); }

int32_t nortavio_FunctionUnit_FunitUhfMuxSingle_firmwareVersion(int32_t m_extModuleHandle, void *instanceHandle, NORTAVIO_FunctionUnit_FunitFirmwareVersion *output)
{ EL(m_extModuleHandle, instanceHandle, BIT(FU_UHFMUX), rc = firmware(x, e, output);) }

void *nortavio_FunctionUnit_FunitUhfMuxSingle_child(int32_t extModuleHandle, void *instanceHandle, size_t outChannel)
{ return child(extModuleHandle, instanceHandle, BIT(FU_UHFMUX), outChannel); }

int32_t nortavio_FunctionUnit_FunitUhfMuxSingle_outChannelCount(int32_t extModuleHandle, void *tagHandler, size_t *output)
{ *output = 0; EL(extModuleHandle, tagHandler, BIT(FU_UHFMUX), *output = e->outs;) }

int32_t nortavio_FunctionUnit_FunitUhfMuxSingle_currentOutChannel(int32_t extModuleHandle, void *tagHandler, size_t *output)
{ *output = 0; EL(extModuleHandle, tagHandler, BIT(FU_UHFMUX), rc = reach(x, e, &r); if (!rc) *output = e->cur[0];) }

int32_t nortavio_FunctionUnit_FunitUhfMuxSingle_setDcPowerSupply(int32_t extModuleHandle, void *tagHandler, size_t outChannel, int32_t on)
{
  EL(extModuleHandle, tagHandler, BIT(FU_UHFMUX),
     rc = outChannel >= 1 && outChannel <= e->outs ? reach(x, e, &r) : fu_result(x, FU_CMD, "no out channel %zu", outChannel);
     if (!rc) e->dcOff[outChannel] = !on;)
}

int32_t nortavio_FunctionUnit_FunitUhfMuxSingle_resetCpu(int32_t extModuleHandle, void *tagHandler)
{
  EL(extModuleHandle, tagHandler, BIT(FU_UHFMUX), rc = reach(x, e, &r);
     if (!rc) { e->cur[0] = 0; memset(e->dcOff, 0, sizeof e->dcOff); })
}

/* the forward power on the selected channel, and what comes back: the antenna there reflects refl=, an open
   channel everything (error flag 1) */
int32_t nortavio_FunctionUnit_FunitUhfMuxSingle_getPower(int32_t extModuleHandle, void *tagHandler, NORTAVIO_FunctionUnit_FunitUhfPower *power)
{
  EL(extModuleHandle, tagHandler, BIT(FU_UHFMUX), rc = reach(x, e, &r);
     if (!rc) {
       size_t ch[256], n;
       char at[1040];
       fu_path(e, ch, &n, at);
       sprintf(at + strlen(at), ".%zu", e->cur[0]);
       const sim_rec *a = fu_find(x, "funit", at);
       uint32_t fwd = e->cur[0] ? (uint32_t)sim_attr_int(r, "fwd", 2000) : 0;
       bool ant = a && sim_attr(a, "type") && !strcasecmp(sim_attr(a, "type"), "UhfAntStatic");
       *power = (NORTAVIO_FunctionUnit_FunitUhfPower){ fwd, ant ? (uint32_t)sim_attr_int(a, "refl", fwd / 50) : fwd,
                                                       e->cur[0] && !ant };
     })
}
