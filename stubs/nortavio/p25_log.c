/* p25_log.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P25 (app logging).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_log_stopLogging(int32_t handle) { return 0; }
void nortavio_log_appendLogMessage(int32_t handle, const char *message) { }
void nortavio_log_clearQueue(int32_t handle) { }
void nortavio_log_setQueueMaxItemCount(int32_t handle, size_t max) { }
int32_t nortavio_log_queueMaxItemCount(int32_t handle, size_t *output) { *output = 0; return 0; }
int32_t nortavio_log_queueItemCount(int32_t handle, size_t *output) { *output = 0; return 0; }
int32_t nortavio_log_startLogging(int32_t handle, NORTAVIO_AppLoggingParam *param) { return 0; }
int32_t nortavio_log_popItem(int32_t handle, void **logMessage) { *logMessage = NULL; return 0; }
int32_t nortavio_log_popItemGetText(void *logMessage, void **messageOutput) { *messageOutput = NULL; return 0; }
void nortavio_log_popItemFree(void *logMessage) { }
