/* p21_async.c: stands in for the reader SDK's asynchronous notification (Async) of a connected reader module.
 * startNotification starts a thread of the module's own, which every 20 ms lets the simulated reader work (tag and
 * barcode events while they run, p20; input changes, p22; its diagnostic buffer, p07) and calls the listener's
 * onNewRequest once for each event raised since (never holding the lock). The reader raises, while notification
 * runs: an identification event when it starts (type 1; readReaderIdentification reads it), a tag event (3) for
 * each tag or barcode event item it sends to the tag-event queue, a BRM event (4, command 0x22) for each triggered
 * notification of its buffer (p19), an input event (20) for each input change it queues (p22) and a diagnostic
 * event (2) for each diagnostic item it sends to the diagnostic queue (p07); people-counter events are not raised
 * here. popEvent gives the oldest event's type, state and command, or type -1 (Invalid) when there is none; the
 * event queue keeps the newest events past its maximum (default 1000). Exported for the groups of this part:
 * p21_active (notification runs) and p21_raise. */
#include "sim.h"
#include <unistd.h>

void p20_tick(sim_module *m);
void p22_tick(sim_module *m);
void p07_tick(sim_module *m);

typedef struct ev { int32_t type, state; uint8_t cmd; } ev;
typedef struct asy {
  int handle;
  bool on;
  unsigned gen;              /* a thread runs while its generation is the current one */
  pthread_t th;
  void (*cb)(void *);
  void *any;
  ev *q;
  size_t n, max, pending;
} asy;
static asy **as;
static size_t nas;

static asy *asy_of(int handle)
{
  if (handle <= 0) return NULL;
  if ((size_t)handle > nas) {
    as = realloc(as, handle * sizeof *as);
    memset(as + nas, 0, (handle - nas) * sizeof *as);
    nas = handle;
  }
  if (!as[handle - 1]) {
    as[handle - 1] = calloc(1, sizeof(asy));
    as[handle - 1]->handle = handle;
    as[handle - 1]->max = 1000;
  }
  return as[handle - 1];
}

bool p21_active(int handle)
{
  return handle > 0 && (size_t)handle <= nas && as[handle - 1] && as[handle - 1]->on;
}

void p21_raise(int handle, int type, int state, int cmd)
{
  if (!p21_active(handle)) return;
  asy *a = as[handle - 1];
  if (!a->max) return;
  if (a->n >= a->max) memmove(a->q, a->q + a->n - a->max + 1, (a->max - 1) * sizeof *a->q), a->n = a->max - 1;
  a->q = realloc(a->q, (a->n + 1) * sizeof *a->q);
  a->q[a->n++] = (ev){ type, state, (uint8_t)cmd };
  a->pending++;
}

typedef struct run_arg { asy *a; unsigned gen; } run_arg;

static void *run(void *arg)
{
  asy *a = ((run_arg *)arg)->a;
  unsigned gen = ((run_arg *)arg)->gen;
  free(arg);
  for (;;) {
    SIM_LOCK();
    sim_module *m = sim_module_get(a->handle);
    if (a->gen != gen || !m) {
      if (a->gen == gen) a->on = false;
      SIM_UNLOCK();
      return NULL;
    }
    p20_tick(m);
    p22_tick(m);
    p07_tick(m);
    size_t n = a->pending;
    a->pending = 0;
    void (*cb)(void *) = a->cb;
    void *any = a->any;
    SIM_UNLOCK();
    while (cb && n--) cb(any);
    usleep(20000);
  }
}

int32_t nortavio_async_startNotification(int32_t handle, NORTAVIO_IReaderListener *readerListener)
{
  SIM_LOCK();
  sim_module *m = sim_module_get(handle);
  int rc = !m ? ERR_WRP_HANDLE : sim_module_reader(m) ? 0 : sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected");
  asy *a = rc ? NULL : asy_of(handle);
  if (a) {
    a->cb = readerListener ? readerListener->onNewRequest : NULL;
    a->any = readerListener ? readerListener->any : NULL;
  }
  if (a && !a->on) {
    run_arg *arg = malloc(sizeof *arg);
    *arg = (run_arg){ a, ++a->gen };
    a->on = true;
    p21_raise(handle, 1, 0, 0);
    pthread_create(&a->th, NULL, run, arg);
  }
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_async_stopNotification(int32_t handle)
{
  SIM_LOCK();
  asy *a = sim_module_get(handle) ? asy_of(handle) : NULL;
  bool on = a && a->on;
  pthread_t th = on ? a->th : pthread_self();
  if (on) a->on = false, a->gen++;
  SIM_UNLOCK();
  if (on && pthread_equal(th, pthread_self())) pthread_detach(th); /* stopped from its own listener */
  else if (on) pthread_join(th, NULL);
  return a ? 0 : ERR_WRP_HANDLE;
}

void nortavio_async_clearEvent(int32_t handle)
{
  SIM_LOCK();
  asy *a = sim_module_get(handle) ? asy_of(handle) : NULL;
  if (a) a->n = 0;
  SIM_UNLOCK();
}

void nortavio_async_setMaxEventCount(int32_t handle, size_t max)
{
  SIM_LOCK();
  asy *a = sim_module_get(handle) ? asy_of(handle) : NULL;
  if (a) a->max = max;
  SIM_UNLOCK();
}

int32_t nortavio_async_maxEventCount(int32_t handle, size_t *output)
{
  SIM_LOCK();
  asy *a = sim_module_get(handle) ? asy_of(handle) : NULL;
  *output = a ? a->max : 0;
  SIM_UNLOCK();
  return a ? 0 : ERR_WRP_HANDLE;
}

int32_t nortavio_async_eventCount(int32_t handle, size_t *output)
{
  SIM_LOCK();
  asy *a = sim_module_get(handle) ? asy_of(handle) : NULL;
  *output = a ? a->n : 0;
  SIM_UNLOCK();
  return a ? 0 : ERR_WRP_HANDLE;
}

int32_t nortavio_async_popEvent(int32_t handle, int32_t *eventTypeOutput, int32_t *state, uint8_t *command)
{
  SIM_LOCK();
  asy *a = sim_module_get(handle) ? asy_of(handle) : NULL;
  ev e = { -1, 0, 0 };
  if (a && a->n) e = a->q[0], memmove(a->q, a->q + 1, --a->n * sizeof *a->q);
  *eventTypeOutput = e.type;
  *state = e.state;
  *command = e.cmd;
  SIM_UNLOCK();
  return a ? 0 : ERR_WRP_HANDLE;
}
