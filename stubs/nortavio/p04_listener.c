/* p04_listener.c: stands in for the reader SDK's listener mode (ReaderModule.startListenerThread and
 * stopListenerThread): a thread of the module's own watches the field file for a reader that dials in to the
 * listener, connects the module to it and reports it through onConnect with its address as PeerInfo; when the
 * reader goes (it leaves the field file, stops dialing in, or the module is disconnected) or the thread is
 * stopped, the module is disconnected and onDisconnect called. One reader at a time, as one module holds one.
 * Field file: a reader attribute says which readers dial in:
 *   dialin=<port> or dialin=<host ip>:<port>: a tcp reader dials in to a TCP listener (ListenTcp), a tls reader to
 *   a TLS listener (ListenTls), on that port; with a host ip only to a listener on that address or on 0.0.0.0. */
#include "sim.h"
#include <unistd.h>
#include <strings.h>

typedef struct lis {
  int handle;
  bool stop, up;
  pthread_t th;
  NORTAVIO_ListenerParam p;
  void (*on)(struct NORTAVIO_PeerInfo *, void *);
  void (*off)(void *);
  void *any;
  struct lis *next;
} lis;
static lis *all;

/* the reader dials in to this listener */
static bool dials(const lis *l, const sim_reader *r)
{
  const char *d = r ? sim_attr(r->rec, "dialin") : NULL, *colon = d ? strrchr(d, ':') : NULL;
  const char *want = l->p.m_tcpIpAddress;
  if (!d || r->conn != (l->p.m_listenType == 1 ? CONN_TCP : CONN_TLS) || atoi(colon ? colon + 1 : d) != l->p.m_tcpPort)
    return false;
  return !colon || !*want || !strcmp(want, "0.0.0.0") || (strlen(want) == (size_t)(colon - d) && !strncmp(want, d, colon - d));
}

static void unlink_lis(lis *l)
{
  for (lis **p = &all; *p; p = &(*p)->next)
    if (*p == l) { *p = l->next; break; }
}

static void *run(void *arg)
{
  lis *l = arg;
  for (;;) {
    int ev = 0;
    NORTAVIO_PeerInfo peer = { { 0 } };
    SIM_LOCK();
    sim_module *m = sim_module_get(l->handle);
    bool stop = l->stop || !m, gone = !m && !l->stop;
    if (l->up && (stop || !dials(l, sim_module_reader(m)))) {
      if (m) m->connected = false;
      l->up = false;
      ev = 2;
    }
    sim_field *f = sim_field_get();
    for (size_t i = 0; !stop && !l->up && i < f->nreaders; i++) {
      sim_reader *r = &f->readers[i];
      if (!dials(l, r)) continue;
      NORTAVIO_Connector c = { .m_connectType = r->conn, .m_tcpPort = (int32_t)sim_attr_int(r->rec, "port", 10001),
                               .m_tcpConnectTimeout = 3000, .m_receiveTimeout = m->timeout };
      snprintf(c.m_tcpIpAddress, sizeof c.m_tcpIpAddress, "%s", sim_attr(r->rec, "ip") ? sim_attr(r->rec, "ip") : "");
      snprintf(c.m_tlsPskIdentity, sizeof c.m_tlsPskIdentity, "%s", l->p.m_tlsPskIdentity);
      if (sim_connect(m, &c)) continue;
      l->up = true;
      ev = 1;
      snprintf(peer.m_ipAddress, sizeof peer.m_ipAddress, "%.15s", c.m_tcpIpAddress);
      peer.m_port = c.m_tcpPort;
    }
    if (gone) unlink_lis(l);
    SIM_UNLOCK();
    if (ev == 1 && l->on) l->on(&peer, l->any);
    if (ev == 2 && l->off) l->off(l->any);
    if (gone) {
      pthread_detach(pthread_self());
      free(l);
    }
    if (stop) return NULL;
    usleep(20000);
  }
}

int32_t nortavio_startListenerThread(int32_t handle, NORTAVIO_ListenerParam *listenerParam,
                                     NORTAVIO_IConnectListener *connectListener)
{
  SIM_LOCK();
  sim_module *m = sim_module_get(handle);
  lis *l = all;
  while (l && l->handle != handle) l = l->next;
  int rc = !m ? ERR_WRP_HANDLE : !listenerParam ? ERR_WRP_POINTER : l ? ERR_CONNECT_BUSY
         : (listenerParam->m_listenType != 1 && listenerParam->m_listenType != 2) || listenerParam->m_tcpPort <= 0
           ? ERR_COMMAND_PARAMETER : 0;
  if (!rc) {
    l = calloc(1, sizeof *l);
    l->handle = handle;
    l->p = *listenerParam;
    l->on = connectListener ? connectListener->onConnect : NULL;
    l->off = connectListener ? connectListener->onDisconnect : NULL;
    l->any = connectListener ? connectListener->any : NULL;
    l->next = all;
    all = l;
    pthread_create(&l->th, NULL, run, l);
  }
  if (m) sim_result(m, rc, NULL);
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_stopListenerThread(int32_t handle)
{
  SIM_LOCK();
  lis *l = all;
  while (l && l->handle != handle) l = l->next;
  int rc = l || sim_module_get(handle) ? 0 : ERR_WRP_HANDLE;
  if (l) {
    unlink_lis(l);
    l->stop = true;
  }
  SIM_UNLOCK();
  if (!l) return rc;
  pthread_join(l->th, NULL);
  free(l);
  return 0;
}
