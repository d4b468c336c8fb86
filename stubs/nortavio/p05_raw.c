/* p05_raw.c: stands in for the reader SDK's raw commands and resets of a ReaderModule. transceive sends a request
 * to the connected reader and gives its answer, computed from the field; the simulated reader's commands (request:
 * the command byte and its parameters; answer: the command byte, a status byte and data):
 *   0x01 identify: device id and reader type, 4 bytes each, big-endian;
 *   0x02 inventory: the number of tags in the reader's field, then per tag its transponder type, IDD length, IDD;
 *   0x03 page persistent: a page of the reader's configuration memory (p09_config.c), the persistent one when
 *        persistent is not 0 (a page beyond it: status EepromRangeError);
 *   any other: status UnknownCmd.
 * A status other than 0 is the return value too; an empty request fails with PayloadLength, and transceiveString
 * sends and answers hex text. terminate makes the next transceive stop with 0x73 (operation aborted). A reset
 * restarts the reader: its volatile configuration comes from the persistent one and the login ends (p09), waiting
 * network settings take effect (p02), the tags of its field lose power (ready again, passwords no longer presented)
 * and a pending terminate is dropped; hardReset also restarts the reader's ports, so the connection drops
 * (reconnect), while softReset keeps it. */
#include "sim.h"

enum { ST_EEPROM_RANGE = 17, ST_UNKNOWN_CMD = 128, ST_PROT_LENGTH = 129, ST_ABORT = 0x73, ERR_PAYLOAD_LENGTH = -102,
       ERR_HEX = -185 };
typedef struct p05 { bool terminate; } p05;
int p09_page(sim_module *m, size_t page, bool persistent, uint8_t *out);
void p09_restart(sim_module *m);
void p02_reboot(sim_reader *r);

static void put32(uint8_t *a, uint32_t v)
{
  for (int i = 3; i >= 0; i--, v >>= 8) a[i] = (uint8_t)v;
}

/* the answer of the module's reader to request q; the status */
static int answer(sim_module *m, sim_reader *r, const uint8_t *q, size_t n, uint8_t *a, size_t *an, size_t cap)
{
  int st = 0;
  *an = 2;
  if (q[0] == 1) {
    put32(a + 2, r->id);
    put32(a + 6, r->type);
    *an = 10;
  } else if (q[0] == 2) {
    sim_field *f = sim_field_get();
    a[(*an)++] = 0;
    for (size_t i = 0; i < f->ntags; i++) {
      sim_tag *t = &f->tags[i];
      if (!sim_tag_sees(t, r) || t->privacy || t->state == TAG_QUIET || *an + 2 + t->uidLen > cap || a[2] == 255)
        continue;
      a[(*an)++] = (uint8_t)t->trType;
      a[(*an)++] = (uint8_t)t->uidLen;
      memcpy(a + *an, t->uid, t->uidLen);
      *an += t->uidLen;
      a[2]++;
    }
  } else if (q[0] == 3) {
    st = n < 3 ? ST_PROT_LENGTH : p09_page(m, q[1], q[2] != 0, a + 2) ? ST_EEPROM_RANGE : 0;
    *an = st ? 2 : 18;
  } else
    st = ST_UNKNOWN_CMD;
  a[0] = q[0];
  a[1] = (uint8_t)st;
  return st;
}

static int xfer(int32_t handle, const uint8_t *q, size_t n, uint8_t *a, size_t *an, size_t cap)
{
  *an = 0;
  SIM_LOCK();
  sim_module *m = sim_module_get(handle);
  sim_reader *r = sim_module_reader(m);
  p05 *st = m ? sim_ext(&m->ext[SIM_P05], sizeof *st) : NULL;
  int rc = !m ? ERR_WRP_HANDLE : !r ? sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected")
         : st->terminate ? sim_result(m, ST_ABORT, "operation aborted")
         : !n ? sim_result(m, ERR_PAYLOAD_LENGTH, "empty request") : sim_result(m, answer(m, r, q, n, a, an, cap), NULL);
  if (st && r) st->terminate = false;
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_transceive(int32_t handle, void *reqPayl, void *rspPayl)
{
  size_t n, an;
  uint8_t a[4096];
  const uint8_t *q = sim_buf_data(reqPayl, &n);
  int rc = xfer(handle, q, n, a, &an, sizeof a);
  if (an) sim_buf_set(rspPayl, a, an);
  return rc;
}

int32_t nortavio_transceiveString(int32_t handle, const char *reqPayl, char *rspPayl, size_t rspPaylLength)
{
  size_t n = reqPayl ? strlen(reqPayl) : 0, an;
  uint8_t q[1024], a[4096];
  char hex[2 * sizeof a + 1] = "";
  sim_str(rspPayl, rspPaylLength, "");
  if (!reqPayl || n % 2 || n / 2 > sizeof q || strspn(reqPayl, "0123456789abcdefABCDEF") != n) return ERR_HEX;
  int rc = xfer(handle, q, sim_hex(reqPayl, q, sizeof q), a, &an, sizeof a);
  sim_tohex(a, an, hex);
  return an && sim_str(rspPayl, rspPaylLength, hex) ? ERR_WRP_BUFFER : rc;
}

void nortavio_terminate(int32_t handle)
{
  SIM_LOCK();
  sim_module *m = sim_module_get(handle);
  if (m) ((p05 *)sim_ext(&m->ext[SIM_P05], sizeof(p05)))->terminate = true;
  SIM_UNLOCK();
}

static int32_t reset(int32_t handle, bool hard)
{
  SIM_LOCK();
  sim_module *m = sim_module_get(handle);
  sim_reader *r = sim_module_reader(m);
  int rc = !m ? ERR_WRP_HANDLE : !r ? sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected") : 0;
  if (!rc) {
    sim_field *f = sim_field_get();
    p09_restart(m);
    for (size_t i = 0; i < f->ntags; i++)
      if (sim_tag_sees(&f->tags[i], r)) {
        f->tags[i].state = TAG_READY;
        for (int p = 0; p < PW_COUNT; p++) f->tags[i].pw[p].presented = false;
      }
    ((p05 *)sim_ext(&m->ext[SIM_P05], sizeof(p05)))->terminate = false;
    p02_reboot(r);
    if (hard) m->connected = false;
    sim_result(m, 0, NULL);
  }
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_hardReset(int32_t handle) { return reset(handle, true); }
int32_t nortavio_softReset(int32_t handle) { return reset(handle, false); }
