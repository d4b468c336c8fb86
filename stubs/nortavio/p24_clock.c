/* p24_clock.c: stands in for the reader SDK's Clock: the connected reader's system clock, kept per module as an
 * offset from the host's UTC clock, and its time zone, a POSIX TZ name with a fixed offset in hours west of UTC
 * ("UTC0", "CET-1", "IST-5:30"; daylight-saving rules are refused). setSystemClock takes and getSystemClock gives
 * the reader's local time, so a new time zone moves the local time and keeps the UTC clock. The items the reader
 * buffers or sends (p19, p20, p22) carry this time: p24_now, exported for them. */
#include "sim.h"
#include <time.h>
#include <ctype.h>

typedef struct clk { int64_t delta; int tz; } clk; /* ms the reader's UTC clock runs ahead, zone in minutes east */

static int64_t now_ms(void)
{
  struct timespec ts;
  clock_gettime(CLOCK_REALTIME, &ts);
  return (int64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

void p24_now(sim_module *m, NORTAVIO_DateTime *dt)
{
  clk *c = sim_ext(&m->ext[SIM_P24], sizeof(clk));
  int64_t l = now_ms() + c->delta + c->tz * 60000LL;
  time_t t = (time_t)(l / 1000);
  struct tm tm;
  gmtime_r(&t, &tm);
  *dt = (NORTAVIO_DateTime){ tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday, tm.tm_hour, tm.tm_min, tm.tm_sec,
                             (int32_t)(l % 1000) };
}

#define CLOCK(handle) \
  SIM_LOCK(); \
  sim_module *m = sim_module_get(handle); \
  if (!m) { SIM_UNLOCK(); return ERR_WRP_HANDLE; } \
  clk *c = sim_ext(&m->ext[SIM_P24], sizeof(clk)); \
  int rc = sim_module_reader(m) ? 0 : sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected");

int32_t nortavio_clock_setSystemClock(int32_t handle, NORTAVIO_DateTime *dt)
{
  CLOCK(handle);
  struct tm tm = { .tm_year = dt->m_year - 1900, .tm_mon = dt->m_month - 1, .tm_mday = dt->m_day,
                   .tm_hour = dt->m_hour, .tm_min = dt->m_minute, .tm_sec = dt->m_second };
  time_t t = timegm(&tm); /* normalises tm: a field out of range comes back changed */
  if (!rc && (dt->m_year < 1970 || tm.tm_year != dt->m_year - 1900 || tm.tm_mon != dt->m_month - 1 ||
              tm.tm_mday != dt->m_day || tm.tm_hour != dt->m_hour || tm.tm_min != dt->m_minute ||
              tm.tm_sec != dt->m_second || dt->m_milliSecond < 0 || dt->m_milliSecond > 999))
    rc = sim_result(m, ERR_COMMAND_PARAMETER, "no such date and time");
  if (!rc) c->delta = ((int64_t)t - c->tz * 60LL) * 1000 + dt->m_milliSecond - now_ms();
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_clock_getSystemClock(int32_t handle, NORTAVIO_DateTime *dt)
{
  CLOCK(handle);
  (void)c;
  if (!rc) p24_now(m, dt);
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_clock_setSystemTimezone(int32_t handle, const char *timezone)
{
  CLOCK(handle);
  const char *s = timezone ? timezone : "";
  int letters = 0, sign, h = -1, mi = 0, n = 0;
  while (isalpha((unsigned char)s[letters])) letters++;
  s += letters;
  sign = *s == '-' ? -1 : 1;
  if (*s == '-' || *s == '+') s++;
  if (isdigit((unsigned char)*s)) sscanf(s, "%d%n", &h, &n), s += n;
  if (*s == ':' && isdigit((unsigned char)s[1])) sscanf(s + 1, "%d%n", &mi, &n), s += n + 1;
  if (!rc && (letters < 3 || h < 0 || h > 24 || mi > 59 || *s))
    rc = sim_result(m, ERR_COMMAND_PARAMETER, "time zone \"%s\" is no NAME[+-]h[:mm]", timezone ? timezone : "");
  if (!rc) c->tz = -sign * (h * 60 + mi);
  SIM_UNLOCK();
  return rc;
}
