/* module.c: stands in for the reader SDK's reader modules and tag handlers: the registry of modules (the int
 * handles ReaderModule holds), which field reader a Connector reaches, the last error, status and text of a
 * module, and the tag a tag handler's command reaches. */
#include "sim.h"
#include <stdarg.h>

static sim_module **mods;
static size_t nmods;

sim_module *sim_module_new(int requestMode)
{
  sim_module *m = calloc(1, sizeof *m);
  mods = realloc(mods, (nmods + 1) * sizeof *mods);
  mods[nmods++] = m;
  m->handle = (int)nmods;
  m->requestMode = requestMode;
  m->timeout = 2000;
  return m;
}

sim_module *sim_module_get(int handle)
{
  return handle > 0 && (size_t)handle <= nmods ? mods[handle - 1] : NULL;
}

void sim_module_free(int handle)
{
  sim_module *m = sim_module_get(handle);
  if (!m) return;
  for (int i = 0; i < SIM_EXT_COUNT; i++) free(m->ext[i]);
  free(m);
  mods[handle - 1] = NULL;
}

sim_reader *sim_reader_for(const NORTAVIO_Connector *c)
{
  sim_field *f = sim_field_get();
  for (size_t i = 0; i < f->nreaders; i++) {
    sim_reader *r = &f->readers[i];
    const char *port = sim_attr(r->rec, "port"), *ip = sim_attr(r->rec, "ip"), *mac = sim_attr(r->rec, "mac");
    const char *frame = sim_attr(r->rec, "frame");
    if (r->conn != c->m_connectType) continue;
    switch (r->conn) {
    case CONN_COM:
      if (port && !strcasecmp(port, c->m_comPort) && sim_attr_int(r->rec, "baud", 38400) == c->m_comBaudrate &&
          !strcasecmp(frame ? frame : "8E1", c->m_comFrame) &&
          (c->m_comBusAddress == 255 || sim_attr_int(r->rec, "bus", 0) == c->m_comBusAddress))
        return r;
      break;
    case CONN_USB:
      if (!c->m_usbDeviceId || r->id == c->m_usbDeviceId) return r;
      break;
    case CONN_TCP:
    case CONN_TLS:
      if (ip && !strcmp(ip, c->m_tcpIpAddress) && sim_attr_int(r->rec, "port", 10001) == c->m_tcpPort) return r;
      break;
    default:
      if (mac && !strcasecmp(mac, r->conn == CONN_BLE ? c->m_bluetoothLeMacAddress : c->m_bluetoothSppMacAddress))
        return r;
    }
  }
  return NULL;
}

sim_reader *sim_module_reader(sim_module *m)
{
  return m && m->connected ? sim_reader_for(&m->conn) : NULL;
}

int sim_result(sim_module *m, int rc, const char *fmt, ...)
{
  if (!m) return rc;
  const char *name = sim_code_name(rc);
  int n = snprintf(m->lastText, sizeof m->lastText, "%s (%d)%s", name ? name : "Unknown", rc, fmt ? ": " : "");
  if (fmt) {
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(m->lastText + n, sizeof m->lastText - (size_t)n, fmt, ap);
    va_end(ap);
  }
  m->lastError = rc;
  if (rc >= 0) m->lastStatus = rc;
  return rc;
}

int sim_connect(sim_module *m, const NORTAVIO_Connector *c)
{
  if (c->m_connectType < CONN_COM || c->m_connectType > CONN_SPP)
    return sim_result(m, ERR_COMMAND_PARAMETER, "unknown connector kind %d", c->m_connectType);
  m->connected = false;
  sim_reader *r = sim_reader_for(c);
  if (!r && c->m_connectType == CONN_COM)
    return sim_result(m, ERR_UNKNOWN_READER_TYPE, "no reader answers on %s at %d baud, %s", c->m_comPort,
                      c->m_comBaudrate, c->m_comFrame);
  if (!r && c->m_connectType == CONN_USB)
    return sim_result(m, ERR_UNKNOWN_READER_TYPE, "no reader answers as USB device %08X", c->m_usbDeviceId);
  if (!r)
    return sim_result(m, ERR_UNKNOWN_READER_TYPE, "no reader answers at %s", c->m_connectType <= CONN_TLS
                      ? c->m_tcpIpAddress : c->m_connectType == CONN_BLE ? c->m_bluetoothLeMacAddress
                      : c->m_bluetoothSppMacAddress);
  for (size_t i = 0; i < nmods; i++)
    if (mods[i] && mods[i] != m && sim_module_reader(mods[i]) == r)
      return sim_result(m, ERR_CONNECT_BUSY, "the reader is connected to module %zu", i + 1);
  m->conn = *c;
  m->connected = true;
  m->readerType = r->type;
  if (c->m_receiveTimeout > 0) m->timeout = c->m_receiveTimeout;
  return sim_result(m, 0, NULL);
}

sim_th *sim_th_new(sim_module *m, const sim_tag *t, uint32_t type, int mode)
{
  sim_th *th = calloc(1, sizeof *th);
  th->module = m->handle;
  th->type = type;
  th->trType = t ? t->trType : sim_tr_of(type);
  th->mode = mode;
  if (t) memcpy(th->uid, t->uid, th->uidLen = t->uidLen);
  return th;
}

int sim_th_begin(sim_th *th, sim_module **pm, sim_tag **pt)
{
  sim_module *m = th ? sim_module_get(th->module) : NULL;
  *pm = m;
  *pt = NULL;
  if (!th) return ERR_WRP_POINTER;
  if (!m) return ERR_WRP_HANDLE;
  sim_reader *r = sim_module_reader(m);
  if (!r) return sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected");
  if (th->mode != TH_NONADDRESSED) {
    sim_tag *t = sim_tag_find(r, th->uid, th->uidLen);
    if (!t || t->privacy) return sim_result(m, ST_NO_TAG, NULL);
    if (th->mode == TH_SELECTED && t->state != TAG_SELECTED) return sim_result(m, ST_TAG_NO_SELECT, NULL);
    *pt = t;
    return 0;
  }
  sim_field *f = sim_field_get();
  int n = 0;
  for (size_t i = 0; i < f->ntags; i++)
    if (sim_tag_sees(&f->tags[i], r) && f->tags[i].trType == th->trType && !f->tags[i].privacy &&
        f->tags[i].state != TAG_QUIET && n++ == 0)
      *pt = &f->tags[i];
  return n == 1 ? 0 : sim_result(m, n ? ST_TAG_COLLISION : ST_NO_TAG, NULL);
}

int sim_th_end(sim_th *th, sim_module *m, int rc, int iso, size_t addr)
{
  th->lastIso = rc == ST_ISO_ERROR ? iso : 0;
  if (rc > 0) th->errAddr = addr;
  if (m) m->lastIso = th->lastIso;
  if (rc == ST_ISO_ERROR) return sim_result(m, rc, "ISO error 0x%02X at block %zu", iso, addr);
  return sim_result(m, rc, NULL);
}
