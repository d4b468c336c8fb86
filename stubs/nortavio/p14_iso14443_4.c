/* p14_iso14443_4.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P14 (TH ISO14443-4 T=CL).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

void nortavio_TagHandler_ThIso14443_4_setCid(void *tagHandler, uint8_t cid) { }
int32_t nortavio_TagHandler_ThIso14443_4_enableCid(void *tagHandler, int32_t enable) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_cid(void *tagHandler, uint8_t *output) { *output = 0; return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_isCidEnabled(void *tagHandler, int32_t *output) { *output = 0; return 0; }
void nortavio_TagHandler_ThIso14443_4_setNad(void *tagHandler, uint8_t nad) { }
int32_t nortavio_TagHandler_ThIso14443_4_enableNad(void *tagHandler, int32_t enable) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_nad(void *tagHandler, uint8_t *output) { *output = 0; return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_isNadEnabled(void *tagHandler, int32_t *output) { *output = 0; return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_apdu(void *tagHandler, void *requestData, void *responseData) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_ping(void *tagHandler) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_deselect(void *tagHandler) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_4_getTransponderInfo(void *tagHandler, NORTAVIO_TagHandler_ThIso14443_4_Iso14443_4_TransponderInfo *transponderInfo)
{ return 0; }
