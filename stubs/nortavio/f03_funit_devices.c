/* f03_funit_devices.c: stands in for the entry points of libnortavio-funit-c-api.so in purpose group
 * F03 (funit devices (mux/ant/splitter)).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_FunctionUnit_FunitHfAntDynamic_firmwareVersion(int32_t m_extModuleHandle, void *instanceHandle, NORTAVIO_FunctionUnit_FunitFirmwareVersion *output)
{ return 0; }
void nortavio_FunctionUnit_FunitHfAntDynamic_useTunerAddress(int32_t extModuleHandle, void *instanceHandle, size_t tunerAddr)
{ }
int32_t nortavio_FunctionUnit_FunitHfAntDynamic_tunerAddress(int32_t extModuleHandle, void *instanceHandle, size_t *output)
{ *output = 0; return 0; }
int32_t nortavio_FunctionUnit_FunitHfAntDynamic_selectAntenna(int32_t extModuleHandle, void *instanceHandle)
{ return 0; }
int32_t nortavio_FunctionUnit_FunitHfAntDynamic_resetCpu(int32_t extModuleHandle, void *instanceHandle) { return 0; }
int32_t nortavio_FunctionUnit_FunitHfAntDynamic_setCapacities(int32_t extModuleHandle, void *instanceHandle, uint32_t c1, uint32_t c2)
{ return 0; }
int32_t nortavio_FunctionUnit_FunitHfAntDynamic_getAntennaValues(int32_t extModuleHandle, void *instanceHandle, NORTAVIO_FunctionUnit_FunitHfAntValues *values)
{ return 0; }
int32_t nortavio_FunctionUnit_FunitHfAntDynamic_setOutputs(int32_t extModuleHandle, void *instanceHandle, uint32_t outputs)
{ return 0; }
int32_t nortavio_FunctionUnit_FunitHfAntDynamic_retune(int32_t extModuleHandle, void *instanceHandle) { return 0; }
int32_t nortavio_FunctionUnit_FunitHfAntDynamic_startTuning(int32_t extModuleHandle, void *instanceHandle) { return 0; }
int32_t nortavio_FunctionUnit_FunitHfAntDynamic_detect(int32_t extModuleHandle, void *instanceHandle) { return 0; }
int32_t nortavio_FunctionUnit_FunitHfAntDynamic_storeSettings(int32_t extModuleHandle, void *instanceHandle)
{ return 0; }
int32_t nortavio_FunctionUnit_FunitHfAntDynamic_changeTunerAddress(int32_t extModuleHandle, void *instanceHandle, size_t newTunerAddr)
{ return 0; }
int32_t nortavio_FunctionUnit_FunitHfAntDynamic_setMode(int32_t extModuleHandle, void *instanceHandle, int32_t mode)
{ return 0; }
int32_t nortavio_FunctionUnit_FunitHfAntStatic_selectAntenna(int32_t extModuleHandle, void *instanceHandle)
{ return 0; }
int32_t nortavio_FunctionUnit_FunitHfMuxDual_firmwareVersion(int32_t m_extModuleHandle, void *instanceHandle, NORTAVIO_FunctionUnit_FunitFirmwareVersion *output)
{ return 0; }
void *nortavio_FunctionUnit_FunitHfMuxDual_child(int32_t extModuleHandle, void *instanceHandle, size_t outChannel)
{ return NULL; }
int32_t nortavio_FunctionUnit_FunitHfMuxDual_outChannelPairCount(int32_t extModuleHandle, void *instanceHandle, size_t *output)
{ *output = 0; return 0; }
int32_t nortavio_FunctionUnit_FunitHfMuxDual_currentOutChannel1(int32_t extModuleHandle, void *instanceHandle, size_t *output)
{ *output = 0; return 0; }
int32_t nortavio_FunctionUnit_FunitHfMuxDual_currentOutChannel2(int32_t extModuleHandle, void *instanceHandle, size_t *output)
{ *output = 0; return 0; }
int32_t nortavio_FunctionUnit_FunitHfMuxDual_resetCpu(int32_t extModuleHandle, void *instanceHandle) { return 0; }
int32_t nortavio_FunctionUnit_FunitHfMuxDual_detect(int32_t extModuleHandle, void *instanceHandle) { return 0; }
int32_t nortavio_FunctionUnit_FunitHfMuxSingle_firmwareVersion(int32_t m_extModuleHandle, void *instanceHandle, NORTAVIO_FunctionUnit_FunitFirmwareVersion *output)
{ return 0; }
void *nortavio_FunctionUnit_FunitHfMuxSingle_child(int32_t extModuleHandle, void *instanceHandle, size_t outChannel)
{ return NULL; }
int32_t nortavio_FunctionUnit_FunitHfMuxSingle_outChannelCount(int32_t extModuleHandle, void *instanceHandle, size_t *output)
{ *output = 0; return 0; }
int32_t nortavio_FunctionUnit_FunitHfMuxSingle_currentOutChannel(int32_t extModuleHandle, void *instanceHandle, size_t *output)
{ *output = 0; return 0; }
int32_t nortavio_FunctionUnit_FunitHfMuxSingle_resetCpu(int32_t extModuleHandle, void *instanceHandle) { return 0; }
int32_t nortavio_FunctionUnit_FunitHfMuxSingle_detect(int32_t extModuleHandle, void *instanceHandle) { return 0; }
int32_t nortavio_FunctionUnit_FunitHfMuxSingle_readConfig(int32_t extModuleHandle, void *instanceHandle, size_t page, void *data)
{ return 0; }
int32_t nortavio_FunctionUnit_FunitHfMuxSingle_writeConfig(int32_t extModuleHandle, void *instanceHandle, size_t page, void *data)
{ return 0; }
void *nortavio_FunctionUnit_FunitHfPwrSplitter_child(int32_t extModuleHandle, void *instanceHandle, size_t outChannel)
{ return NULL; }
int32_t nortavio_FunctionUnit_FunitUhfAntStatic_selectAntenna(int32_t extModuleHandle, void *instanceHandle)
{ return 0; }
int32_t nortavio_FunctionUnit_FunitUhfMuxSingle_firmwareVersion(int32_t m_extModuleHandle, void *instanceHandle, NORTAVIO_FunctionUnit_FunitFirmwareVersion *output)
{ return 0; }
void *nortavio_FunctionUnit_FunitUhfMuxSingle_child(int32_t extModuleHandle, void *instanceHandle, size_t outChannel)
{ return NULL; }
int32_t nortavio_FunctionUnit_FunitUhfMuxSingle_outChannelCount(int32_t extModuleHandle, void *tagHandler, size_t *output)
{ *output = 0; return 0; }
int32_t nortavio_FunctionUnit_FunitUhfMuxSingle_currentOutChannel(int32_t extModuleHandle, void *tagHandler, size_t *output)
{ *output = 0; return 0; }
int32_t nortavio_FunctionUnit_FunitUhfMuxSingle_setDcPowerSupply(int32_t extModuleHandle, void *tagHandler, size_t outChannel, int32_t on)
{ return 0; }
int32_t nortavio_FunctionUnit_FunitUhfMuxSingle_resetCpu(int32_t extModuleHandle, void *tagHandler) { return 0; }
int32_t nortavio_FunctionUnit_FunitUhfMuxSingle_getPower(int32_t extModuleHandle, void *tagHandler, NORTAVIO_FunctionUnit_FunitUhfPower *power)
{ return 0; }
