/* f04_pdevice.c: stands in for the peripheral devices of libnortavio-funit-c-api.so (Pdevice, PdeviceElement,
 * PdeviceHfPeopleCounter, PdeviceLed and their records): createAllDevices finds the pdevice records of the
 * connected reader in the field (f01_funit_module.c) and keeps a device for each until removeAllDevices or the
 * module's destroy; a device answers while its record is in the field. A people counter's counters are the
 * field's counts= plus what setCounterValues or resetCpu (zero) set over the counts then; each change of them
 * found when the queue is read queues an event (the oldest goes when the queue is full, 100 by default). An LED
 * shows setOutput's mode (0, 1, 2, 4, 8 Hz or 0xFF on) and color (1-7) for holdTime milliseconds (0: until
 * changed); readDiagnostic's ledState is the mode it shows. */
#include "funit.h"
#include <strings.h>
#include <time.h>

enum { PD_COUNTER = 1, PD_LED = 3 };
typedef struct pd_dev {
  int type;
  NORTAVIO_FunctionUnit_PdeviceAddress a;
  uint32_t base[4], seen[4], last[4];
  NORTAVIO_FunctionUnit_PdeviceLedOutput out;
  struct timespec until;
} pd_dev;
typedef struct pd_state {
  pd_dev **d;
  size_t n, cursor, qn, qmax;
  NORTAVIO_FunctionUnit_PeopleCounterEventItem *q;
} pd_state;

static pd_state *pd_of(fu_mod *x)
{
  pd_state *s = x->pd;
  if (!s) {
    s = sim_ext(&x->pd, sizeof *s);
    s->qmax = 100;
  }
  return s;
}

void fu_pd_free(fu_mod *x)
{
  pd_state *s = x->pd;
  for (size_t i = 0; s && i < s->n; i++) free(s->d[i]);
  if (s) free(s->d), free(s->q);
  free(s);
}

static void at_of(const NORTAVIO_FunctionUnit_PdeviceAddress *a, char *at)
{
  if (a->m_portType == 2) sprintf(at, "rs485:%d", a->m_busAddress);
  else strcpy(at, a->m_portType == 1 ? "rs232" : "none");
}

static const sim_rec *rec_of(fu_mod *x, const pd_dev *d)
{
  char at[32];
  at_of(&d->a, at);
  return fu_find(x, "pdevice", at);
}

/* the counters a people counter has counted: the field's counts= */
static void counted(const sim_rec *r, uint32_t *c)
{
  const char *s = r ? sim_attr(r, "counts") : NULL;
  memset(c, 0, 4 * sizeof *c);
  if (s) sscanf(s, "%u,%u,%u,%u", &c[0], &c[1], &c[2], &c[3]);
}

static void counters(fu_mod *x, const pd_dev *d, uint32_t *c)
{
  counted(rec_of(x, d), c);
  for (int i = 0; i < 4; i++) c[i] = c[i] - d->seen[i] + d->base[i];
}

/* queues an event for each people counter whose counters changed */
static void poll(fu_mod *x, pd_state *s)
{
  for (size_t i = 0; i < s->n; i++) {
    pd_dev *d = s->d[i];
    uint32_t c[4];
    if (d->type != PD_COUNTER || !rec_of(x, d)) continue;
    counters(x, d, c);
    if (!memcmp(c, d->last, sizeof c)) continue;
    memcpy(d->last, c, sizeof c);
    if (!s->qmax) continue;
    if (s->qn == s->qmax) memmove(s->q, s->q + 1, --s->qn * sizeof *s->q);
    s->q = realloc(s->q, (s->qn + 1) * sizeof *s->q);
    NORTAVIO_FunctionUnit_PeopleCounterEventItem *it = &s->q[s->qn++];
    struct timespec ts;
    struct tm tm;
    clock_gettime(CLOCK_REALTIME, &ts);
    localtime_r(&ts.tv_sec, &tm);
    *it = (NORTAVIO_FunctionUnit_PeopleCounterEventItem){ d->a, { tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday,
      tm.tm_hour, tm.tm_min, tm.tm_sec, (int)(ts.tv_nsec / 1000000) }, c[0], c[1], c[2], c[3] };
  }
}

