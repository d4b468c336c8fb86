/* f01_funit_module.c: stands in for the extension modules of libnortavio-funit-c-api.so (ExtensionModule):
 * create one on a reader module, destroy it, its last error, reader status, function-unit status and text, the
 * library version and the function-unit error texts; and the helpers the other f*.c files share (funit.h).
 *
 * Field-file records and attributes of the function units and peripheral devices (format: field.c):
 *   reader ... rfchannels=2   the reader's RF channels (default 1, at most 8)
 *   funit at=1.3 type=HfMuxSingle_1to8 fw=2.1 hw=3 dip=0 reader=R1
 *     a function unit wired to the reader: at= its channel path, the reader RF channel (from 1), then the out
 *     channel (from 1) of each unit above it; type= HfMuxSingle_1to8, HfMuxSingle_1to5, HfMuxDual_1to4,
 *     HfPwrSplitter, HfAntDynamic, HfAntStatic, UhfMuxSingle_1to8 or UhfAntStatic; reader=: only at the reader
 *     of that name (default: at every reader). Muxes and dynamic antennas answer commands, with their firmware
 *     version from fw=major.minor, hw= and dip=; splitters and static antennas are passive.
 *     HfMuxSingle: cfg= its configuration in hex (8 pages of 16 bytes).
 *     HfAntDynamic: tuner= its tuner address (default 1); tune=C1:C2 the capacities that tune it (default
 *     128:128); r= its resistance (default 50).
 *     UhfMuxSingle: fwd= the forward power on its selected channel (default 2000); UhfAntStatic: refl= the
 *     power it reflects (default fwd/50).
 *   pdevice at=rs485:3 type=PeopleCounter counts=1,2,3,4 fw=1.2.3 hw=5 reader=R1
 *     a peripheral device: at= rs232 or rs485:<bus address>; type= PeopleCounter or Led; counts= its four
 *     counters (detector 1 counters 1 and 2, detector 2 counters 1 and 2) as counted so far (rewrite the file
 *     to count people); fw=major.minor.devel, hw=, hwinfo=, dhw=, ahw=, rx=, tx= its info; interr= its
 *     internal error, rf= its RF detect, temp= (Led) its temperature. */
#include "funit.h"
#include <stdarg.h>
#include <strings.h>

static fu_mod **mods;
static size_t nmods;

static const struct { int code; const char *name; } codes[] = {
  { 0, "Ok" }, { FU_CMD, "CommandParameter" }, { FU_PAYLOAD, "PayloadLength" }, { -303, "PayloadBuilder" },
  { -304, "PayloadParser" }, { FU_PARENT_TYPE, "InvalidParentUnitType" },
  { FU_PARENT_CHANNEL, "InvalidParentUnitChannel" }, { FU_OCCUPIED, "ParentUnitChannelOccupied" },
  { FU_ADDRESS, "InvalidUnitAddress" }, { FU_UNEXPECTED, "UnexpectedUnitType" }, { -315, "UnsupportedByFirmware" },
  { -320, "AutoAddressTooLittle" }, { 0, NULL }
};

static const char *code_name(int rc)
{
  for (int i = 0; codes[i].name; i++)
    if (codes[i].code == rc) return codes[i].name;
  return sim_code_name(rc);
}

fu_mod *fu_get(int handle) { return handle > 0 && (size_t)handle <= nmods ? mods[handle - 1] : NULL; }

int fu_result(fu_mod *x, int rc, const char *fmt, ...)
{
  const char *name = code_name(rc);
  int n = snprintf(x->lastText, sizeof x->lastText, "%s (%d)%s", name ? name : "Unknown", rc, fmt ? ": " : "");
  if (fmt) {
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(x->lastText + n, sizeof x->lastText - (size_t)n, fmt, ap);
    va_end(ap);
  }
  x->lastError = rc;
  x->lastReaderStatus = rc > 0 ? rc : 0;
  x->lastFunitStatus = rc <= -300 && rc > -400 ? rc : 0;
  return rc;
}

