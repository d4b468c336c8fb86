/* p04_listener.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P04 (listener mode (reader connects to host)).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_stopListenerThread(int32_t handle) { return 0; }
int32_t nortavio_startListenerThread(int32_t handle, NORTAVIO_ListenerParam *listenerParam, NORTAVIO_IConnectListener *connectListener)
{ return 0; }
