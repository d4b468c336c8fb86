/* p22_io.c: stands in for the reader SDK's IO: the connected reader's digital inputs and outputs. The inputs are
 * what the field file gives, with each output that is on driving the input wired to it; setOutput switches
 * outputs (outS 0 off, else on) for holdTime x 100 ms (0 and 0xFFFF: until switched again; the mode byte is not
 * looked at). Whenever the simulated reader looks at its inputs (each IO call, and the notification thread, p21)
 * and finds them changed, it queues an input event item (previous and current inputs, reader time, p24) and
 * raises an input event; the queue keeps the newest items past its maximum (default 1000). findReader only
 * answers whether the reader is there. Field-file attributes of the reader:
 *   inputs=4 outputs=4   how many (default 4 each; input bits past the count are not there)
 *   in=0x01              the inputs' state from outside (bit 0 is input 1)
 *   wire=1:2,3:1         output 1 drives input 2, output 3 input 1
 * Exported for the groups of this part: p22_tick (looks at the inputs) and p22_inputs. */
#include "sim.h"
#include <time.h>

void p21_raise(int handle, int type, int state, int cmd);
void p24_now(sim_module *m, NORTAVIO_DateTime *dt);

typedef struct io {
  bool known;
  uint32_t last, out;
  int64_t until[32];   /* when output n+1 falls off, 0 never */
  uint8_t *q;
  size_t qn, qmax;
} io;
typedef struct osl { NORTAVIO_OutputSetting *v; size_t n; } osl;

static int64_t now_ms(void)
{
  struct timespec ts;
  clock_gettime(CLOCK_REALTIME, &ts);
  return (int64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

static io *io_of(sim_module *m)
{
  io *s = m->ext[SIM_P22];
  if (!s) s = sim_ext(&m->ext[SIM_P22], sizeof *s), s->qmax = 1000;
  return s;
}

static uint32_t inputs(sim_module *m, sim_reader *r, int *count)
{
  io *s = io_of(m);
  int64_t now = now_ms();
  uint32_t v = (uint32_t)sim_attr_int(r->rec, "in", 0);
  const char *w = sim_attr(r->rec, "wire");
  unsigned o, i;
  int k;
  while (w && sscanf(w, "%u:%u%n", &o, &i, &k) == 2) {
    if (o >= 1 && o <= 32 && i >= 1 && i <= 32 && (s->out >> (o - 1) & 1) && (!s->until[o - 1] || now < s->until[o - 1]))
      v |= 1u << (i - 1);
    w += k + (w[k] == ',');
  }
  *count = (int)sim_attr_int(r->rec, "inputs", 4);
  return *count >= 32 ? v : v & ((1u << *count) - 1);
}

int p22_inputs(sim_module *m, uint32_t *in)
{
  sim_reader *r = sim_module_reader(m);
  int n = 0;
  *in = r ? inputs(m, r, &n) : 0;
  return n;
}

void p22_tick(sim_module *m)
{
  io *s = io_of(m);
  uint32_t cur;
  if (!sim_module_reader(m)) return;
  p22_inputs(m, &cur);
  if (s->known && cur != s->last && s->qmax) {
    NORTAVIO_InputEventItem it = { .m_previousInput = s->last, .m_currentInput = cur };
    p24_now(m, &it.m_dateTime);
    if (s->qn >= s->qmax) memmove(s->q, s->q + (s->qn - s->qmax + 1) * sizeof it, (s->qmax - 1) * sizeof it), s->qn = s->qmax - 1;
    s->q = realloc(s->q, (s->qn + 1) * sizeof it);
    memcpy(s->q + s->qn++ * sizeof it, &it, sizeof it);
    p21_raise(m->handle, 20, 0, 0);
  }
  s->last = cur;
  s->known = true;
}

#define IO(handle) \
  SIM_LOCK(); \
  sim_module *m = sim_module_get(handle); \
  if (!m) { SIM_UNLOCK(); return ERR_WRP_HANDLE; } \
  io *s = io_of(m); \
  sim_reader *r = sim_module_reader(m); \
  p22_tick(m);
#define CONNECTED int rc = r ? 0 : sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected")

int32_t nortavio_io_findReader(int32_t handle, int32_t on)
{
  IO(handle);
  CONNECTED;
  (void)s, (void)on;
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_io_getInput(int32_t handle, uint32_t *input)
{
  IO(handle);
  CONNECTED;
  *input = rc ? 0 : s->last;
  SIM_UNLOCK();
  return rc;
}

void nortavio_io_clearInQueue(int32_t handle)
{
  SIM_LOCK();
  sim_module *m = sim_module_get(handle);
  if (m) io_of(m)->qn = 0;
  SIM_UNLOCK();
}

void nortavio_io_setInQueueMaxItemCount(int32_t handle, size_t max)
{
  SIM_LOCK();
  sim_module *m = sim_module_get(handle);
  if (m) io_of(m)->qmax = max;
  SIM_UNLOCK();
}

int32_t nortavio_io_inQueueMaxItemCount(int32_t handle, size_t *output)
{
  IO(handle);
  (void)r;
  *output = s->qmax;
  SIM_UNLOCK();
  return 0;
}

int32_t nortavio_io_inQueueItemCount(int32_t handle, size_t *output)
{
  IO(handle);
  (void)r;
  *output = s->qn;
  SIM_UNLOCK();
  return 0;
}

int32_t nortavio_io_popInItem(int32_t handle, NORTAVIO_InputEventItem *inputEventItemOutput)
{
  IO(handle);
  size_t size = sizeof *inputEventItemOutput;
  int rc = s->qn > 0;
  (void)r;
  if (rc) memcpy(inputEventItemOutput, s->q, size), memmove(s->q, s->q + size, --s->qn * size);
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_io_setOutput(int32_t handle, uint8_t mode, void *outputSettings)
{
  IO(handle);
  CONNECTED;
  osl *l = outputSettings;
  long outs = r ? sim_attr_int(r->rec, "outputs", 4) : 0;
  (void)mode;
  for (size_t i = 0; !rc && l && i < l->n; i++)
    if (!l->v[i].m_outN || l->v[i].m_outN > outs || l->v[i].m_outN > 32)
      rc = sim_result(m, ERR_COMMAND_PARAMETER, "the reader has no output %u", l->v[i].m_outN);
  if (!rc && !l) rc = ERR_WRP_POINTER;
  for (size_t i = 0; !rc && i < l->n; i++) {
    int o = l->v[i].m_outN - 1;
    uint16_t hold = l->v[i].m_holdTime;
    s->out = l->v[i].m_outS ? s->out | 1u << o : s->out & ~(1u << o);
    s->until[o] = hold && hold != 0xFFFF ? now_ms() + hold * 100LL : 0;
  }
  p22_tick(m);
  SIM_UNLOCK();
  return rc;
}

void *nortavio_createOutputSettingList(void) { return calloc(1, sizeof(osl)); }

void nortavio_destroyOutputSettingList(void *ptr)
{
  if (ptr) free(((osl *)ptr)->v);
  free(ptr);
}

size_t nortavio_OutputSettingList_add(void *ptr, NORTAVIO_OutputSetting *outputSetting)
{
  osl *l = ptr;
  if (!l) return 0;
  l->v = realloc(l->v, (l->n + 1) * sizeof *l->v);
  l->v[l->n++] = *outputSetting;
  return l->n;
}