sim_reader *fu_reader(fu_mod *x)
{
  sim_reader *r = sim_module_reader(sim_module_get(x->reader));
  if (!r) fu_result(x, ERR_UNKNOWN_READER_TYPE, "the reader module is not connected");
  return r;
}

const sim_rec *fu_find(fu_mod *x, const char *kind, const char *at)
{
  sim_reader *r = sim_module_reader(sim_module_get(x->reader));
  sim_field *f = sim_field_get();
  for (size_t i = 0; r && i < f->nrecs; i++) {
    const sim_rec *c = &f->recs[i];
    const char *only = sim_attr(c, "reader"), *a = sim_attr(c, "at");
    if (!strcasecmp(c->kind, kind) && a && !strcasecmp(a, at) && (!only || !strcasecmp(only, r->name))) return c;
  }
  return NULL;
}

fu_el *fu_el_of(fu_mod *x, void *p)
{
  for (size_t i = 0; p && i < x->nels; i++)
    if (x->els[i] == p) return p;
  return NULL;
}

void fu_path(const fu_el *e, size_t *ch, size_t *n, char *at)
{
  size_t d = 0;
  for (const fu_el *p = e; p; p = p->parent) d++;
  *n = d;
  for (const fu_el *p = e; p; p = p->parent) ch[--d] = p->chan;
  at[0] = 0;
  for (size_t i = 0; i < *n; i++) sprintf(at + strlen(at), i ? ".%zu" : "%zu", ch[i]);
}

int32_t nortavio_FunctionUnit_FunitErrorCode_toString(int32_t errorCode, char *buffer, size_t bufferSize)
{
  char text[64];
  const char *name = code_name(errorCode);
  snprintf(text, sizeof text, "Unknown error code %d", errorCode);
  return sim_str(buffer, bufferSize, name ? name : text);
}

int32_t nortavio_FunctionUnit_createExtensionModule(int32_t readerModuleHandle)
{
  SIM_LOCK();
  int h = ERR_WRP_HANDLE;
  if (sim_module_get(readerModuleHandle)) {
    fu_mod *x = calloc(1, sizeof *x);
    mods = realloc(mods, (nmods + 1) * sizeof *mods);
    mods[nmods++] = x;
    x->handle = h = (int)nmods;
    x->reader = readerModuleHandle;
  }
  SIM_UNLOCK();
  return h;
}

int32_t nortavio_FunctionUnit_destroyExtensionModule(int32_t handle)
{
  SIM_LOCK();
  fu_mod *x = fu_get(handle);
  if (x) {
    for (size_t i = 0; i < x->nels; i++) free(x->els[i]);
    free(x->els);
    fu_pd_free(x);
    free(x);
    mods[handle - 1] = NULL;
  }
  SIM_UNLOCK();
  return x ? 0 : ERR_WRP_HANDLE;
}

int32_t nortavio_Utility_LibInfo_libVersion(char *output, size_t libVersionLength);
int32_t nortavio_FunctionUnit_libVersion(void *nortavioStringBuffer)
{
  char v[32];
  int rc = nortavio_Utility_LibInfo_libVersion(v, sizeof v);
  if (!rc) sim_strbuf_set(nortavioStringBuffer, v);
  return rc;
}

#define MOD(handle, v) \
  SIM_LOCK(); \
  fu_mod *x = fu_get(handle); \
  int rc = x ? (v) : ERR_WRP_HANDLE; \
  SIM_UNLOCK(); \
  return rc;

int32_t nortavio_FunctionUnit_lastErrorStatusText(int32_t handle, void *nortavioStringBuffer)
{
  MOD(handle, (sim_strbuf_set(nortavioStringBuffer, x->lastText[0] ? x->lastText : "Ok (0)"), 0))
}
int32_t nortavio_FunctionUnit_lastError(int32_t handle) { MOD(handle, x->lastError) }
int32_t nortavio_FunctionUnit_lastReaderStatus(int32_t handle) { MOD(handle, x->lastReaderStatus) }
int32_t nortavio_FunctionUnit_lastFunctionUnitStatus(int32_t handle) { MOD(handle, x->lastFunitStatus) }
