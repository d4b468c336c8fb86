/* p23_rf.c: stands in for the reader SDK's Rf: the connected reader's RF field, on (on every antenna, or on the
 * one antenna 1..8 that on() names) or off. Switching it off or resetting it takes the power from the tags in
 * the reader's field: they fall back to ready (quiet and selected tags included) and forget the passwords they
 * were shown. While it is off, or on another antenna, the reader's buffered and event scans (p19, p20) see no tag
 * (a tag without rssi= answers on antenna 1), and after the tags lost power they enter the field anew: p23_rf_sees
 * and p23_rf_downs, exported for them. getNoiseLevel measures what the
 * field file gives:
 *   reader ... noise=3:7:12   the noise level's minimum, average and maximum */
#include "sim.h"

typedef struct rf { bool off; int antenna; unsigned downs; } rf;

/* how often the tags lost power: a tag seen before and after is new to the field again */
unsigned p23_rf_downs(sim_module *m) { return ((rf *)sim_ext(&m->ext[SIM_P23], sizeof(rf)))->downs; }

bool p23_rf_sees(sim_module *m, const sim_tag *t)
{
  rf *s = sim_ext(&m->ext[SIM_P23], sizeof(rf));
  if (s->off || !s->antenna) return !s->off;
  if (!t->rssiCount) return s->antenna == 1;
  for (size_t i = 0; i < t->rssiCount; i++)
    if (t->rssi[i].m_antennaNumber == s->antenna) return true;
  return false;
}

#define RF(handle) \
  SIM_LOCK(); \
  sim_module *m = sim_module_get(handle); \
  if (!m) { SIM_UNLOCK(); return ERR_WRP_HANDLE; } \
  rf *s = sim_ext(&m->ext[SIM_P23], sizeof(rf)); \
  sim_reader *r = sim_module_reader(m); \
  int rc = r ? 0 : sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected"); \
  (void)s;

static void power_down(sim_reader *r)
{
  sim_field *f = sim_field_get();
  for (size_t i = 0; i < f->ntags; i++)
    if (sim_tag_sees(&f->tags[i], r)) {
      f->tags[i].state = TAG_READY;
      for (int p = 0; p < PW_COUNT; p++) f->tags[i].pw[p].presented = false;
    }
}

int32_t nortavio_rf_reset(int32_t handle)
{
  RF(handle);
  if (!rc) power_down(r), s->downs++;
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_rf_off(int32_t handle)
{
  RF(handle);
  if (!rc) power_down(r), s->off = true, s->downs++;
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_rf_on(int32_t handle, int32_t antennaNumber, int32_t maintainHostMode, int32_t dcOn)
{
  RF(handle);
  if (!rc && (antennaNumber < 0 || antennaNumber > 8))
    rc = sim_result(m, ERR_COMMAND_PARAMETER, "no antenna %d", antennaNumber);
  if (!rc) s->off = false, s->antenna = antennaNumber;
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_rf_getNoiseLevel(int32_t handle, NORTAVIO_NoiseLevel *noiseLevel)
{
  RF(handle);
  memset(noiseLevel, 0, sizeof *noiseLevel);
  const char *n = r ? sim_attr(r->rec, "noise") : NULL;
  if (n)
    sscanf(n, "%u:%u:%u", &noiseLevel->m_minNoiseLevel, &noiseLevel->m_avgNoiseLevel, &noiseLevel->m_maxNoiseLevel);
  SIM_UNLOCK();
  return rc;
}
