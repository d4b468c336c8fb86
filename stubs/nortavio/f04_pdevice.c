/* f04_pdevice.c: stands in for the entry points of libnortavio-funit-c-api.so in purpose group
 * F04 (pdevice).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_FunctionUnit_pdevice_removeAllDevices(int32_t handle) { return 0; }
void *nortavio_FunctionUnit_pdevice_deviceByAddress(int32_t handle, NORTAVIO_FunctionUnit_PdeviceAddress *address)
{ return NULL; }
void *nortavio_FunctionUnit_pdevice_firstDevice(int32_t handle) { return NULL; }
void *nortavio_FunctionUnit_pdevice_nextDevice(int32_t handle) { return NULL; }
int32_t nortavio_FunctionUnit_pdevice_popPeopleCounterItem(int32_t handle, NORTAVIO_FunctionUnit_PeopleCounterEventItem *eventItemOutput)
{ return 0; }
int32_t nortavio_FunctionUnit_pdevice_summary(int32_t handle, void *nortavioStringBuffer) { return 0; }
int32_t nortavio_FunctionUnit_pdevice_createAllDevices(int32_t handle) { return 0; }
void nortavio_FunctionUnit_pdevice_clearPeopleCounterQueue(int32_t handle) { }
void nortavio_FunctionUnit_pdevice_setPeopleCounterQueueMaxCount(int32_t handle, size_t max) { }
int32_t nortavio_FunctionUnit_pdevice_maxPeopleCounterQueueCount(int32_t handle, size_t *output)
{ *output = 0; return 0; }
int32_t nortavio_FunctionUnit_pdevice_peopleCounterQueueCount(int32_t handle, size_t *output) { *output = 0; return 0; }
int32_t nortavio_FunctionUnit_PdeviceAddress_toString(NORTAVIO_FunctionUnit_PdeviceAddress *pdevAddr, void *nortavioStrBuf)
{ return 0; }
int32_t nortavio_FunctionUnit_PdeviceElement_address(int32_t extModuleHandle, void *instanceHandle, NORTAVIO_FunctionUnit_PdeviceAddress *address)
{ return 0; }
int32_t nortavio_FunctionUnit_PdeviceElement_type(int32_t extModuleHandle, void *tagHandler) { return 0; }
int32_t nortavio_FunctionUnit_PdeviceElement_typeToString(int32_t extModuleHandle, void *tagHandler, char *output, size_t typeToStringLength)
{ sim_str(output, typeToStringLength, ""); return 0; }
int32_t nortavio_FunctionUnit_PdeviceHfPcDiag_toString(NORTAVIO_FunctionUnit_PdeviceHfPcDiag *pdevHfPcDiag, void *nortavioStrBuf)
{ return 0; }
int32_t nortavio_FunctionUnit_PdeviceHfPeopleCounter_resetCpu(int32_t extModuleHandle, void *tagHandler) { return 0; }
int32_t nortavio_FunctionUnit_PdeviceHfPeopleCounter_readInfo(int32_t extModuleHandle, void *tagHandler, NORTAVIO_FunctionUnit_PdeviceInfo *info)
{ return 0; }
int32_t nortavio_FunctionUnit_PdeviceHfPeopleCounter_readDiagnostic(int32_t extModuleHandle, void *tagHandler, NORTAVIO_FunctionUnit_PdeviceHfPcDiag *diag)
{ return 0; }
int32_t nortavio_FunctionUnit_PdeviceHfPeopleCounter_getCounterValues(int32_t extModuleHandle, void *tagHandler, NORTAVIO_FunctionUnit_PdevicePeopleCounterValues *values)
{ return 0; }
int32_t nortavio_FunctionUnit_PdeviceHfPeopleCounter_setCounterValues(int32_t extModuleHandle, void *tagHandler, NORTAVIO_FunctionUnit_PdevicePeopleCounterValues *values)
{ return 0; }
int32_t nortavio_FunctionUnit_PdeviceInfo_swTypeToString(NORTAVIO_FunctionUnit_PdeviceInfo *fwVer, void *nortavioStrBuf)
{ return 0; }
int32_t nortavio_FunctionUnit_PdeviceInfo_toString(NORTAVIO_FunctionUnit_PdeviceInfo *fwVer, void *nortavioStrBuf)
{ return 0; }
int32_t nortavio_FunctionUnit_PdeviceLed_resetCpu(int32_t extModuleHandle, void *tagHandler) { return 0; }
int32_t nortavio_FunctionUnit_PdeviceLed_readInfo(int32_t extModuleHandle, void *tagHandler, NORTAVIO_FunctionUnit_PdeviceInfo *info)
{ return 0; }
int32_t nortavio_FunctionUnit_PdeviceLed_readDiagnostic(int32_t extModuleHandle, void *tagHandler, NORTAVIO_FunctionUnit_PdeviceLedDiag *diag)
{ return 0; }
int32_t nortavio_FunctionUnit_PdeviceLed_setOutput(int32_t extModuleHandle, void *tagHandler, NORTAVIO_FunctionUnit_PdeviceLedOutput *value)
{ return 0; }
int32_t nortavio_FunctionUnit_PdeviceLedDiag_toString(NORTAVIO_FunctionUnit_PdeviceLedDiag *pdevLedDiag, void *nortavioStrBuf)
{ return 0; }
