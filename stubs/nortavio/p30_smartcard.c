/* p30_smartcard.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P30 (smart card SAM).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_smartCard_getSlots(int32_t handle, size_t *slotCount) { *slotCount = 0; return 0; }
int32_t nortavio_smartCard_getSmartCardItem(int32_t handle, uint32_t slotNumber, NORTAVIO_SmartCardItem *smartCardItemOutput)
{ memset(smartCardItemOutput, 0, sizeof *smartCardItemOutput); return 0; }
int32_t nortavio_smartCard_createSmartCardHandler(int32_t handle, NORTAVIO_SmartCardItem *smartCardItem, void **smartCardHandlerOutput)
{ *smartCardHandlerOutput = NULL; return 0; }
int32_t nortavio_SmartCardHandler_activate(void *handle, void *reqPayl, void *rspPayl) { return 0; }
int32_t nortavio_SmartCardHandler_deactivate(void *handle) { return 0; }
int32_t nortavio_SmartCardHandler_apdu(void *handle, void *reqPayl, void *rspPayl) { return 0; }
void nortavio_smartCard_destroySmartCardHandler(void *smartCardHandler) { }
