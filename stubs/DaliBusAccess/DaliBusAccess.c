/*
 * Stand-in for DaliBusAccess.dll, the DALI interface maker's driver library, which talks to its bus
 * server (DaliBusServer.exe). Written from its one caller, De.Rallenia.Dali.DaliBusAccessLibrary:
 * the nine entry points it imports, each as that library calls it. Built into libDaliBusAccess.so (Makefile).
 *
 * A simulated bus: interfaces on ports, and on each interface's bus the control gear with their
 * DTR0/DTR1/DTR2, level, write enable and memory banks. What is there comes from the plain text file
 * named by the environment variable DALI_BUS_FILE. It is read again on every call, and when its name
 * or content has changed the bus starts afresh: every port closed, every gear as the file says.
 * One item a line; '#' starts a comment:
 *   server 4.3          the bus server runs, version 4.3 (GetDLLVersion(2) gives 403). Without this
 *                       line (or without the file) there is no server, and OpenPort answers -3.
 *   interface PORT TYPE SERIAL POWER
 *                       an interface on PORT (serial ports 1 to 256, USB ports from 1024) of device
 *                       TYPE (11 DALI USB, 20 DALI-2 USB, 9 DALI SCI2; 0: the port is there, with no
 *                       interface on it), with serial number SERIAL and its bus power supply on, off
 *                       or none.
 *   gear ADDRESS        a control gear on the bus of the interface above it, short address 0 to 63
 *                       or - for none. It starts at level 254.
 *   bank N XX XX ...    memory bank N (0 to 31) of the gear above it: its cells from 0, in hex.
 * For example:
 *   server 4.3
 *   interface 1024 20 4711 on
 *   gear -
 *   bank 1 0a 00 00 00 00 00 00 00 00 00 00
 * As on DALI gear, a memory write needs ENABLE WRITE MEMORY sent twice before it (any other command
 * but DTRs and memory access ends that); bank 0 is read-only, and in banks 1 and up only the lock
 * byte (cell 2) takes writes until it holds 0x55. Reads and writes move DTR0 on by one.
 *
 * SendBusData sends the 8-, 16- or 17-bit frame in its data for commands 950, 951 and 954 (only
 * 16-bit frames reach control gear), or a DALI command number below 256: to every gear when the
 * address is ADDR_BROADCAST (1), to the gear whose short address is the additional address when it
 * is 0. The send-twice flag sends the frame twice; configuration commands act only so.
 * It answers as TranslateDaliAnswer reads them: a query answered by one gear gives the
 * byte it answers (YES is 255); answered by none -2 ("no"), by several at once -3 ("trash"); a
 * frame that asks nothing 0; a handle that is not open, or a command it does not know, -4 ("error").
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define DLL_VERSION 100 /* this stand-in's own version, 1.00 */

#define DD_DALISCI2 9
#define DD_DALIUSB 11
#define DD_DALI2USB 20
#define USB_PORT_DEV_BASE 1280
#define BDF_SENDTWICE 0x20000
#define ADDR_BROADCAST 1
#define CMD_SEND_DALI8bit 950
#define CMD_SEND_DALI16bit 951
#define CMD_SEND_DALI17bit 954

/* DALI: standard commands (after an address byte) and special commands (their own first byte). */
#define OFF 0
#define RECALL_MAX 5
#define ENABLE_WRITE_MEMORY 129 /* a configuration command: it acts only when sent twice */
#define FIRST_QUERY 144
#define QUERY_GEAR_PRESENT 145
#define QUERY_ACTUAL_LEVEL 160
#define READ_MEMORY_LOCATION 197
#define DTR0 0xA3
#define DTR1 0xC3
#define DTR2 0xC5
#define WRITE_MEMORY_LOCATION 0xC7
#define WRITE_MEMORY_LOCATION_NO_REPLY 0xC9
#define LOCK_BYTE 2 /* in banks 1 and up the other cells take writes only while it is 0x55 */
#define MAX_LEVEL 254
#define YES 0xFF

#define MAX_IF 64
#define MAX_GEAR 64
#define NBANK 32
#define NO_ADDRESS 255
#define ALL (-1) /* whom a command reaches, besides a short address */
#define UNADDRESSED (-2)
#define NOBODY (-3)

struct iface { unsigned port, serial, handle; int type, power; }; /* power 1 on, 0 off, -1 none */
struct gear {
  int bus, address, level, write_enabled;
  unsigned char dtr0, dtr1, dtr2;
  int cells[NBANK];
  unsigned char mem[NBANK][256];
};

static struct iface ifs[MAX_IF];
static struct gear gears[MAX_GEAR];
static int n_if, n_gear, server; /* server: its version as major * 100 + minor, 0 for none */
static unsigned next_handle;
static char bus_name[4096], bus_text[65536];
static size_t bus_len;

