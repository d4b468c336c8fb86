/* p22_io.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P22 (IO).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_io_findReader(int32_t handle, int32_t on) { return 0; }
int32_t nortavio_io_getInput(int32_t handle, uint32_t *input) { *input = 0; return 0; }
void nortavio_io_clearInQueue(int32_t handle) { }
void nortavio_io_setInQueueMaxItemCount(int32_t handle, size_t max) { }
int32_t nortavio_io_inQueueMaxItemCount(int32_t handle, size_t *output) { *output = 0; return 0; }
int32_t nortavio_io_inQueueItemCount(int32_t handle, size_t *output) { *output = 0; return 0; }
int32_t nortavio_io_popInItem(int32_t handle, NORTAVIO_InputEventItem *inputEventItemOutput) { return 0; }
int32_t nortavio_io_setOutput(int32_t handle, uint8_t mode, void *outputSettings) { return 0; }
void *nortavio_createOutputSettingList(void) { return calloc(1, sizeof(NORTAVIO_OutputSetting)); }
void nortavio_destroyOutputSettingList(void *ptr) { free(ptr); }
size_t nortavio_OutputSettingList_add(void *ptr, NORTAVIO_OutputSetting *outputSetting) { return 0; }
