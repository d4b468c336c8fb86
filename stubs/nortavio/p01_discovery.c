/* p01_discovery.c: stands in for the reader SDK's reader discovery: UsbManager (usb readers), UdpManager
 * (tcp and tls readers, by network type and the interface's subnet) and BluetoothLeManager (ble readers) scan the
 * field file on a thread of their own, queue a scan info for each reader that came (state 1), went (2) or, over
 * UDP, changed its line (3), and call the listener; ComManager lists the serial ports in the field; detectSerial
 * tries the baud rates and frames on a serial port, calling onTryDetect before each try. */
#include "sim.h"
#include <unistd.h>
#include <arpa/inet.h>

enum { USB, UDP, BLE };
typedef struct known { char *key, *text; uint8_t item[sizeof(NORTAVIO_UdpNetConfig)]; } known;
typedef struct disc {
  size_t esize;
  bool running, stop, pending;
  pthread_t th;
  void (*cb)(void *);
  void *any;
  int net;                    /* UDP: network type wanted, 0 any */
  uint32_t ifAddr;            /* UDP: interface address, 0 any */
  uint8_t *q;                 /* queued scan infos */
  size_t qn;
  known *k;
  size_t nk;
} disc;
static disc ds[3] = { { sizeof(NORTAVIO_UsbScanInfo) }, { sizeof(NORTAVIO_UdpNetConfig) },
                      { sizeof(NORTAVIO_BluetoothLeScanInfo) } };

static const char *str(const sim_rec *r, const char *key) { return sim_attr(r, key) ? sim_attr(r, key) : ""; }

/* the reader's key when the kind finds it, else NULL */
static const char *key_of(int kind, const sim_reader *r, char *buf)
{
  if (kind == BLE) return r->conn == CONN_BLE ? str(r->rec, "mac") : NULL;
  snprintf(buf, 16, "%08X", r->id);
  if (kind == USB) return r->conn == CONN_USB ? buf : NULL;
  if (r->conn != CONN_TCP && r->conn != CONN_TLS) return NULL;
  const char *net = sim_attr(r->rec, "net");
  if (ds[UDP].net && ds[UDP].net != (net && !strcasecmp(net, "wifi") ? 2 : 1)) return NULL;
  struct in_addr ip, mask;
  if (ds[UDP].ifAddr && inet_aton(str(r->rec, "ip"), &ip) &&
      inet_aton(sim_attr(r->rec, "mask") ? str(r->rec, "mask") : "255.255.255.0", &mask) &&
      ((ip.s_addr ^ ds[UDP].ifAddr) & mask.s_addr))
    return NULL;
  return buf;
}

static void fill(int kind, const sim_reader *r, void *item)
{
  if (kind == USB) {
    NORTAVIO_UsbScanInfo *u = item;
    u->m_readerType = r->type;
    u->m_deviceId = r->id;
  } else if (kind == BLE) {
    NORTAVIO_BluetoothLeScanInfo *b = item;
    b->m_readerType = r->type;
    b->m_deviceId = r->id;
    snprintf(b->m_macAddress, sizeof b->m_macAddress, "%s", str(r->rec, "mac"));
    snprintf(b->m_localName, sizeof b->m_localName, "%s", r->name);
  } else {
    NORTAVIO_UdpNetConfig *u = item;
    const char *net = sim_attr(r->rec, "net");
    u->m_readerType = r->type;
    u->m_deviceId = r->id;
    u->m_networkType = net && !strcasecmp(net, "wifi") ? 2 : 1;
    snprintf(u->m_macAddress, sizeof u->m_macAddress, "%s", str(r->rec, "mac"));
    snprintf(u->m_ipAddress, sizeof u->m_ipAddress, "%s", str(r->rec, "ip"));
    u->m_port = (int32_t)sim_attr_int(r->rec, "port", 10001);
    snprintf(u->m_netMask, sizeof u->m_netMask, "%s", sim_attr(r->rec, "mask") ? str(r->rec, "mask") : "255.255.255.0");
    snprintf(u->m_gateway, sizeof u->m_gateway, "%s", str(r->rec, "gw"));
    snprintf(u->m_hostname, sizeof u->m_hostname, "%s", str(r->rec, "hostname"));
    snprintf(u->m_domain, sizeof u->m_domain, "%s", str(r->rec, "domain"));
    u->m_dhcpEnabled = sim_attr_int(r->rec, "dhcp", 0) != 0;
    u->m_hostnameEnabled = sim_attr(r->rec, "hostname") != NULL;
  }
}

