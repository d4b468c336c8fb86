/* p26_tracelog.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P26 (trace log).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

void nortavio_TraceLogManager_setParameterString(const char *parameter) { }
void nortavio_TraceLogManager_setParameter(NORTAVIO_TraceLogParameter *parameter) { }
int32_t nortavio_TraceLogParameter_clear(NORTAVIO_TraceLogParameter *traceLogParam)
{ memset(traceLogParam, 0, sizeof *traceLogParam); return 0; }