static pd_dev *dev_of(fu_mod *x, void *p)
{
  pd_state *s = pd_of(x);
  for (size_t i = 0; p && i < s->n; i++)
    if (s->d[i] == p) return p;
  return NULL;
}

#define PD(handle, ...) \
  SIM_LOCK(); \
  fu_mod *x = fu_get(handle); \
  int rc = x ? 0 : ERR_WRP_HANDLE; \
  pd_state *s = x ? pd_of(x) : NULL; \
  if (x) { __VA_ARGS__ } \
  (void)s; \
  SIM_UNLOCK(); \
  return rc;
/* a device of that type (0 any) that answers, with its field record */
#define DEV(handle, p, t, ...) \
  PD(handle, pd_dev *d = dev_of(x, p); const sim_rec *r = d ? rec_of(x, d) : NULL; \
     if (!d || (t && d->type != t)) rc = fu_result(x, ERR_WRP_POINTER, "no such device"); \
     else if (!r) rc = fu_reader(x) ? fu_result(x, FU_ADDRESS, "no device answers") : x->lastError; \
     else { fu_result(x, 0, NULL); __VA_ARGS__ })

int32_t nortavio_FunctionUnit_pdevice_createAllDevices(int32_t handle)
{
  PD(handle,
    sim_field *f = sim_field_get();
    if (!fu_reader(x)) rc = x->lastError;
    for (size_t i = 0; !rc && i < f->nrecs; i++) {
      const sim_rec *c = &f->recs[i];
      const char *at = sim_attr(c, "at"), *type = sim_attr(c, "type");
      pd_dev d = { .type = type && !strcasecmp(type, "Led") ? PD_LED : PD_COUNTER, .out = { 0, 0, 0 } };
      if (strcasecmp(c->kind, "pdevice") || !at) continue;
      d.a.m_portType = !strncasecmp(at, "rs485:", 6) ? 2 : !strcasecmp(at, "rs232") ? 1 : 0;
      d.a.m_busAddress = d.a.m_portType == 2 ? atoi(at + 6) : -1;
      bool known = !d.a.m_portType || rec_of(x, &d) != c;
      for (size_t j = 0; j < s->n; j++) known = known || !memcmp(&s->d[j]->a, &d.a, sizeof d.a);
      if (known) continue;
      counted(c, d.last);
      s->d = realloc(s->d, (s->n + 1) * sizeof *s->d);
      s->d[s->n] = malloc(sizeof d);
      *s->d[s->n++] = d;
    }
    if (!rc) fu_result(x, 0, NULL);)
}

int32_t nortavio_FunctionUnit_pdevice_removeAllDevices(int32_t handle)
{
  PD(handle, for (size_t i = 0; i < s->n; i++) free(s->d[i]); s->n = s->cursor = 0;)
}

void *nortavio_FunctionUnit_pdevice_deviceByAddress(int32_t handle, NORTAVIO_FunctionUnit_PdeviceAddress *address)
{
  SIM_LOCK();
  fu_mod *x = fu_get(handle);
  pd_state *s = x ? pd_of(x) : NULL;
  pd_dev *d = NULL;
  for (size_t i = 0; s && !d && i < s->n; i++)
    if (s->d[i]->a.m_portType == address->m_portType &&
        (address->m_portType != 2 || s->d[i]->a.m_busAddress == address->m_busAddress))
      d = s->d[i];
  SIM_UNLOCK();
  return d;
}

static void *step(int32_t handle, bool first)
{
  SIM_LOCK();
  fu_mod *x = fu_get(handle);
  pd_state *s = x ? pd_of(x) : NULL;
  if (s && first) s->cursor = 0;
  pd_dev *d = s && s->cursor < s->n ? s->d[s->cursor++] : NULL;
  SIM_UNLOCK();
  return d;
}

