/* f02_funit_tree.c: stands in for the entry points of libnortavio-funit-c-api.so in purpose group
 * F02 (funit tree/elements).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_FunctionUnit_createFunitElementList(void **safeHandle)
{ *safeHandle = calloc(1, sizeof(size_t)); return 0; }
void nortavio_FunctionUnit_destroyFunitElementList(void *listPtr) { free(listPtr); }
int32_t nortavio_FunctionUnit_FunitElementList_get(void *list, size_t index, void **outputElementPtr)
{ *outputElementPtr = NULL; return 0; }
size_t nortavio_FunctionUnit_FunitElementList_size(void *list) { return 0; }
int32_t nortavio_FunctionUnit_funit_summary(int32_t handle, void *nortavioStringBuffer) { return 0; }
void *nortavio_FunctionUnit_Funit_createHfMuxSingle_1to8(int32_t handle, size_t parentChannel, void *parentElement)
{ return NULL; }
void *nortavio_FunctionUnit_Funit_createHfMuxSingle_1to5(int32_t handle, size_t parentChannel, void *parentElement)
{ return NULL; }
void *nortavio_FunctionUnit_Funit_createHfMuxDual_1to4(int32_t handle, size_t parentChannel, void *parentElement)
{ return NULL; }
void *nortavio_FunctionUnit_Funit_createHfPwrSplitter(int32_t handle, size_t parentChannel, void *parentElement)
{ return NULL; }
void *nortavio_FunctionUnit_Funit_createHfAntDynamic(int32_t handle, size_t parentChannel, void *parentElement)
{ return NULL; }
void *nortavio_FunctionUnit_Funit_createHfAntStatic(int32_t handle, size_t parentChannel, void *parentElement)
{ return NULL; }
void *nortavio_FunctionUnit_Funit_createUhfMuxSingle_1to8(int32_t handle, size_t parentChannel, void *parentElement)
{ return NULL; }
void *nortavio_FunctionUnit_Funit_createUhfAntStatic(int32_t handle, size_t parentChannel, void *parentElement)
{ return NULL; }
void *nortavio_FunctionUnit_Funit_firstParent(int32_t handle, size_t channel) { return NULL; }
int32_t nortavio_FunctionUnit_Funit_allAntennas(int32_t handle, void *funitElementList) { return 0; }
int32_t nortavio_FunctionUnit_Funit_allFirstParents(int32_t handle, void *funitElementList) { return 0; }
int32_t nortavio_FunctionUnit_Funit_removeAllUnits(int32_t handle) { return 0; }
int32_t nortavio_FunctionUnit_Funit_readerRfChannelCount(int32_t handle) { return 0; }
int32_t nortavio_FunctionUnit_Funit_setReaderRfChannelDcPowerSupply(int32_t handle, int32_t channel, int32_t on)
{ return 0; }
int32_t nortavio_FunctionUnit_FunitAddress_toString(NORTAVIO_FunctionUnit_FunitAddress *address, void *nortavioStrBuf)
{ return 0; }
int32_t nortavio_FunctionUnit_FunitElement_address(int32_t extModuleHandle, void *instanceHandle, NORTAVIO_FunctionUnit_FunitAddress *address)
{ return 0; }
int32_t nortavio_FunctionUnit_FunitElement_parentChannel(int32_t extModuleHandle, void *instanceHandle) { return 0; }
void *nortavio_FunctionUnit_FunitElement_parentElement(int32_t extModuleHandle, void *instanceHandle) { return NULL; }
int32_t nortavio_FunctionUnit_FunitElement_elementPath(int32_t handle, void *instanceHandle, void *funitElementList)
{ return 0; }
int32_t nortavio_FunctionUnit_FunitElement_type(int32_t extModuleHandle, void *instanceHandle) { return 0; }
int32_t nortavio_FunctionUnit_FunitElement_typeToString(int32_t extModuleHandle, void *instanceHandle, char *output, size_t typeToStringLength)
{ sim_str(output, typeToStringLength, ""); return 0; }
int32_t nortavio_FunctionUnit_FunitFirmwareVersion_swTypeToString(NORTAVIO_FunctionUnit_FunitFirmwareVersion *fwVer, void *nortavioStrBuf)
{ return 0; }
int32_t nortavio_FunctionUnit_FunitFirmwareVersion_toString(NORTAVIO_FunctionUnit_FunitFirmwareVersion *fwVer, void *nortavioStrBuf)
{ return 0; }
