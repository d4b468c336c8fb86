/* p05_raw.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P05 (raw command / reset).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_hardReset(int32_t handle) { return 0; }
int32_t nortavio_softReset(int32_t handle) { return 0; }
int32_t nortavio_transceive(int32_t handle, void *reqPayl, void *rspPayl) { return 0; }
int32_t nortavio_transceiveString(int32_t handle, const char *reqPayl, char *rspPayl, size_t rspPaylLength)
{ sim_str(rspPayl, rspPaylLength, ""); return 0; }
void nortavio_terminate(int32_t handle) { }