void *nortavio_FunctionUnit_pdevice_firstDevice(int32_t handle) { return step(handle, true); }
void *nortavio_FunctionUnit_pdevice_nextDevice(int32_t handle) { return step(handle, false); }

int32_t nortavio_FunctionUnit_pdevice_popPeopleCounterItem(int32_t handle, NORTAVIO_FunctionUnit_PeopleCounterEventItem *eventItemOutput)
{
  PD(handle, poll(x, s);
    if (s->qn) {
      *eventItemOutput = s->q[0];
      memmove(s->q, s->q + 1, --s->qn * sizeof *s->q);
      rc = 1;
    })
}

void nortavio_FunctionUnit_pdevice_clearPeopleCounterQueue(int32_t handle)
{
  SIM_LOCK();
  fu_mod *x = fu_get(handle);
  if (x) poll(x, pd_of(x)), pd_of(x)->qn = 0;
  SIM_UNLOCK();
}

void nortavio_FunctionUnit_pdevice_setPeopleCounterQueueMaxCount(int32_t handle, size_t max)
{
  SIM_LOCK();
  fu_mod *x = fu_get(handle);
  pd_state *s = x ? pd_of(x) : NULL;
  if (s && s->qn > max) memmove(s->q, s->q + (s->qn - max), max * sizeof *s->q), s->qn = max;
  if (s) s->qmax = max;
  SIM_UNLOCK();
}

int32_t nortavio_FunctionUnit_pdevice_maxPeopleCounterQueueCount(int32_t handle, size_t *output)
{ *output = 0; PD(handle, *output = s->qmax;) }

int32_t nortavio_FunctionUnit_pdevice_peopleCounterQueueCount(int32_t handle, size_t *output)
{ *output = 0; PD(handle, poll(x, s); *output = s->qn;) }

static const char *type_name(int t) { return t == PD_COUNTER ? "HfPeopleCounter" : t == PD_LED ? "Led" : "None"; }

static void addr_text(const NORTAVIO_FunctionUnit_PdeviceAddress *a, char *out)
{
  if (a->m_portType == 2) sprintf(out, "RS4xx bus address %d", a->m_busAddress);
  else strcpy(out, a->m_portType == 1 ? "RS232" : "none");
}

int32_t nortavio_FunctionUnit_pdevice_summary(int32_t handle, void *nortavioStringBuffer)
{
  PD(handle,
    char *t = calloc(s->n + 1, 128);
    for (size_t i = 0; i < s->n; i++) {
      char a[48];
      addr_text(&s->d[i]->a, a);
      sprintf(t + strlen(t), "%s: %s\n", a, type_name(s->d[i]->type));
    }
    sim_strbuf_set(nortavioStringBuffer, t);
    free(t);)
}

int32_t nortavio_FunctionUnit_PdeviceAddress_toString(NORTAVIO_FunctionUnit_PdeviceAddress *pdevAddr, void *nortavioStrBuf)
{
  char a[48];
  addr_text(pdevAddr, a);
  sim_strbuf_set(nortavioStrBuf, a);
  return 0;
}

int32_t nortavio_FunctionUnit_PdeviceElement_address(int32_t extModuleHandle, void *instanceHandle, NORTAVIO_FunctionUnit_PdeviceAddress *address)
{
  PD(extModuleHandle, pd_dev *d = dev_of(x, instanceHandle);
     if (d) *address = d->a; else rc = fu_result(x, ERR_WRP_POINTER, "no such device");)
}

int32_t nortavio_FunctionUnit_PdeviceElement_type(int32_t extModuleHandle, void *tagHandler)
{ PD(extModuleHandle, pd_dev *d = dev_of(x, tagHandler); rc = d ? d->type : fu_result(x, ERR_WRP_POINTER, "no such device");) }

int32_t nortavio_FunctionUnit_PdeviceElement_typeToString(int32_t extModuleHandle, void *tagHandler, char *output, size_t typeToStringLength)
{
  PD(extModuleHandle, pd_dev *d = dev_of(x, tagHandler);
     rc = d ? sim_str(output, typeToStringLength, type_name(d->type)) : fu_result(x, ERR_WRP_POINTER, "no such device");)
}

