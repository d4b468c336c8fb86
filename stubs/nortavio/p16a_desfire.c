/* p16a_desfire.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P16a (TH Desfire common).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_lastErrorSource(void *tagHandler) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_lastErrorCode(void *tagHandler) { return 0; }
