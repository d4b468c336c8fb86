/* p07_diag.c: stands in for the reader SDK's diagnostic events (Diagnostic, DiagEventItem): the reader's diagnostic
 * buffer holds the diag records of the field file that reach it, in their order; readDiagnosticBuffer(n) copies the
 * oldest n (0: all) into the module's queue (up to its maximum, 1000 at first; an empty buffer answers
 * DataTableNoData), popItem takes them out, clearDiagnosticBuffer empties the reader's buffer (until the field file
 * changes). In a sector each flag is a bit (flag i: byte i/8, bit i%8) in the order of the wrapper's accessors,
 * set in supports when the reader supports it and in the values when the event has it on; FlagState and the
 * reports are computed from those bits.
 * Field file:
 *   diag reader=R1 time=2024-05-01T10:20:30.250 error=eeprom1,rtc alert=batteryLow warning=hfNoise hf=1:0,2:12
 *     error: eeprom1 eeprom2 filter rfDecoder adc dac rtc ledC pcC ioExp dcOut usbIMax init hardware;
 *     alert: temperature batteryEmpty batteryVeryLow batteryLow;
 *     warning: hfHardware hfNoise hfImpedance hfPower temperature hfSync hfMux hfDat;
 *     hf: antenna address:state pairs (up to 8); reader: that reader's only (default: every reader's).
 *   reader ... diagflags=eeprom1,rtc,temperature,hfNoise   the flags the reader supports (default: all). */
#include "sim.h"
#include <strings.h>

enum { ST_NO_DATA = 146 };
typedef NORTAVIO_DiagEventItem_SectorError sector; /* the three sectors share one layout */
typedef struct queue { bool init; NORTAVIO_DiagEventItem *q; size_t n, max; } queue;
static const char *const errs[] = { "eeprom1", "eeprom2", "filter", "rfDecoder", "adc", "dac", "rtc", "ledC", "pcC",
                                    "ioExp", "dcOut", "usbIMax", "init", "hardware", NULL };
static const char *const alerts[] = { "temperature", "batteryEmpty", "batteryVeryLow", "batteryLow", NULL };
static const char *const warns[] = { "hfHardware", "hfNoise", "hfImpedance", "hfPower", "temperature", "hfSync",
                                     "hfMux", "hfDat", NULL };

static bool listed(const char *list, const char *name)
{
  size_t n = strlen(name);
  for (const char *s = list; s && *s; s += strcspn(s, ",") + (s[strcspn(s, ",")] == ',')) 
    if (strcspn(s, ",") == n && !strncasecmp(s, name, n)) return true;
  return false;
}

static void fill_sector(const sim_rec *ev, const sim_reader *r, const char *key, const char *const *names, sector *s)
{
  const char *sup = sim_attr(r->rec, "diagflags"), *on = sim_attr(ev, key);
  for (int i = 0; names[i]; i++) {
    if (sup && !listed(sup, names[i])) continue;
    s->m_supports[i / 8] |= (uint8_t)(1 << i % 8);
    s->m_supportsSize = s->m_errorsSize = (size_t)i / 8 + 1;
    if (listed(on, names[i])) s->m_errors[i / 8] |= (uint8_t)(1 << i % 8);
  }
}

static void flag(const void *sec, int i, NORTAVIO_FlagState *o)
{
  const sector *s = sec;
  size_t b = (size_t)i / 8;
  o->m_isSupportedByReader = b < s->m_supportsSize && (s->m_supports[b] >> i % 8 & 1);
  o->m_isOn = o->m_isSupportedByReader && b < s->m_errorsSize && (s->m_errors[b] >> i % 8 & 1);
}

/* "Error: eeprom1=on rtc=off" over the supported flags */
static size_t sector_report(const void *sec, const char *title, const char *const *names, char *out, size_t cap)
{
  size_t n = (size_t)snprintf(out, cap, "%s:", title);
  for (int i = 0; names[i] && n < cap; i++) {
    NORTAVIO_FlagState f;
    flag(sec, i, &f);
    if (f.m_isSupportedByReader) n += (size_t)snprintf(out + n, cap - n, " %s=%s", names[i], f.m_isOn ? "on" : "off");
  }
  return n < cap ? n : cap - 1;
}

static size_t antenna_report(const NORTAVIO_DiagEventItem_AntennaState *a, char *out, size_t cap)
{
  static const char *const st[] = { "Ok", "GeneralError", "ImpLow", "ImpHigh", "ImpError", "PhaseError", "PowerError" };
  int i = a->m_state == 0 ? 0 : a->m_state == 1 ? 1 : a->m_state >= 10 && a->m_state <= 14 ? a->m_state - 8 : -1;
  int n = i < 0 ? snprintf(out, cap, "Antenna %u: state %d", a->m_address, a->m_state)
                : snprintf(out, cap, "Antenna %u: %s", a->m_address, st[i]);
  return (size_t)n < cap ? (size_t)n : cap - 1;
}