int32_t nortavio_FunctionUnit_PdeviceHfPcDiag_toString(NORTAVIO_FunctionUnit_PdeviceHfPcDiag *pdevHfPcDiag, void *nortavioStrBuf)
{
  char a[48], t[128];
  addr_text(&pdevHfPcDiag->m_address, a);
  snprintf(t, sizeof t, "%s: internal error %d, RF detect %d", a, pdevHfPcDiag->m_intError, pdevHfPcDiag->m_rfDetect);
  sim_strbuf_set(nortavioStrBuf, t);
  return 0;
}

static void info(const pd_dev *d, const sim_rec *r, NORTAVIO_FunctionUnit_PdeviceInfo *i)
{
  int v[3] = { 1, 0, 0 };
  if (sim_attr(r, "fw")) sscanf(sim_attr(r, "fw"), "%d.%d.%d", &v[0], &v[1], &v[2]);
  *i = (NORTAVIO_FunctionUnit_PdeviceInfo){ d->a, d->type == PD_LED ? 14 : 13, (int)sim_attr_int(r, "hw", 0), v[0], v[1],
    v[2], (int)sim_attr_int(r, "rx", 256), (int)sim_attr_int(r, "tx", 256), (int)sim_attr_int(r, "hwinfo", 0),
    (int)sim_attr_int(r, "dhw", 0), (int)sim_attr_int(r, "ahw", 0), d->a.m_portType };
}

int32_t nortavio_FunctionUnit_PdeviceHfPeopleCounter_resetCpu(int32_t extModuleHandle, void *tagHandler)
{ DEV(extModuleHandle, tagHandler, PD_COUNTER, counted(r, d->seen); memset(d->base, 0, sizeof d->base);) }

int32_t nortavio_FunctionUnit_PdeviceHfPeopleCounter_readInfo(int32_t extModuleHandle, void *tagHandler, NORTAVIO_FunctionUnit_PdeviceInfo *i)
{ DEV(extModuleHandle, tagHandler, PD_COUNTER, info(d, r, i);) }

int32_t nortavio_FunctionUnit_PdeviceHfPeopleCounter_readDiagnostic(int32_t extModuleHandle, void *tagHandler, NORTAVIO_FunctionUnit_PdeviceHfPcDiag *diag)
{
  DEV(extModuleHandle, tagHandler, PD_COUNTER,
      *diag = (NORTAVIO_FunctionUnit_PdeviceHfPcDiag){ d->a, (int)sim_attr_int(r, "interr", 0), (int)sim_attr_int(r, "rf", 0) };)
}

int32_t nortavio_FunctionUnit_PdeviceHfPeopleCounter_getCounterValues(int32_t extModuleHandle, void *tagHandler, NORTAVIO_FunctionUnit_PdevicePeopleCounterValues *values)
{
  DEV(extModuleHandle, tagHandler, PD_COUNTER, uint32_t c[4]; counters(x, d, c);
      *values = (NORTAVIO_FunctionUnit_PdevicePeopleCounterValues){ d->a, c[0], c[1], c[2], c[3] };)
}

int32_t nortavio_FunctionUnit_PdeviceHfPeopleCounter_setCounterValues(int32_t extModuleHandle, void *tagHandler, NORTAVIO_FunctionUnit_PdevicePeopleCounterValues *values)
{
  DEV(extModuleHandle, tagHandler, PD_COUNTER, poll(x, s); counted(r, d->seen);
      uint32_t v[4] = { values->m_detector1Counter1, values->m_detector1Counter2, values->m_detector2Counter1,
                        values->m_detector2Counter2 };
      memcpy(d->base, v, sizeof v);
      memcpy(d->last, v, sizeof v);)
}

static const char *swtype(int t) { return t == 13 ? "HF people counter" : t == 14 ? "LED" : "unknown"; }

int32_t nortavio_FunctionUnit_PdeviceInfo_swTypeToString(NORTAVIO_FunctionUnit_PdeviceInfo *fwVer, void *nortavioStrBuf)
{
  sim_strbuf_set(nortavioStrBuf, swtype(fwVer->m_swType));
  return 0;
}

