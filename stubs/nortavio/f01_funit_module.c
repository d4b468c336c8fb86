/* f01_funit_module.c: stands in for the entry points of libnortavio-funit-c-api.so in purpose group
 * F01 (funit module+errors).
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

int32_t nortavio_FunctionUnit_FunitErrorCode_toString(int32_t errorCode, char *buffer, size_t bufferSize)
{ sim_str(buffer, bufferSize, ""); return 0; }
int32_t nortavio_FunctionUnit_createExtensionModule(int32_t readerModuleHandle)
{ return next_handle(readerModuleHandle); }
int32_t nortavio_FunctionUnit_destroyExtensionModule(int32_t handle) { return 0; }
int32_t nortavio_FunctionUnit_libVersion(void *nortavioStringBuffer) { return 0; }
int32_t nortavio_FunctionUnit_lastErrorStatusText(int32_t handle, void *nortavioStringBuffer) { return 0; }
int32_t nortavio_FunctionUnit_lastError(int32_t handle) { return 0; }
int32_t nortavio_FunctionUnit_lastReaderStatus(int32_t handle) { return 0; }
int32_t nortavio_FunctionUnit_lastFunctionUnitStatus(int32_t handle) { return 0; }
