/* p06_info.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P06 (identification/info/diag data).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_diagnostic_readReaderDiagnostic(int32_t handle) { return 0; }
void nortavio_diagnostic_dataWithReport(int32_t handle, NORTAVIO_ReaderDiagWithReport *readerDiagWithReportStruct) { }
int32_t nortavio_readerDiag_getPartialReport(NORTAVIO_ReaderDiagWithReport *readerDiagWithReportStruct, char *outputBuffer, size_t outputBufferLen, int32_t mode)
{ sim_str(outputBuffer, outputBufferLen, ""); return 0; }
int32_t nortavio_readReaderIdentification(int32_t handle) { return 0; }
int32_t nortavio_readReaderInfo(int32_t handle) { return 0; }
int32_t nortavio_readReaderDiagnostic(int32_t handle) { return 0; }
void nortavio_infoWithReport(int32_t handle, NORTAVIO_ReaderInfoWithReport *readerInfoWithReportStruct) { }
int32_t nortavio_readerInfo_getPartialReport(NORTAVIO_ReaderInfoWithReport *readerInfoWithReportStruct, char *outputBuffer, size_t outputBufferLen, int32_t mode)
{ sim_str(outputBuffer, outputBufferLen, ""); return 0; }
int32_t nortavio_identification(int32_t handle, NORTAVIO_ReaderIdentification *readerIdentificationStruct) { return 0; }
