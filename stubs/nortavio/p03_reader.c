/* p03_reader.c: stands in for the reader SDK's ReaderModule: create and destroy, connect through a Connector
 * to a reader of the field file, reconnect, disconnect, connection state, reader type, receive timeout and the
 * last error, status, ISO error and text of a module. */
#include "sim.h"

#define MODULE(h, ...) \
  SIM_LOCK(); \
  sim_module *m = sim_module_get(h); \
  if (!m) { SIM_UNLOCK(); return ERR_WRP_HANDLE; } \
  __VA_ARGS__

int32_t nortavio_createReaderModule(int32_t requestMode)
{
  SIM_LOCK();
  int h = requestMode == 1 || requestMode == 2 ? sim_module_new(requestMode)->handle : ERR_COMMAND_PARAMETER;
  SIM_UNLOCK();
  return h;
}

int32_t nortavio_destroyReaderModule(int32_t handle)
{
  MODULE(handle, sim_module_free(handle); SIM_UNLOCK(); return 0;)
}

int32_t nortavio_requestMode(int32_t handle, int32_t *output)
{
  *output = 0;
  MODULE(handle, *output = m->requestMode; SIM_UNLOCK(); return 0;)
}

int32_t nortavio_lastErrorStatusText(int32_t handle, void *nortavioStringBuffer)
{
  MODULE(handle, sim_strbuf_set(nortavioStringBuffer, m->lastText[0] ? m->lastText : "Ok (0)"); SIM_UNLOCK(); return 0;)
}

int32_t nortavio_setReaderType(int32_t handle, uint32_t readerType)
{
  MODULE(handle, m->readerType = readerType; SIM_UNLOCK(); return 0;)
}

int32_t nortavio_readerType(int32_t handle, uint32_t *output)
{
  *output = 0;
  MODULE(handle, *output = m->readerType; SIM_UNLOCK(); return 0;)
}

int32_t nortavio_lastError(int32_t handle) { MODULE(handle, int v = m->lastError; SIM_UNLOCK(); return v;) }
int32_t nortavio_lastStatus(int32_t handle) { MODULE(handle, int v = m->lastStatus; SIM_UNLOCK(); return v;) }
int32_t nortavio_lastIsoError(int32_t handle) { MODULE(handle, int v = m->lastIso; SIM_UNLOCK(); return v;) }

int32_t nortavio_connect(int32_t handle, NORTAVIO_Connector *connector)
{
  MODULE(handle, int rc = sim_connect(m, connector); SIM_UNLOCK(); return rc;)
}

int32_t nortavio_reconnect(int32_t handle)
{
  MODULE(handle, NORTAVIO_Connector c = m->conn; int rc = sim_connect(m, &c); SIM_UNLOCK(); return rc;)
}

int32_t nortavio_disconnect(int32_t handle)
{
  MODULE(handle, m->connected = false; sim_result(m, 0, NULL); SIM_UNLOCK(); return 0;)
}

int32_t nortavio_isConnected(int32_t handle, int32_t *output)
{
  *output = 0;
  MODULE(handle, *output = sim_module_reader(m) != NULL; SIM_UNLOCK(); return 0;)
}

int32_t nortavio_setReceiveTimeout(int32_t handle, int32_t msec)
{
  MODULE(handle, int rc = msec > 0 ? (m->timeout = msec, 0) : ERR_COMMAND_PARAMETER; SIM_UNLOCK(); return rc;)
}

int32_t nortavio_receiveTimeout(int32_t handle) { MODULE(handle, int v = m->timeout; SIM_UNLOCK(); return v;) }

int32_t nortavio_currentConnector(int32_t handle, NORTAVIO_Connector *connector)
{
  MODULE(handle, *connector = m->conn; SIM_UNLOCK(); return 0;)
}
