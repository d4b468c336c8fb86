/* p21_async.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P21 (async notification/events).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_async_startNotification(int32_t handle, NORTAVIO_IReaderListener *readerListener) { return 0; }
int32_t nortavio_async_stopNotification(int32_t handle) { return 0; }
void nortavio_async_clearEvent(int32_t handle) { }
void nortavio_async_setMaxEventCount(int32_t handle, size_t max) { }
int32_t nortavio_async_maxEventCount(int32_t handle, size_t *output) { *output = 0; return 0; }
int32_t nortavio_async_eventCount(int32_t handle, size_t *output) { *output = 0; return 0; }
int32_t nortavio_async_popEvent(int32_t handle, int32_t *eventTypeOutput, int32_t *state, uint8_t *command)
{ return 0; }