int32_t nortavio_FunctionUnit_PdeviceInfo_toString(NORTAVIO_FunctionUnit_PdeviceInfo *fwVer, void *nortavioStrBuf)
{
  char a[48], t[256];
  addr_text(&fwVer->m_address, a);
  snprintf(t, sizeof t, "%s at %s: firmware %d.%d.%d, hardware type %d", swtype(fwVer->m_swType), a,
           fwVer->m_swMajorRevision, fwVer->m_swMinorRevision, fwVer->m_swDevelRevision, fwVer->m_hwType);
  sim_strbuf_set(nortavioStrBuf, t);
  return 0;
}

/* the mode the LED shows now */
static int shown(pd_dev *d)
{
  struct timespec now;
  clock_gettime(CLOCK_MONOTONIC, &now);
  if (d->out.m_holdTime && (now.tv_sec > d->until.tv_sec || (now.tv_sec == d->until.tv_sec && now.tv_nsec >= d->until.tv_nsec)))
    d->out = (NORTAVIO_FunctionUnit_PdeviceLedOutput){ 0, 0, 0 };
  return d->out.m_mode;
}

int32_t nortavio_FunctionUnit_PdeviceLed_resetCpu(int32_t extModuleHandle, void *tagHandler)
{ DEV(extModuleHandle, tagHandler, PD_LED, d->out = (NORTAVIO_FunctionUnit_PdeviceLedOutput){ 0, 0, 0 };) }

int32_t nortavio_FunctionUnit_PdeviceLed_readInfo(int32_t extModuleHandle, void *tagHandler, NORTAVIO_FunctionUnit_PdeviceInfo *i)
{ DEV(extModuleHandle, tagHandler, PD_LED, info(d, r, i);) }

int32_t nortavio_FunctionUnit_PdeviceLed_readDiagnostic(int32_t extModuleHandle, void *tagHandler, NORTAVIO_FunctionUnit_PdeviceLedDiag *diag)
{
  DEV(extModuleHandle, tagHandler, PD_LED,
      *diag = (NORTAVIO_FunctionUnit_PdeviceLedDiag){ d->a, (int)sim_attr_int(r, "interr", 0), shown(d),
        (int)sim_attr_int(r, "temp", 25), (int)sim_attr_int(r, "rf", 0) };)
}

int32_t nortavio_FunctionUnit_PdeviceLed_setOutput(int32_t extModuleHandle, void *tagHandler, NORTAVIO_FunctionUnit_PdeviceLedOutput *value)
{
  int m = value->m_mode;
  bool ok = (m == 0 || m == 1 || m == 2 || m == 4 || m == 8 || m == 0xFF) && (!m || (value->m_color >= 1 && value->m_color <= 7));
  DEV(extModuleHandle, tagHandler, PD_LED,
      if (!ok) rc = fu_result(x, FU_CMD, "mode %d with color %d", m, value->m_color);
      else {
        d->out = *value;
        clock_gettime(CLOCK_MONOTONIC, &d->until);
        d->until.tv_sec += value->m_holdTime / 1000;
        d->until.tv_nsec += (long)(value->m_holdTime % 1000) * 1000000;
        if (d->until.tv_nsec >= 1000000000) d->until.tv_sec++, d->until.tv_nsec -= 1000000000;
      })
}

int32_t nortavio_FunctionUnit_PdeviceLedDiag_toString(NORTAVIO_FunctionUnit_PdeviceLedDiag *pdevLedDiag, void *nortavioStrBuf)
{
  char a[48], t[160];
  addr_text(&pdevLedDiag->m_address, a);
  snprintf(t, sizeof t, "%s: internal error %d, LED state %d, temperature %d, RF detect %d", a, pdevLedDiag->m_intError,
           pdevLedDiag->m_ledState, pdevLedDiag->m_temperature, pdevLedDiag->m_rfDetect);
  sim_strbuf_set(nortavioStrBuf, t);
  return 0;
}
