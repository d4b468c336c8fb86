/* s01_fwupdate.c: stands in for the entry points of libnortavio-service-c-api.so in purpose group
 * S01 (firmware update).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

/* a new module's handle, when the reader module exists */
static int32_t next_handle(int32_t readerModuleHandle)
{
  static int32_t n;
  SIM_LOCK();
  int32_t h = sim_module_get(readerModuleHandle) ? ++n : ERR_WRP_HANDLE;
  SIM_UNLOCK();
  return h;
}

int32_t fedmservice_FwUpdateErrorCode_toString(int32_t errorCode, char *buffer, size_t bufferSize)
{ sim_str(buffer, bufferSize, ""); return 0; }
int32_t fedmservice_createFwUpdateModule(int32_t readerModuleHandle) { return next_handle(readerModuleHandle); }
int32_t fedmservice_destroyFwUpdateModule(int32_t handle) { return 0; }
int32_t fedmservice_libVersion(char *buffer, size_t bufferSize)
{ return sim_str(buffer, bufferSize, "1.0.0") ? ERR_WRP_BUFFER : (int32_t)strlen(buffer); }
int32_t fedmservice_lastError(int32_t handle) { return 0; }
int32_t fedmservice_lastErrorText(int32_t handle, char *buffer, size_t bufferSize)
{ sim_str(buffer, bufferSize, ""); return 0; }
int32_t fedmservice_setLogOptions(int32_t handle, int32_t on) { return 0; }
int32_t fedmservice_setLogOptionsWithPath(int32_t handle, int32_t on, const char *path) { return 0; }
int32_t fedmservice_lastLogFile(int32_t handle, char *buffer, size_t bufferSize)
{ sim_str(buffer, bufferSize, ""); return 0; }
int32_t fedmservice_startMessenger(int32_t handle, NORTAVIO_IFwUpdateListener *listener) { return 0; }
int32_t fedmservice_stopMessenger(int32_t handle) { return 0; }
int32_t fedmservice_clearMessages(int32_t handle) { return 0; }
int32_t fedmservice_popMessage(int32_t handle, NORTAVIO_FwUpdateMessage *message) { return 0; }
int32_t fedmservice_verifyResult(int32_t handle, char *errorTextBuffer, size_t errorTextBufferSize, int32_t *errorTextLength, char *commentTextBuffer, size_t commentTextBufferSize, int32_t *commentTextLength, char *summaryTextBuffer, size_t summaryTextBufferSize, int32_t *summaryTextLength)
{ sim_str(errorTextBuffer, errorTextBufferSize, ""); *errorTextLength = 0; sim_str(commentTextBuffer, commentTextBufferSize, ""); *commentTextLength = 0; sim_str(summaryTextBuffer, summaryTextBufferSize, ""); *summaryTextLength = 0; return 0; }
int32_t fedmservice_startConnect(int32_t handle, NORTAVIO_Connector *connector) { return 0; }
int32_t fedmservice_startDetectSerial(int32_t handle, NORTAVIO_DetectorSerial *detectorSerial) { return 0; }
int32_t fedmservice_startVerify(int32_t handle, const char *xmlFwUpdateFile) { return 0; }
int32_t fedmservice_startUpdate(int32_t handle, const char *xmlFwUpdateFile) { return 0; }
int32_t fedmservice_waitOnThread(int32_t handle) { return 0; }
int32_t fedmservice_isRunning(int32_t handle, int32_t *output) { *output = 0; return 0; }
