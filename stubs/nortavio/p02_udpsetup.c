/* p02_udpsetup.c: stands in for the reader SDK's UdpManager.setup: it changes the network settings of the tcp or tls
 * reader of the field file that the UdpNetConfig names by device id (and MAC address, when given); its reader type
 * and network type must be the reader's. The settings are the reader's own attributes (ip, port, mask, gw,
 * hostname, domain, dhcp; see field.c), rewritten in the field's copy of its line, so connecting, UDP discovery
 * (which reports the changed line, state 3) and the reader info see them until the field file changes. An empty
 * string or port 0 keeps a setting; hostnameEnabled false drops the hostname. Without reboot the settings wait in
 * the reader's SIM_P02 slot until the reader restarts (hardReset or softReset, p05_raw.c, call p02_reboot). */
#include "sim.h"
#include <arpa/inet.h>
#include <strings.h>

typedef struct p02 { bool pending; NORTAVIO_UdpNetConfig cfg; } p02;

/* sets (or, with val NULL, drops) an attribute of the record; true when that changed it */
static bool set_attr(sim_rec *r, const char *key, const char *val)
{
  size_t i = 0;
  while (i < r->n && strcasecmp(r->key[i], key)) i++;
  if (i < r->n && val && !strcmp(r->val[i], val)) return false;
  if (i == r->n && !val) return false;
  if (i == r->n) {
    r->key = realloc(r->key, (r->n + 1) * sizeof *r->key);
    r->val = realloc(r->val, (r->n + 1) * sizeof *r->val);
    r->key[r->n++] = strdup(key);
  } else
    free(r->val[i]);
  if (val) {
    r->val[i] = strdup(val);
    return true;
  }
  free(r->key[i]);
  r->key[i] = r->key[--r->n];
  r->val[i] = r->val[r->n];
  return true;
}

void p02_reboot(sim_reader *r)
{
  p02 *st = r->ext[SIM_P02];
  if (!st || !st->pending) return;
  st->pending = false;
  NORTAVIO_UdpNetConfig *c = &st->cfg;
  char port[16];
  snprintf(port, sizeof port, "%d", c->m_port);
  const char *kv[][2] = { { "ip", c->m_ipAddress }, { "port", c->m_port > 0 ? port : "" }, { "mask", c->m_netMask },
                          { "gw", c->m_gateway }, { "hostname", c->m_hostname }, { "domain", c->m_domain },
                          { "dhcp", c->m_dhcpEnabled ? "1" : "0" } };
  bool changed = false;
  for (size_t i = 0; i < sizeof kv / sizeof *kv; i++)
    if (*kv[i][1]) changed |= set_attr(r->rec, kv[i][0], kv[i][1]);
  if (!c->m_hostnameEnabled) changed |= set_attr(r->rec, "hostname", NULL);
  if (!changed) return;
  size_t n = strlen(r->rec->kind) + 1;
  for (size_t i = 0; i < r->rec->n; i++) n += strlen(r->rec->key[i]) + strlen(r->rec->val[i]) + 2;
  char *text = malloc(n);
  int len = sprintf(text, "%s", r->rec->kind);
  for (size_t i = 0; i < r->rec->n; i++) len += sprintf(text + len, " %s=%s", r->rec->key[i], r->rec->val[i]);
  free(r->rec->text);
  r->rec->text = text;
}

int32_t nortavio_UdpManager_setup(NORTAVIO_UdpNetConfig *netConfig, int32_t reboot)
{
  NORTAVIO_UdpNetConfig *c = netConfig;
  struct in_addr a;
  if (!c) return ERR_WRP_POINTER;
  if (!c->m_readerType || !c->m_deviceId || !c->m_networkType) return ERR_COMMAND_PARAMETER;
  const char *ips[] = { c->m_ipAddress, c->m_netMask, c->m_gateway };
  for (size_t i = 0; i < 3; i++)
    if (*ips[i] && !inet_aton(ips[i], &a)) return ERR_COMMAND_PARAMETER;
  SIM_LOCK();
  sim_field *f = sim_field_get();
  sim_reader *r = NULL;
  for (size_t i = 0; !r && i < f->nreaders; i++) {
    const char *mac = sim_attr(f->readers[i].rec, "mac");
    if ((f->readers[i].conn == CONN_TCP || f->readers[i].conn == CONN_TLS) && f->readers[i].id == c->m_deviceId &&
        (!c->m_macAddress[0] || (mac && !strcasecmp(mac, c->m_macAddress))))
      r = &f->readers[i];
  }
  const char *net = r ? sim_attr(r->rec, "net") : NULL;
  int rc = !r ? ERR_UNKNOWN_READER_TYPE : r->type != c->m_readerType ? -121 /* CommandParameterWrongReader */
         : c->m_networkType != (net && !strcasecmp(net, "wifi") ? 2 : 1) ? ERR_COMMAND_PARAMETER : 0;
  if (!rc) {
    p02 *st = sim_ext(&r->ext[SIM_P02], sizeof *st);
    st->cfg = *c;
    st->pending = true;
    if (reboot) p02_reboot(r);
  }
  SIM_UNLOCK();
  return rc;
}
