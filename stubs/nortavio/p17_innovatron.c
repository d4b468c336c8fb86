/* p17_innovatron.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P17 (TH Innovatron).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_TagHandler_ThIso14443_Innovatron_getCardInfo(void *tagHandler) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_Innovatron_getVerlog(void *tagHandler) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_Innovatron_getConfig(void *tagHandler) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_Innovatron_getAtr(void *tagHandler, void *atr) { return 0; }
int32_t nortavio_TagHandler_ThIso14443_Innovatron_apdu(void *tagHandler, void *requestData, void *responseData)
{ return 0; }
int32_t nortavio_TagHandler_ThIso14443_Innovatron_discard(void *tagHandler) { return 0; }