#define FLAG(Sec, name, names, i) \
  void nortavio_DiagEventItem_Sector##Sec##_##name(NORTAVIO_DiagEventItem_Sector##Sec *s, NORTAVIO_FlagState *o) \
  { flag(s, i, o); }
FLAG(Error, eeprom1, errs, 0) FLAG(Error, eeprom2, errs, 1) FLAG(Error, filter, errs, 2) FLAG(Error, rfDecoder, errs, 3)
FLAG(Error, adc, errs, 4) FLAG(Error, dac, errs, 5) FLAG(Error, rtc, errs, 6) FLAG(Error, ledC, errs, 7)
FLAG(Error, pcC, errs, 8) FLAG(Error, ioExp, errs, 9) FLAG(Error, dcOut, errs, 10) FLAG(Error, usbIMax, errs, 11)
FLAG(Error, init, errs, 12) FLAG(Error, hardware, errs, 13)
FLAG(Alert, temperature, alerts, 0) FLAG(Alert, batteryEmpty, alerts, 1) FLAG(Alert, batteryVeryLow, alerts, 2)
FLAG(Alert, batteryLow, alerts, 3)
FLAG(Warning, hfHardware, warns, 0) FLAG(Warning, hfNoise, warns, 1) FLAG(Warning, hfImpedance, warns, 2)
FLAG(Warning, hfPower, warns, 3) FLAG(Warning, temperature, warns, 4) FLAG(Warning, hfSync, warns, 5)
FLAG(Warning, hfMux, warns, 6) FLAG(Warning, hfDat, warns, 7)

#define SECTOR(Sec, title, names) \
  int32_t nortavio_DiagEventItem_Sector##Sec##_toReport(NORTAVIO_DiagEventItem_Sector##Sec *s, void *sb) \
  { char out[1024]; sector_report(s, title, names, out, sizeof out); sim_strbuf_set(sb, out); return 0; } \
  int32_t nortavio_DiagEventItem_Sector##Sec##_isValid(NORTAVIO_DiagEventItem_Sector##Sec *s) \
  { return s->m_supportsSize > 0; }
SECTOR(Error, "Error", errs)
SECTOR(Alert, "Alert", alerts)
SECTOR(Warning, "Warning", warns)

int32_t nortavio_DiagEventItem_AntennaState_toReport(NORTAVIO_DiagEventItem_AntennaState *antennaState, void *sb)
{
  char out[64];
  antenna_report(antennaState, out, sizeof out);
  sim_strbuf_set(sb, out);
  return 0;
}

/* the date (when set), the valid sectors and the antennas, a line each */
int32_t nortavio_DiagEventItem_toReport(NORTAVIO_DiagEventItem *it, void *sb)
{
  char out[4096] = "";
  const NORTAVIO_DateTime *d = &it->m_dateTime;
  size_t n = d->m_year < 0 ? 0 : (size_t)snprintf(out, sizeof out, "%04d-%02d-%02dT%02d:%02d:%02d.%03d\n", d->m_year,
                                                  d->m_month, d->m_day, d->m_hour, d->m_minute, d->m_second, d->m_milliSecond);
  const void *secs[] = { &it->m_error, &it->m_alert, &it->m_warning };
  const char *const titles[] = { "Error", "Alert", "Warning" }, *const *names[] = { errs, alerts, warns };
  for (int i = 0; i < 3; i++)
    if (((const sector *)secs[i])->m_supportsSize) {
      n += sector_report(secs[i], titles[i], names[i], out + n, sizeof out - n);
      n += (size_t)snprintf(out + n, sizeof out - n, "\n");
    }
  for (size_t i = 0; i < it->m_hfStateSize && i < 8 && n < sizeof out - 1; i++) {
    n += antenna_report(&it->m_hfState[i], out + n, sizeof out - n);
    n += (size_t)snprintf(out + n, sizeof out - n, "\n");
  }
  sim_strbuf_set(sb, out);
  return 0;
}

