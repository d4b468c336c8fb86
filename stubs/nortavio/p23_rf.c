/* p23_rf.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P23 (RF).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_rf_reset(int32_t handle) { return 0; }
int32_t nortavio_rf_off(int32_t handle) { return 0; }
int32_t nortavio_rf_on(int32_t handle, int32_t antennaNumber, int32_t maintainHostMode, int32_t dcOn) { return 0; }
int32_t nortavio_rf_getNoiseLevel(int32_t handle, NORTAVIO_NoiseLevel *noiseLevel) { return 0; }
