/* p07_diag.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P07 (diagnostic events).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_DiagEventItem_toReport(NORTAVIO_DiagEventItem *diagEventItem, void *nortavioStringBuffer) { return 0; }
int32_t nortavio_DiagEventItem_SectorError_toReport(NORTAVIO_DiagEventItem_SectorError *sectorError, void *nortavioStringBuffer)
{ return 0; }
int32_t nortavio_DiagEventItem_SectorError_isValid(NORTAVIO_DiagEventItem_SectorError *sectorError) { return 0; }
void nortavio_DiagEventItem_SectorError_eeprom1(NORTAVIO_DiagEventItem_SectorError *sectorError, NORTAVIO_FlagState *output)
{ }
void nortavio_DiagEventItem_SectorError_eeprom2(NORTAVIO_DiagEventItem_SectorError *sectorError, NORTAVIO_FlagState *output)
{ }
void nortavio_DiagEventItem_SectorError_filter(NORTAVIO_DiagEventItem_SectorError *sectorError, NORTAVIO_FlagState *output)
{ }
void nortavio_DiagEventItem_SectorError_rfDecoder(NORTAVIO_DiagEventItem_SectorError *sectorError, NORTAVIO_FlagState *output)
{ }
void nortavio_DiagEventItem_SectorError_adc(NORTAVIO_DiagEventItem_SectorError *sectorError, NORTAVIO_FlagState *output)
{ }
void nortavio_DiagEventItem_SectorError_dac(NORTAVIO_DiagEventItem_SectorError *sectorError, NORTAVIO_FlagState *output)
{ }
void nortavio_DiagEventItem_SectorError_rtc(NORTAVIO_DiagEventItem_SectorError *sectorError, NORTAVIO_FlagState *output)
{ }
void nortavio_DiagEventItem_SectorError_ledC(NORTAVIO_DiagEventItem_SectorError *sectorError, NORTAVIO_FlagState *output)
{ }
void nortavio_DiagEventItem_SectorError_pcC(NORTAVIO_DiagEventItem_SectorError *sectorError, NORTAVIO_FlagState *output)
{ }
void nortavio_DiagEventItem_SectorError_ioExp(NORTAVIO_DiagEventItem_SectorError *sectorError, NORTAVIO_FlagState *output)
{ }
void nortavio_DiagEventItem_SectorError_dcOut(NORTAVIO_DiagEventItem_SectorError *sectorError, NORTAVIO_FlagState *output)
{ }
void nortavio_DiagEventItem_SectorError_usbIMax(NORTAVIO_DiagEventItem_SectorError *sectorError, NORTAVIO_FlagState *output)
{ }
void nortavio_DiagEventItem_SectorError_init(NORTAVIO_DiagEventItem_SectorError *sectorError, NORTAVIO_FlagState *output)
{ }
void nortavio_DiagEventItem_SectorError_hardware(NORTAVIO_DiagEventItem_SectorError *sectorError, NORTAVIO_FlagState *output)
{ }
int32_t nortavio_DiagEventItem_SectorAlert_toReport(NORTAVIO_DiagEventItem_SectorAlert *sectorAlert, void *nortavioStringBuffer)
{ return 0; }
int32_t nortavio_DiagEventItem_SectorAlert_isValid(NORTAVIO_DiagEventItem_SectorAlert *sectorAlert) { return 0; }
void nortavio_DiagEventItem_SectorAlert_temperature(NORTAVIO_DiagEventItem_SectorAlert *sectorAlert, NORTAVIO_FlagState *flagState)
{ }
void nortavio_DiagEventItem_SectorAlert_batteryEmpty(NORTAVIO_DiagEventItem_SectorAlert *sectorAlert, NORTAVIO_FlagState *flagState)
{ }
void nortavio_DiagEventItem_SectorAlert_batteryVeryLow(NORTAVIO_DiagEventItem_SectorAlert *sectorAlert, NORTAVIO_FlagState *flagState)
{ }
void nortavio_DiagEventItem_SectorAlert_batteryLow(NORTAVIO_DiagEventItem_SectorAlert *sectorAlert, NORTAVIO_FlagState *flagState)
{ }
int32_t nortavio_DiagEventItem_SectorWarning_toReport(NORTAVIO_DiagEventItem_SectorWarning *sectorWarning, void *nortavioStringBuffer)
{ return 0; }
int32_t nortavio_DiagEventItem_SectorWarning_isValid(NORTAVIO_DiagEventItem_SectorWarning *sectorWarning) { return 0; }
void nortavio_DiagEventItem_SectorWarning_hfHardware(NORTAVIO_DiagEventItem_SectorWarning *sectorWarning, NORTAVIO_FlagState *flagState)
{ }
void nortavio_DiagEventItem_SectorWarning_hfNoise(NORTAVIO_DiagEventItem_SectorWarning *sectorWarning, NORTAVIO_FlagState *flagState)
{ }
void nortavio_DiagEventItem_SectorWarning_hfImpedance(NORTAVIO_DiagEventItem_SectorWarning *sectorWarning, NORTAVIO_FlagState *flagState)
{ }
void nortavio_DiagEventItem_SectorWarning_hfPower(NORTAVIO_DiagEventItem_SectorWarning *sectorWarning, NORTAVIO_FlagState *flagState)
{ }
void nortavio_DiagEventItem_SectorWarning_temperature(NORTAVIO_DiagEventItem_SectorWarning *sectorWarning, NORTAVIO_FlagState *flagState)
{ }
void nortavio_DiagEventItem_SectorWarning_hfSync(NORTAVIO_DiagEventItem_SectorWarning *sectorWarning, NORTAVIO_FlagState *flagState)
{ }
void nortavio_DiagEventItem_SectorWarning_hfMux(NORTAVIO_DiagEventItem_SectorWarning *sectorWarning, NORTAVIO_FlagState *flagState)
{ }
void nortavio_DiagEventItem_SectorWarning_hfDat(NORTAVIO_DiagEventItem_SectorWarning *sectorWarning, NORTAVIO_FlagState *flagState)
{ }
int32_t nortavio_DiagEventItem_AntennaState_toReport(NORTAVIO_DiagEventItem_AntennaState *antennaState, void *nortavioStringBuffer)
{ return 0; }
int32_t nortavio_diagnostic_readDiagnosticBuffer(int32_t handle, size_t dataSets) { return 0; }
int32_t nortavio_diagnostic_clearDiagnosticBuffer(int32_t handle) { return 0; }
void nortavio_diagnostic_clearQueue(int32_t handle) { }
void nortavio_diagnostic_setQueueMaxItemCount(int32_t handle, size_t max) { }
int32_t nortavio_diagnostic_queueMaxItemCount(int32_t handle, size_t *output) { *output = 0; return 0; }
int32_t nortavio_diagnostic_queueItemCount(int32_t handle, size_t *output) { *output = 0; return 0; }
int32_t nortavio_diagnostic_popItem(int32_t handle, NORTAVIO_DiagEventItem *diagEventItemOutput) { return 0; }
