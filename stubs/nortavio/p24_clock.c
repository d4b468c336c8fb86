/* p24_clock.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P24 (clock).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_clock_setSystemClock(int32_t handle, NORTAVIO_DateTime *dateTime) { return 0; }
int32_t nortavio_clock_getSystemClock(int32_t handle, NORTAVIO_DateTime *dateTime) { return 0; }
int32_t nortavio_clock_setSystemTimezone(int32_t handle, const char *timezone) { return 0; }