static void push(disc *d, const uint8_t *item, int state)
{
  d->q = realloc(d->q, (d->qn + 1) * d->esize);
  memcpy(d->q + d->qn * d->esize, item, d->esize);
  memcpy(d->q + d->qn++ * d->esize, &state, sizeof state); /* every scan info starts with its state */
}

/* compares the field with the readers known so far; returns the number of scan infos queued */
static size_t scan(int kind)
{
  disc *d = &ds[kind];
  sim_field *f = sim_field_get();
  size_t before = d->qn;
  bool *seen = calloc(d->nk + 1, 1);
  for (size_t i = 0; i < f->nreaders; i++) {
    char buf[16];
    const char *key = key_of(kind, &f->readers[i], buf);
    size_t j = 0;
    if (!key) continue;
    while (j < d->nk && strcasecmp(d->k[j].key, key)) j++;
    if (j < d->nk && (seen[j] = true) && !strcmp(d->k[j].text, f->readers[i].rec->text)) continue;
    if (j == d->nk) {
      d->k = realloc(d->k, ++d->nk * sizeof *d->k);
      d->k[j] = (known){ strdup(key), strdup("") };
      seen = realloc(seen, d->nk + 1);
      seen[j] = true;
    } else if (kind != UDP)
      continue;
    int state = d->k[j].text[0] ? 3 : 1;
    free(d->k[j].text);
    d->k[j].text = strdup(f->readers[i].rec->text);
    memset(d->k[j].item, 0, sizeof d->k[j].item);
    fill(kind, &f->readers[i], d->k[j].item);
    push(d, d->k[j].item, state);
  }
  for (size_t j = d->nk; j-- > 0;)
    if (!seen[j]) {
      push(d, d->k[j].item, 2);
      free(d->k[j].key);
      free(d->k[j].text);
      d->k[j] = d->k[--d->nk];
      seen[j] = seen[d->nk];
    }
  free(seen);
  return d->qn - before;
}

static void *run(void *arg)
{
  disc *d = arg;
  for (;;) {
    SIM_LOCK();
    bool stop = d->stop, news = scan((int)(d - ds)) || d->pending;
    d->pending = false;
    void (*cb)(void *) = d->cb;
    void *any = d->any;
    SIM_UNLOCK();
    if (stop) return NULL;
    if (news && cb) cb(any);
    usleep(20000);
  }
}

static int32_t start(int kind, void (*cb)(void *), void *any)
{
  disc *d = &ds[kind];
  SIM_LOCK();
  d->cb = cb;
  d->any = any;
  if (!d->running) {
    d->pending = scan(kind) > 0; /* the readers there already are queued when start returns */
    d->running = true;
    d->stop = false;
    pthread_create(&d->th, NULL, run, d);
  }
  SIM_UNLOCK();
  return 0;
}

static int32_t stop(int kind)
{
  disc *d = &ds[kind];
  SIM_LOCK();
  bool running = d->running;
  d->stop = true;
  d->running = false;
  SIM_UNLOCK();
  if (running) pthread_join(d->th, NULL);
  SIM_LOCK();
  while (d->nk) {
    free(d->k[--d->nk].key);
    free(d->k[d->nk].text);
  }
  SIM_UNLOCK();
  return 0;
}

static size_t count(int kind)
{
  SIM_LOCK();
  size_t n = ds[kind].qn;
  SIM_UNLOCK();
  return n;
}

static void pop(int kind, void *out)
{
  disc *d = &ds[kind];
  SIM_LOCK();
  memset(out, 0, d->esize);
  if (d->qn) {
    memcpy(out, d->q, d->esize);
    memmove(d->q, d->q + d->esize, --d->qn * d->esize);
  }
  SIM_UNLOCK();
}

int32_t nortavio_UsbManager_startDiscover(NORTAVIO_IUsbListener *l)
{
  return start(USB, l ? l->onUsbEvent : NULL, l ? l->any : NULL);
}
int32_t nortavio_UsbManager_stopDiscover(void) { return stop(USB); }
size_t nortavio_UsbManager_readerCount(void) { return count(USB); }
void nortavio_UsbManager_popDiscover(NORTAVIO_UsbScanInfo *targetScanInfo) { pop(USB, targetScanInfo); }
int32_t nortavio_UsbManager_lastError(void) { return 0; }
int32_t nortavio_UsbManager_lastErrorText(char *output, size_t n) { return sim_str(output, n, ""); }

