/* p20_tagevent.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P20 (tag events (notification)).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_tagEvent_readReaderBuffer(int32_t handle, size_t dataSets) { return 0; }
int32_t nortavio_tagEvent_clearReaderBuffer(int32_t handle) { return 0; }
int32_t nortavio_tagEvent_initializeReaderBuffer(int32_t handle) { return 0; }
int32_t nortavio_tagEvent_readReaderBufferInfo(int32_t handle, NORTAVIO_BufferInfo *bufferInfo) { return 0; }
int32_t nortavio_tagEvent_triggerStartRfidEvent(int32_t handle, int32_t scanTime) { return 0; }
int32_t nortavio_tagEvent_triggerStopRfidEvent(int32_t handle) { return 0; }
int32_t nortavio_tagEvent_triggerStartBarcodeEvent(int32_t handle, int32_t scanTime) { return 0; }
int32_t nortavio_tagEvent_changeReaderTagEventLayout(int32_t handle, NORTAVIO_TagEventLayout *tagEventLayout, int32_t scanEngine)
{ return 0; }
void nortavio_tagEvent_clearQueue(int32_t handle) { }
void nortavio_tagEvent_setQueueMaxItemCount(int32_t handle, size_t max) { }
int32_t nortavio_tagEvent_queueMaxItemCount(int32_t handle, size_t *output) { *output = 0; return 0; }
int32_t nortavio_tagEvent_queueItemCount(int32_t handle, size_t *output) { *output = 0; return 0; }
int32_t nortavio_tagEvent_popItem(int32_t handle, NORTAVIO_TagEventItem *tagEventItemOutput) { return 0; }