static void parse(char *s)
{
  char *save, *line;
  n_if = n_gear = server = 0;
  for (line = strtok_r(s, "\n", &save); line; line = strtok_r(NULL, "\n", &save)) {
    unsigned a, b, c;
    int type, n;
    char word[16];
    if (strchr(line, '#'))
      *strchr(line, '#') = 0;
    if (sscanf(line, " server %u.%u", &a, &b) == 2)
      server = (int)(a * 100 + b);
    else if (sscanf(line, " interface %u %d %u %15s", &a, &type, &c, word) == 4 && n_if < MAX_IF)
      ifs[n_if++] = (struct iface){ a, c, 0, type, !strcmp(word, "on") ? 1 : !strcmp(word, "off") ? 0 : -1 };
    else if (sscanf(line, " gear %15s", word) == 1 && n_if && n_gear < MAX_GEAR) {
      struct gear *g = &gears[n_gear++];
      memset(g, 0, sizeof *g);
      g->bus = n_if - 1;
      g->address = word[0] == '-' ? NO_ADDRESS : atoi(word);
      g->level = MAX_LEVEL;
    } else if (sscanf(line, " bank %u%n", &a, &n) == 1 && n_gear && a < NBANK) {
      struct gear *g = &gears[n_gear - 1];
      char *p = line + n, *end;
      for (g->cells[a] = 0; g->cells[a] < 256; g->cells[a]++, p = end) {
        unsigned long v = strtoul(p, &end, 16);
        if (end == p)
          break;
        g->mem[a][g->cells[a]] = (unsigned char)v;
      }
    }
  }
}

static void load(void)
{
  static char buf[sizeof bus_text];
  const char *name = getenv("DALI_BUS_FILE");
  FILE *f = name ? fopen(name, "rb") : NULL;
  size_t len = f ? fread(buf, 1, sizeof buf - 1, f) : 0;
  if (f)
    fclose(f);
  if (!name)
    name = "";
  if (!strcmp(name, bus_name) && len == bus_len && !memcmp(buf, bus_text, len))
    return;
  snprintf(bus_name, sizeof bus_name, "%s", name);
  memcpy(bus_text, buf, len);
  bus_len = len;
  buf[len] = 0;
  parse(buf);
}

static struct iface *at_port(unsigned port)
{
  for (int k = 0; k < n_if; k++)
    if (ifs[k].port == port)
      return &ifs[k];
  return NULL;
}

static struct iface *by_handle(uintptr_t handle)
{
  load();
  for (int k = 0; k < n_if; k++)
    if (handle && ifs[k].handle == handle)
      return &ifs[k];
  return NULL;
}

static const char *name_of(int type)
{
  return type == DD_DALIUSB ? "DALI USB" : type == DD_DALI2USB ? "DALI-2 USB" : type == DD_DALISCI2 ? "DALI SCI2" : NULL;
}

static int outcome(int answers, int value, int query)
{
  return answers > 1 ? -3 : answers ? value : query ? -2 : 0;
}

/* A standard command to the gear on bus b that target reaches; second: the repeat of a frame sent twice. */
static int command(int b, int target, unsigned op, int second)
{
  int answers = 0, value = 0;
  for (int k = 0; k < n_gear; k++) {
    struct gear *g = &gears[k];
    int answer = -1;
    if (g->bus != b || !(target == ALL || g->address == target || (target == UNADDRESSED && g->address == NO_ADDRESS)))
      continue;
    if (op == ENABLE_WRITE_MEMORY) {
      if (second)
        g->write_enabled = 1;
      continue;
    }
    if (op != READ_MEMORY_LOCATION)
      g->write_enabled = 0;
    if (op == OFF)
      g->level = 0;
    else if (op == RECALL_MAX)
      g->level = MAX_LEVEL;
    else if (op == QUERY_GEAR_PRESENT)
      answer = YES;
    else if (op == QUERY_ACTUAL_LEVEL)
      answer = g->level;
    else if (op == READ_MEMORY_LOCATION) {
      if (g->dtr1 < NBANK && g->dtr0 < g->cells[g->dtr1])
        answer = g->mem[g->dtr1][g->dtr0];
      if (g->dtr0 < 0xFF)
        g->dtr0++;
    }
    if (answer >= 0)
      answers++, value = answer;
  }
  return outcome(answers, value, op >= FIRST_QUERY);
}

/* A special command (first byte a, second byte data) reaches every gear on bus b. */
static int special(int b, unsigned a, unsigned char data)
{
  int answers = 0;
  for (int k = 0; k < n_gear; k++) {
    struct gear *g = &gears[k];
    if (g->bus != b)
      continue;
    if (a == DTR0)
      g->dtr0 = data;
    else if (a == DTR1)
      g->dtr1 = data;
    else if (a == DTR2)
      g->dtr2 = data;
    else if (a == WRITE_MEMORY_LOCATION || a == WRITE_MEMORY_LOCATION_NO_REPLY) {
      unsigned bank = g->dtr1, cell = g->dtr0;
      if (g->write_enabled && bank > 0 && bank < NBANK && (int)cell < g->cells[bank]
          && (cell == LOCK_BYTE || g->mem[bank][LOCK_BYTE] == 0x55)) {
        g->mem[bank][cell] = data;
        answers += a == WRITE_MEMORY_LOCATION;
      }
      if (g->dtr0 < 0xFF)
        g->dtr0++;
    } else
      g->write_enabled = 0;
  }
  return outcome(answers, data, a == WRITE_MEMORY_LOCATION);
}