int32_t nortavio_UdpManager_startDiscover(int32_t networkType, const char *interfaceAddress, NORTAVIO_IUdpListener *l)
{
  struct in_addr a = { 0 };
  if (interfaceAddress && *interfaceAddress && !inet_aton(interfaceAddress, &a)) return ERR_COMMAND_PARAMETER;
  SIM_LOCK();
  ds[UDP].net = networkType;
  ds[UDP].ifAddr = a.s_addr;
  SIM_UNLOCK();
  return start(UDP, l ? l->onUdpEvent : NULL, l ? l->any : NULL);
}
int32_t nortavio_UdpManager_stopDiscover(void) { return stop(UDP); }
size_t nortavio_UdpManager_readerCount(void) { return count(UDP); }
void nortavio_UdpManager_popDiscover(NORTAVIO_UdpNetConfig *target) { pop(UDP, target); }
int32_t nortavio_UdpManager_lastError(void) { return 0; }
int32_t nortavio_UdpManager_lastErrorText(char *output, size_t n) { return sim_str(output, n, ""); }

int32_t nortavio_BluetoothLeManager_startDiscover(NORTAVIO_IBluetoothLeListener *l)
{
  return start(BLE, l ? l->onBluetoothLeEvent : NULL, l ? l->any : NULL);
}
int32_t nortavio_BluetoothLeManager_stopDiscover(void) { return stop(BLE); }
size_t nortavio_BluetoothLeManager_readerCount(void) { return count(BLE); }
void nortavio_BluetoothLeManager_popDiscover(NORTAVIO_BluetoothLeScanInfo *target) { pop(BLE, target); }
int32_t nortavio_BluetoothLeManager_lastError(void) { return 0; }
int32_t nortavio_BluetoothLeManager_lastErrorText(char *output, size_t n) { return sim_str(output, n, ""); }

/* the ports prefix+from .. prefix+to that a serial line or a com reader of the field names */
int32_t nortavio_ComManager_comPortList(const char *portPrefix, int32_t fromPortNo, int32_t toPortNo, void *list)
{
  SIM_LOCK();
  sim_field *f = sim_field_get();
  for (int32_t n = fromPortNo; n <= toPortNo; n++) {
    char name[300];
    snprintf(name, sizeof name, "%s%d", portPrefix ? portPrefix : "", n);
    for (size_t i = 0; i < f->nrecs; i++) {
      const char *port = sim_attr(&f->recs[i], "port"), *conn = sim_attr(&f->recs[i], "conn");
      bool serial = !strcasecmp(f->recs[i].kind, "serial") || (conn && !strcasecmp(conn, "com"));
      if (serial && port && !strcasecmp(port, name)) {
        sim_strlist_add(list, name);
        break;
      }
    }
  }
  SIM_UNLOCK();
  return 0;
}
int32_t nortavio_ComManager_lastError(void) { return 0; }
int32_t nortavio_ComManager_lastErrorText(char *output, size_t n) { return sim_str(output, n, ""); }

int32_t nortavio_detectSerial(int32_t handle, NORTAVIO_DetectorSerial *detector, NORTAVIO_IComDetListener *listener)
{
  static const int bauds[] = { 38400, 9600, 19200, 57600, 115200, 230400, 460800, 921600 };
  static const char *const frames[] = { "8E1", "8N1", "8O1" };
  void (*cb)(struct NORTAVIO_Connector *, void *) = listener ? listener->onTryDetect : NULL;
  void *any = listener ? listener->any : NULL;
  SIM_LOCK();
  sim_module *m = sim_module_get(handle);
  int rc = !m ? ERR_WRP_HANDLE : detector->m_comPort[0] ? ERR_UNKNOWN_READER_TYPE : ERR_COMMAND_PARAMETER;
  for (size_t f = 0; rc == ERR_UNKNOWN_READER_TYPE && f < (detector->m_mode == 1 ? 1u : 3u); f++)
    for (size_t b = 0; rc == ERR_UNKNOWN_READER_TYPE && b < sizeof bauds / sizeof *bauds; b++) {
      NORTAVIO_Connector c = { .m_connectType = CONN_COM, .m_comBaudrate = bauds[b],
                               .m_comBusAddress = detector->m_busAddress, .m_receiveTimeout = m->timeout,
                               .m_readerInfoPolicy = detector->m_readerInfoPolicy };
      snprintf(c.m_comPort, sizeof c.m_comPort, "%s", detector->m_comPort);
      snprintf(c.m_comFrame, sizeof c.m_comFrame, "%s", frames[f]);
      m->conn = c;
      m->connected = false;
      SIM_UNLOCK();
      if (cb) cb(&c, any);
      SIM_LOCK();
      if (sim_reader_for(&c)) rc = sim_connect(m, &c);
    }
  if (rc == ERR_UNKNOWN_READER_TYPE) sim_result(m, rc, "no reader answers on %s", detector->m_comPort);
  SIM_UNLOCK();
  return rc;
}