static void item_of(const sim_rec *ev, const sim_reader *r, NORTAVIO_DiagEventItem *it)
{
  const char *t = sim_attr(ev, "time"), *hf = sim_attr(ev, "hf");
  NORTAVIO_DateTime *d = &it->m_dateTime;
  memset(it, 0, sizeof *it);
  *d = (NORTAVIO_DateTime){ -1, -1, -1, -1, -1, -1, -1 };
  if (t) sscanf(t, "%d-%d-%dT%d:%d:%d.%d", &d->m_year, &d->m_month, &d->m_day, &d->m_hour, &d->m_minute, &d->m_second,
                &d->m_milliSecond);
  fill_sector(ev, r, "error", errs, &it->m_error);
  fill_sector(ev, r, "alert", alerts, (sector *)&it->m_alert);
  fill_sector(ev, r, "warning", warns, (sector *)&it->m_warning);
  while (hf && *hf && it->m_hfStateSize < 8) {
    char *end;
    NORTAVIO_DiagEventItem_AntennaState *a = &it->m_hfState[it->m_hfStateSize++];
    a->m_address = (uint32_t)strtoul(hf, &end, 0);
    a->m_state = *end == ':' ? (int32_t)strtol(end + 1, &end, 0) : 0;
    hf = *end ? end + 1 : end;
  }
}

/* the diag records that reach the reader, in their order */
static size_t events(const sim_reader *r, const sim_rec **out, size_t cap)
{
  sim_field *f = sim_field_get();
  size_t n = 0;
  for (size_t i = 0; i < f->nrecs && n < cap; i++) {
    const char *only = sim_attr(&f->recs[i], "reader");
    if (!strcasecmp(f->recs[i].kind, "diag") && (!only || !strcasecmp(only, r->name))) out[n++] = &f->recs[i];
  }
  return n;
}

#define DIAG(handle, ...) \
  SIM_LOCK(); \
  sim_module *m = sim_module_get(handle); \
  queue *q = m ? sim_ext(&m->ext[SIM_P07], sizeof *q) : NULL; \
  if (q && !q->init) q->init = true, q->max = 1000; \
  __VA_ARGS__ \
  SIM_UNLOCK();

static int32_t buffer(int32_t handle, size_t dataSets, bool clear)
{
  const sim_rec *ev[1024];
  DIAG(handle, sim_reader *r = sim_module_reader(m);
       size_t *cleared = r ? sim_ext(&r->ext[SIM_P07], sizeof *cleared) : NULL, n = r ? events(r, ev, 1024) : 0;
       int rc = !m ? ERR_WRP_HANDLE : !r ? sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected")
              : clear ? (*cleared = n, 0) : *cleared >= n ? sim_result(m, ST_NO_DATA, "the diagnostic buffer is empty") : 0;
       for (size_t i = r ? *cleared : 0; !rc && !clear && i < n && (!dataSets || i - *cleared < dataSets); i++)
         if (q->n < q->max) {
           q->q = realloc(q->q, (q->n + 1) * sizeof *q->q);
           item_of(ev[i], r, &q->q[q->n++]);
         }
       if (!rc) sim_result(m, 0, NULL);)
  return rc;
}

/* with notification on (p21 calls this), the reader sends what its buffer holds to the queue, a diagnostic
   event (2) each, and its buffer is empty afterwards */
void p21_raise(int handle, int type, int state, int cmd);
void p07_tick(sim_module *mod)
{
  const sim_rec *ev[1024];
  sim_reader *r = sim_module_reader(mod);
  if (!r) return;
  DIAG(mod->handle, size_t *cleared = sim_ext(&r->ext[SIM_P07], sizeof *cleared), n = events(r, ev, 1024);
       for (; *cleared < n && q->n < q->max; ++*cleared) {
         q->q = realloc(q->q, (q->n + 1) * sizeof *q->q);
         item_of(ev[*cleared], r, &q->q[q->n++]);
         p21_raise(m->handle, 2, 0, 0);
       })
}

int32_t nortavio_diagnostic_readDiagnosticBuffer(int32_t handle, size_t dataSets) { return buffer(handle, dataSets, false); }
int32_t nortavio_diagnostic_clearDiagnosticBuffer(int32_t handle) { return buffer(handle, 0, true); }
void nortavio_diagnostic_clearQueue(int32_t handle) { DIAG(handle, if (q) q->n = 0;) }
void nortavio_diagnostic_setQueueMaxItemCount(int32_t handle, size_t max) { DIAG(handle, if (q) q->max = max;) }

int32_t nortavio_diagnostic_queueMaxItemCount(int32_t handle, size_t *output)
{
  DIAG(handle, *output = q ? q->max : 0;)
  return m ? 0 : ERR_WRP_HANDLE;
}

int32_t nortavio_diagnostic_queueItemCount(int32_t handle, size_t *output)
{
  DIAG(handle, *output = q ? q->n : 0;)
  return m ? 0 : ERR_WRP_HANDLE;
}

int32_t nortavio_diagnostic_popItem(int32_t handle, NORTAVIO_DiagEventItem *diagEventItemOutput)
{
  DIAG(handle, int rc = !m ? ERR_WRP_HANDLE : q->n ? 1 : 0;
       if (rc == 1) {
         *diagEventItemOutput = q->q[0];
         memmove(q->q, q->q + 1, --q->n * sizeof *q->q);
       })
  return rc;
}