static int frame(int b, unsigned bus_command, unsigned data, int address, unsigned extra_address, int second)
{
  unsigned a = data >> 8 & 0xFF;
  if (bus_command < 256) /* a command number: ADDR_BROADCAST reaches every gear, 0 the short address extra_address */
    return command(b, address == ADDR_BROADCAST ? ALL : address == 0 && extra_address < 64 ? (int)extra_address : NOBODY,
                   bus_command, second);
  if (bus_command == CMD_SEND_DALI16bit) {
    if (a >= 0xA1 && a <= 0xDF && (a & 1))
      return special(b, a, data & 0xFF);
    if (!(a & 1))
      return 0; /* direct arc power: not simulated */
    return command(b, a == 0xFF ? ALL : a == 0xFD ? UNADDRESSED : a < 0x80 ? (int)(a >> 1) : NOBODY, data & 0xFF, second);
  }
  if (bus_command == CMD_SEND_DALI8bit || bus_command == CMD_SEND_DALI17bit)
    return 0; /* a backward frame, or a frame for control devices: no control gear reads it */
  return -4;
}

int OpenPort(unsigned *port, int *type, int hwnd)
{
  struct iface *i;
  load();
  if (!server)
    return -3; /* DD_NOSERVER */
  if (!(i = at_port(*port)))
    return -1; /* DD_PORTNOTAVAIL */
  *type = i->type;
  if (!i->type)
    return -2; /* DD_PORTAVAIL: the port is there, but no interface */
  if (!i->handle)
    i->handle = ++next_handle;
  if (i->type == DD_DALIUSB)
    *port = USB_PORT_DEV_BASE + i->serial;
  else if (i->type == DD_DALI2USB)
    *port = i->serial;
  return (int)i->handle;
}

int ClosePort(unsigned port)
{
  struct iface *i;
  load();
  if (!(i = at_port(port)) || !i->handle)
    return -1;
  i->handle = 0;
  return 0; /* port closed */
}

int SendBusData(unsigned handle, unsigned bus_command, unsigned data, unsigned flags, int address,
                unsigned extra_data, unsigned extra_address)
{
  struct iface *i = by_handle(handle);
  int answer = -4;
  for (int k = 0; i && k < (flags & BDF_SENDTWICE ? 2 : 1); k++)
    answer = frame((int)(i - ifs), bus_command, data, address, extra_address, k == 1);
  return answer;
}

/* DALI USB: [64, 0xFF] asks for the bus power (byte 1 becomes 1 on, 0 off, 0xFF none); [64, 1] and [64, 0] switch it. */
int SendGenericData(unsigned handle, unsigned char *data, int length)
{
  struct iface *i = by_handle(handle);
  if (!i || i->type != DD_DALIUSB || length < 2 || data[0] != 64)
    return -1;
  if (data[1] == 0xFF) {
    data[1] = i->power < 0 ? 0xFF : (unsigned char)i->power;
    return 0;
  }
  if (data[1] > 1 || i->power < 0)
    return -1;
  i->power = data[1];
  return 0;
}

/* DALI-2 USB: the detailed attributes request [0x00, 0x10, ten pages, use supply, 0, 0, 0, power state]. */
int SetDeviceFeatures(unsigned handle, const unsigned char *data, int length)
{
  struct iface *i = by_handle(handle);
  if (!i || i->type != DD_DALI2USB || length < 17 || data[0] != 0x00 || data[1] != 0x10 || i->power < 0)
    return -1;
  i->power = (data[12] & 1) && (data[16] & 1);
  return 0;
}

int GetDLLVersion(int index)
{
  load();
  return index == 1 ? DLL_VERSION : index == 2 ? (server ? server : -3) : -1;
}

int GetDeviceFeatures(intptr_t handle, char *buffer, unsigned size)
{
  struct iface *i = by_handle((uintptr_t)handle);
  if (!i)
    return -1;
  snprintf(buffer, size, "%s, serial %u on port %u, bus power %s", name_of(i->type) ? name_of(i->type) : "DALI interface", i->serial, i->port,
           i->power < 0 ? "none" : i->power ? "on" : "off");
  return 0;
}

int GetInterfaceName(int type, char *buffer, int size)
{
  if (!name_of(type) || size <= 0)
    return -1;
  snprintf(buffer, (size_t)size, "%s", name_of(type));
  return 0;
}

/* Writes the ports that have interfaces, e.g. "3, 1024", and the size the whole text needs; gives their count. */
int EnumPorts(char *buffer, unsigned *size)
{
  char list[MAX_IF * 16] = "";
  int count = 0;
  load();
  for (int k = 0; server && k < n_if; k++)
    if (ifs[k].type)
      snprintf(list + strlen(list), sizeof list - strlen(list), "%s%u", count++ ? ", " : "", ifs[k].port);
  if (*size)
    snprintf(buffer, *size, "%s", list);
  *size = (unsigned)strlen(list) + 1;
  return server ? count : -3;
}
