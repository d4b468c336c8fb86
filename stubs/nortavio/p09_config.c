/* p09_config.c: stands in for the reader SDK's reader configuration (ReaderModule.config()). A reader's parameters
 * are the dotted keys of the field file's cfg records, laid out in their order in pages of 16 bytes: a bit field
 * takes the next free bits of a byte, a byte field the next whole bytes of a page. The reader keeps two memories
 * (its SIM_P09 slot): persistent [0] and volatile [1], both set to the factory values when first used (and when the
 * field file changes). The host copy (the module's SIM_P09 slot) holds the pages read; typed get and set work on
 * it (a page not read yet is read first), change also writes the page to the reader, read/write move pages or the
 * complete configuration, apply(persistent) makes the persistent memory the volatile one (the volatile one is
 * applied already), resets put factory values back (reset modes: FullConfigReset every parameter, LightConfigReset
 * all but HostInterface.*, LightFactoryReset as Light and ends the login). Types: bool a 1-bit field, byte a bit
 * field or 1 byte, uint up to 4 bytes (big-endian), hex string (getString gives hex too) and byte array a byte field
 * of that length; else ConfigSizeMismatch, an unknown key ConfigParameter, a value too large CommandParameter. The
 * XML files (serialize: the host copy; transfer: the reader's persistent memory) hold <CustomData programName
 * programVersion comment/> and a <Param key value/> per parameter, the value in hex; unknown keys are skipped.
 * Field file:
 *   cfg key=OperatingMode.Mode bits=3 value=1 reader=R1
 *     bits=1..8: a bit field, else bytes=1..16 (default 1); value: the factory value, a number for bit fields and
 *     up to 4 bytes, hex for longer; reader: that reader's only (default: every reader's).
 *   cfgprofile id=2 OperatingMode.Mode=3 reader=R1    setConfigurationProfile(2) sets these values in both memories.
 *   reader ... password=secret    configuration access needs readerLogin(password) first. */
#include "sim.h"
#include <strings.h>
#include <ctype.h>

enum { PAGE = 16, PAGES = 64, MAXP = 256, ST_LOGIN_REQUEST = 19, ST_LOGIN_ERROR = 20, ERR_CFG_SIZE = -110,
       ERR_CFG_WRITE = -112, ERR_CFG_PARAM = -113, ERR_CFG_NONE = -114, ERR_FILE_READ = -130, ERR_FILE_WRITE = -131,
       ERR_HEX = -185 };

typedef struct para { const sim_rec *rec; const char *key; size_t page, byte, len, bit, bits; } para;
typedef struct rcfg { bool init; uint8_t mem[2][PAGES * PAGE]; } rcfg;
typedef struct hcfg { const sim_rec *of; uint8_t mem[2][PAGES * PAGE]; uint64_t valid[2]; bool login; } hcfg;
typedef struct ctx { sim_module *m; sim_reader *r; rcfg *rm; hcfg *h; size_t n, pages; para ps[MAXP]; } ctx;

static size_t catalogue(const sim_reader *r, para *ps, size_t *pages)
{
  sim_field *f = sim_field_get();
  size_t n = 0, pos = 0, bit = 0;
  *pages = 0;
  for (size_t i = 0; i < f->nrecs && n < MAXP; i++) {
    const sim_rec *c = &f->recs[i];
    const char *only = sim_attr(c, "reader"), *key = sim_attr(c, "key");
    if (strcasecmp(c->kind, "cfg") || !key || (only && strcasecmp(only, r->name))) continue;
    size_t bits = (size_t)sim_attr_int(c, "bits", 0), len = bits ? 0 : (size_t)sim_attr_int(c, "bytes", 1);
    if (bits > 8 || len > PAGE || (!bits && !len)) continue;
    if (bits && bit + bits > 8) pos++, bit = 0;
    if (!bits && bit) pos++, bit = 0;
    if (!bits && pos % PAGE + len > PAGE) pos += PAGE - pos % PAGE;
    if (pos + (len ? len : 1) > PAGES * PAGE) break;
    ps[n++] = (para){ c, key, pos / PAGE, pos % PAGE, len, bits ? bit : 0, bits };
    *pages = pos / PAGE + 1;
    if (bits) bit += bits;
    else pos += len;
  }
  return n;
}

static size_t at(const para *p) { return p->page * PAGE + p->byte; }

static uint32_t getnum(const uint8_t *mem, const para *p)
{
  uint32_t v = 0;
  if (p->bits) return (mem[at(p)] >> p->bit) & ((1u << p->bits) - 1);
  for (size_t i = 0; i < p->len; i++) v = v << 8 | mem[at(p) + i];
  return v;
}

static void putnum(uint8_t *mem, const para *p, uint32_t v)
{
  uint8_t mask = (uint8_t)(((1u << p->bits) - 1) << p->bit);
  if (p->bits) mem[at(p)] = (uint8_t)((mem[at(p)] & ~mask) | ((v << p->bit) & mask));
  for (size_t i = p->len; i-- > 0; v >>= 8) mem[at(p) + i] = (uint8_t)v;
}

/* puts a value given as text (number, or hex for fields longer than 4 bytes) */
static void puttext(uint8_t *mem, const para *p, const char *v)
{
  if (p->bits || p->len <= 4) putnum(mem, p, v ? (uint32_t)strtoul(v, NULL, 0) : 0);
  else {
    memset(mem + at(p), 0, p->len);
    sim_hex(v, mem + at(p), p->len);
  }
}

/* the factory values of every parameter (or those of one page, or all but HostInterface.*) into a memory */
static void factory(ctx *c, int mem, long page, bool light)
{
  for (size_t i = 0; i < c->n; i++)
    if ((page < 0 || (size_t)page == c->ps[i].page) && !(light && !strncmp(c->ps[i].key, "HostInterface.", 14))) {
      puttext(c->rm->mem[mem], &c->ps[i], sim_attr(c->ps[i].rec, "value"));
      c->h->valid[mem] &= ~(1ull << c->ps[i].page);
    }
}

/* the module, its reader, both memories and the host copy: 0, or the code the command fails with */
static int begin(int handle, ctx *c, bool login)
{
  c->m = sim_module_get(handle);
  if (!c->m) return ERR_WRP_HANDLE;
  c->r = sim_module_reader(c->m);
  if (!c->r) return sim_result(c->m, ERR_UNKNOWN_READER_TYPE, "not connected");
  c->rm = sim_ext(&c->r->ext[SIM_P09], sizeof *c->rm);
  c->h = sim_ext(&c->m->ext[SIM_P09], sizeof *c->h);
  c->n = catalogue(c->r, c->ps, &c->pages);
  if (c->h->of != c->r->rec) {
    memset(c->h, 0, sizeof *c->h);
    c->h->of = c->r->rec;
  }
  if (!c->rm->init) {
    factory(c, 0, -1, false);
    factory(c, 1, -1, false);
    c->rm->init = true;
  }
  if (login && sim_attr(c->r->rec, "password") && !c->h->login)
    return sim_result(c->m, ST_LOGIN_REQUEST, "reader login required");
  return 0;
}

#define CFG(handle, login, ...) \
  ctx *c = calloc(1, sizeof *c); \
  SIM_LOCK(); \
  int rc = begin(handle, c, login); \
  __VA_ARGS__ \
  if (!rc) sim_result(c->m, 0, NULL); \
  SIM_UNLOCK(); \
  free(c); \
  return rc;

static void ensure(ctx *c, int mem, size_t page, bool again)
{
  if (!again && (c->h->valid[mem] >> page & 1)) return;
  memcpy(c->h->mem[mem] + page * PAGE, c->rm->mem[mem] + page * PAGE, PAGE);
  c->h->valid[mem] |= 1ull << page;
}

static void write_page(ctx *c, int mem, size_t page)
{
  memcpy(c->rm->mem[mem] + page * PAGE, c->h->mem[mem] + page * PAGE, PAGE);
}

static const para *find(ctx *c, const char *key)
{
  for (size_t i = 0; key && i < c->n; i++)
    if (!strcmp(c->ps[i].key, key)) return &c->ps[i];
  return NULL;
}

/* the parameter, if it takes this kind of value (b bool, c byte, u uint, x bytes): 0, or the code */
static int lookup(ctx *c, const char *key, int kind, const para **pp)
{
  const para *p = *pp = find(c, key);
  if (!p) return sim_result(c->m, ERR_CFG_PARAM, "no parameter %s", key ? key : "");
  bool fits = kind == 'b' ? p->bits == 1 : kind == 'c' ? p->bits || p->len == 1 : kind == 'u' ? p->bits || p->len <= 4
            : p->len > 0;
  return fits ? 0 : sim_result(c->m, ERR_CFG_SIZE, "%s has %zu bits, %zu bytes", key, p->bits, p->len);
}

static int get_num(int handle, const char *key, int persistent, int kind, uint32_t *v)
{
  const para *p;
  *v = 0;
  CFG(handle, true, if (!rc) rc = lookup(c, key, kind, &p);
      if (!rc) {
        ensure(c, !persistent, p->page, false);
        *v = getnum(c->h->mem[!persistent], p);
      })
}

static int set_num(int handle, const char *key, uint32_t v, int persistent, int kind, bool change)
{
  const para *p;
  CFG(handle, true, if (!rc) rc = lookup(c, key, kind, &p);
      if (!rc && (p->bits ? v >> p->bits : p->len < 4 && v >> (8 * p->len)))
        rc = sim_result(c->m, ERR_COMMAND_PARAMETER, "%u does not fit %s", v, key);
      if (!rc) {
        ensure(c, !persistent, p->page, false);
        putnum(c->h->mem[!persistent], p, v);
        if (change) write_page(c, !persistent, p->page);
      })
}

static int set_bytes(int handle, const char *key, const uint8_t *d, size_t n, int persistent, bool change)
{
  const para *p;
  CFG(handle, true, if (!rc) rc = lookup(c, key, 'x', &p);
      if (!rc && n != p->len) rc = sim_result(c->m, ERR_CFG_SIZE, "%s has %zu bytes, not %zu", key, p->len, n);
      if (!rc) {
        ensure(c, !persistent, p->page, false);
        memcpy(c->h->mem[!persistent] + at(p), d, n);
        if (change) write_page(c, !persistent, p->page);
      })
}

static int set_hex(int handle, const char *key, const char *hex, int persistent, bool change)
{
  uint8_t d[PAGE];
  size_t n = hex ? strlen(hex) : 0;
  if (!hex || n % 2 || strspn(hex, "0123456789abcdefABCDEF") != n) return ERR_HEX;
  return set_bytes(handle, key, d, n / 2 > PAGE ? n / 2 : sim_hex(hex, d, PAGE), persistent, change);
}

int32_t nortavio_config_getBooleanConfigPara(int32_t handle, const char *param, int32_t *data, int32_t persistent)
{
  uint32_t v;
  int rc = get_num(handle, param, persistent, 'b', &v);
  *data = (int32_t)v;
  return rc;
}
int32_t nortavio_config_getUint8ConfigPara(int32_t handle, const char *param, uint8_t *data, int32_t persistent)
{
  uint32_t v;
  int rc = get_num(handle, param, persistent, 'c', &v);
  *data = (uint8_t)v;
  return rc;
}
int32_t nortavio_config_getUint32ConfigPara(int32_t handle, const char *param, uint32_t *data, int32_t persistent)
{
  return get_num(handle, param, persistent, 'u', data);
}
int32_t nortavio_config_getStringConfigPara(int32_t handle, const char *param, char *data, size_t dataLength, int32_t persistent)
{
  const para *p;
  sim_str(data, dataLength, "");
  CFG(handle, true, if (!rc) rc = lookup(c, param, 'x', &p);
      if (!rc) {
        char hex[2 * PAGE + 1];
        ensure(c, !persistent, p->page, false);
        sim_tohex(c->h->mem[!persistent] + at(p), p->len, hex);
        rc = sim_str(data, dataLength, hex);
      })
}
int32_t nortavio_config_setBooleanConfigPara(int32_t handle, const char *param, int32_t data, int32_t persistent)
{ return set_num(handle, param, data != 0, persistent, 'b', false); }
int32_t nortavio_config_setUint8ConfigPara(int32_t handle, const char *param, uint8_t data, int32_t persistent)
{ return set_num(handle, param, data, persistent, 'c', false); }
int32_t nortavio_config_setUint32ConfigPara(int32_t handle, const char *param, uint32_t data, int32_t persistent)
{ return set_num(handle, param, data, persistent, 'u', false); }
int32_t nortavio_config_setHexStringConfigPara(int32_t handle, const char *param, const char *data, int32_t persistent)
{ return set_hex(handle, param, data, persistent, false); }
int32_t nortavio_config_changeBooleanConfigPara(int32_t handle, const char *param, int32_t data, int32_t persistent)
{ return set_num(handle, param, data != 0, persistent, 'b', true); }
int32_t nortavio_config_changeUint8ConfigPara(int32_t handle, const char *param, uint8_t data, int32_t persistent)
{ return set_num(handle, param, data, persistent, 'c', true); }
int32_t nortavio_config_changeUint32ConfigPara(int32_t handle, const char *param, uint32_t data, int32_t persistent)
{ return set_num(handle, param, data, persistent, 'u', true); }
int32_t nortavio_config_changeHexStringConfigPara(int32_t handle, const char *param, const char *data, int32_t persistent)
{ return set_hex(handle, param, data, persistent, true); }

int32_t nortavio_config_getByteArrayConfigPara(int32_t handle, const char *param, void *DataBufferHandle, int32_t persistent)
{
  const para *p;
  CFG(handle, true, if (!rc) rc = lookup(c, param, 'x', &p);
      if (!rc) {
        ensure(c, !persistent, p->page, false);
        sim_buf_set(DataBufferHandle, c->h->mem[!persistent] + at(p), p->len);
      })
}
int32_t nortavio_config_setByteArrayConfigPara(int32_t handle, const char *param, void *DataBufferHandle, int32_t persistent)
{
  size_t n;
  const uint8_t *d = sim_buf_data(DataBufferHandle, &n);
  return set_bytes(handle, param, d, n, persistent, false);
}
int32_t nortavio_config_changeByteArrayConfigPara(int32_t handle, const char *param, void *DataBufferHandle, int32_t persistent)
{
  size_t n;
  const uint8_t *d = sim_buf_data(DataBufferHandle, &n);
  return set_bytes(handle, param, d, n, persistent, true);
}

/* read (w false) or write (w true) one page or all */
static int32_t move(int32_t handle, size_t page, bool all, int32_t persistent, bool w)
{
  CFG(handle, true, int mem = !persistent;
      if (!rc && !c->pages) rc = sim_result(c->m, ERR_CFG_NONE, "the reader has no configuration");
      if (!rc && !all && page >= c->pages) rc = sim_result(c->m, ERR_COMMAND_PARAMETER, "no page %zu", page);
      if (!rc && w && !(c->h->valid[mem] & (all ? ~0ull : 1ull << page)))
        rc = sim_result(c->m, ERR_CFG_WRITE, "nothing read to write");
      for (size_t i = 0; !rc && i < c->pages; i++)
        if (all || page == i) {
          if (!w) ensure(c, mem, i, true);
          else if (c->h->valid[mem] >> i & 1) write_page(c, mem, i);
        })
}

int32_t nortavio_config_readCompleteConfiguration(int32_t handle, int32_t persistent) { return move(handle, 0, true, persistent, false); }
int32_t nortavio_config_readConfigurationPage(int32_t handle, size_t page, int32_t persistent)
{ return move(handle, page, false, persistent, false); }
int32_t nortavio_config_writeCompleteConfiguration(int32_t handle, int32_t persistent) { return move(handle, 0, true, persistent, true); }
int32_t nortavio_config_writeConfigurationPage(int32_t handle, size_t page, int32_t persistent)
{ return move(handle, page, false, persistent, true); }

int32_t nortavio_config_applyConfiguration(int32_t handle, int32_t persistent)
{
  CFG(handle, true, if (!rc && persistent) {
        memcpy(c->rm->mem[1], c->rm->mem[0], sizeof c->rm->mem[1]);
        c->h->valid[1] = 0;
      })
}

int32_t nortavio_config_resetCompleteConfigurationWithMode(int32_t handle, int32_t resetMode)
{
  CFG(handle, true, if (!rc && (resetMode < 0 || resetMode > 2)) rc = sim_result(c->m, ERR_COMMAND_PARAMETER, NULL);
      if (!rc) {
        factory(c, 0, -1, resetMode != 1);
        factory(c, 1, -1, resetMode != 1);
        if (resetMode == 0) c->h->login = false;
      })
}
int32_t nortavio_config_resetCompleteConfiguration(int32_t handle, int32_t persistent)
{
  CFG(handle, true, if (!rc) factory(c, !persistent, -1, false);)
}
int32_t nortavio_config_resetConfigurationPage(int32_t handle, size_t page, int32_t persistent)
{
  CFG(handle, true, if (!rc && page >= c->pages) rc = sim_result(c->m, ERR_COMMAND_PARAMETER, "no page %zu", page);
      if (!rc) factory(c, !persistent, (long)page, false);)
}

int32_t nortavio_config_readerLogin(int32_t handle, const char *password)
{
  CFG(handle, false, const char *pw = c->r ? sim_attr(c->r->rec, "password") : NULL;
      if (!rc) c->h->login = !pw || (password && !strcmp(pw, password));
      if (!rc && !c->h->login) rc = sim_result(c->m, ST_LOGIN_ERROR, "wrong password");)
}

int32_t nortavio_config_setConfigurationProfile(int32_t handle, int32_t profileId)
{
  CFG(handle, true, const sim_rec *pr = NULL; sim_field *f = sim_field_get();
      for (size_t i = 0; !rc && !pr && i < f->nrecs; i++) {
        const char *only = sim_attr(&f->recs[i], "reader");
        if (!strcasecmp(f->recs[i].kind, "cfgprofile") && sim_attr_int(&f->recs[i], "id", -1) == profileId &&
            (!only || !strcasecmp(only, c->r->name)))
          pr = &f->recs[i];
      }
      if (!rc && !pr) rc = sim_result(c->m, ERR_COMMAND_PARAMETER, "no profile %d", profileId);
      for (size_t i = 0; !rc && i < pr->n; i++)
        if (strcasecmp(pr->key[i], "id") && strcasecmp(pr->key[i], "reader") && !find(c, pr->key[i]))
          rc = sim_result(c->m, ERR_CFG_PARAM, "no parameter %s", pr->key[i]);
      for (size_t i = 0; !rc && i < pr->n; i++) {
        const para *p = find(c, pr->key[i]);
        for (int mem = 0; p && mem < 2; mem++) {
          puttext(c->rm->mem[mem], p, pr->val[i]);
          c->h->valid[mem] &= ~(1ull << p->page);
        }
      })
}

int32_t nortavio_config_hasConfigPara(int32_t handle, const char *param, NORTAVIO_ConfigParamInfo *paramInfo, int32_t *output)
{
  *output = 0;
  memset(paramInfo, 0, sizeof *paramInfo);
  CFG(handle, false, const para *p = rc ? NULL : find(c, param);
      if (p) {
        *output = 1;
        *paramInfo = (NORTAVIO_ConfigParamInfo){ p->page, p->byte, p->len, p->bit, p->bits };
      })
}

/* ---- XML files ---- */
static void xml_attr(FILE *f, const char *name, const char *v)
{
  fprintf(f, " %s=\"", name);
  for (; *v; v++)
    fputs(*v == '&' ? "&amp;" : *v == '<' ? "&lt;" : *v == '>' ? "&gt;" : *v == '"' ? "&quot;" : (char[]){ *v, 0 }, f);
  fputc('"', f);
}

/* the value of attribute name in the tag at s, unescaped */
static void xml_get(const char *s, const char *name, char *out, size_t cap)
{
  static const char *const ent[][2] = { { "&amp;", "&" }, { "&lt;", "<" }, { "&gt;", ">" }, { "&quot;", "\"" }, { "&apos;", "'" } };
  const char *end = strchr(s, '>'), *v = s;
  size_t n = strlen(name), k = 0;
  *out = 0;
  while ((v = strstr(v + 1, name)) && (!end || v < end))
    if (isspace((unsigned char)v[-1]) && v[n] == '=' && v[n + 1] == '"') break;
  if (!v || (end && v > end)) return;
  for (v += n + 2; *v && *v != '"' && k + 1 < cap; v++) {
    size_t e = 0;
    while (e < 5 && strncmp(v, ent[e][0], strlen(ent[e][0]))) e++;
    out[k++] = e < 5 ? *ent[e][1] : *v;
    if (e < 5) v += strlen(ent[e][0]) - 1;
  }
  out[k] = 0;
}

static int xml_write(ctx *c, const char *file, const uint8_t *mem, const NORTAVIO_CustomXmlData *cd)
{
  FILE *f = file ? fopen(file, "w") : NULL;
  if (!f) return sim_result(c->m, ERR_FILE_WRITE, "cannot write %s", file ? file : "");
  const char *type = sim_readertype_name(c->r->type);
  fprintf(f, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<ReaderConfig readerType=\"%s\" deviceId=\"%08X\">\n <CustomData",
          type ? type : "", c->r->id);
  xml_attr(f, "programName", cd ? cd->m_programName : "");
  xml_attr(f, "programVersion", cd ? cd->m_programVersion : "");
  xml_attr(f, "comment", cd ? cd->m_comment : "");
  fputs("/>\n", f);
  for (size_t i = 0; i < c->n; i++) {
    const para *p = &c->ps[i];
    uint8_t bits = (uint8_t)getnum(mem, p);
    char hex[2 * PAGE + 1];
    sim_tohex(p->bits ? &bits : mem + at(p), p->bits ? 1 : p->len, hex);
    fputs(" <Param", f);
    xml_attr(f, "key", p->key);
    xml_attr(f, "value", hex);
    fputs("/>\n", f);
  }
  fputs("</ReaderConfig>\n", f);
  return sim_result(c->m, fclose(f) ? ERR_FILE_WRITE : 0, NULL);
}

/* puts the file's values into mem (pages it touches cleared from *valid) and its custom data into cd */
static int xml_read(ctx *c, const char *file, uint8_t *mem, uint64_t *valid, NORTAVIO_CustomXmlData *cd)
{
  FILE *f = file ? fopen(file, "r") : NULL;
  char *text = NULL, line[2048];
  size_t n = 0;
  while (f && fgets(line, sizeof line, f)) {
    text = realloc(text, n + strlen(line) + 1);
    strcpy(text + n, line);
    n += strlen(line);
  }
  if (f) fclose(f);
  const char *s = text ? strstr(text, "<ReaderConfig") : NULL, *cs = s ? strstr(s, "<CustomData") : NULL;
  if (!s) {
    free(text);
    return sim_result(c->m, ERR_FILE_READ, "no configuration in %s", file ? file : "");
  }
  if (cs && cd) {
    xml_get(cs, "programName", cd->m_programName, sizeof cd->m_programName);
    xml_get(cs, "programVersion", cd->m_programVersion, sizeof cd->m_programVersion);
    xml_get(cs, "comment", cd->m_comment, sizeof cd->m_comment);
  }
  while ((s = strstr(s + 1, "<Param"))) {
    char key[256], val[2 * PAGE + 1];
    uint8_t d[PAGE] = { 0 };
    xml_get(s, "key", key, sizeof key);
    xml_get(s, "value", val, sizeof val);
    const para *p = find(c, key);
    if (!p) continue;
    size_t got = sim_hex(val, d, sizeof d);
    if (p->bits) putnum(mem, p, d[0]);
    else if (got == p->len) memcpy(mem + at(p), d, got);
    if (valid) *valid &= ~(1ull << p->page);
  }
  free(text);
  return sim_result(c->m, 0, NULL);
}

int32_t nortavio_config_serializeToFile(int32_t handle, const char *fileName, NORTAVIO_CustomXmlData *customXmlData)
{
  CFG(handle, true, for (size_t i = 0; !rc && i < c->pages; i++) ensure(c, 0, i, false);
      if (!rc) rc = xml_write(c, fileName, c->h->mem[0], customXmlData);)
}
int32_t nortavio_config_deserializeFromFile(int32_t handle, const char *fileName, NORTAVIO_CustomXmlData *customXmlData)
{
  CFG(handle, true, for (size_t i = 0; !rc && i < c->pages; i++) ensure(c, 0, i, false);
      if (!rc) rc = xml_read(c, fileName, c->h->mem[0], NULL, customXmlData);)
}
int32_t nortavio_config_transferXmlFileToReaderCfg(int32_t handle, const char *fileName)
{
  CFG(handle, true, if (!rc) rc = xml_read(c, fileName, c->rm->mem[0], &c->h->valid[0], NULL);)
}
int32_t nortavio_config_transferReaderCfgToXmlFile(int32_t handle, const char *fileName, NORTAVIO_CustomXmlData *customXmlData)
{
  CFG(handle, true, if (!rc) rc = xml_write(c, fileName, c->rm->mem[0], customXmlData);)
}

/* ---- for the other groups of this part ---- */
size_t p09_pages(sim_module *m)
{
  ctx *c = calloc(1, sizeof *c);
  size_t n = begin(m->handle, c, false) ? 0 : c->pages;
  free(c);
  return n;
}

/* the reader restarts: the volatile memory from the persistent one; the login ends */
void p09_restart(sim_module *m)
{
  ctx *c = calloc(1, sizeof *c);
  if (!begin(m->handle, c, false)) {
    memcpy(c->rm->mem[1], c->rm->mem[0], sizeof c->rm->mem[1]);
    c->h->valid[1] = 0;
    c->h->login = false;
  }
  free(c);
}

/* a page of the reader's memory: 0, or ERR_COMMAND_PARAMETER */
int p09_page(sim_module *m, size_t page, bool persistent, uint8_t *out)
{
  ctx *c = calloc(1, sizeof *c);
  int rc = begin(m->handle, c, false);
  if (!rc && page >= c->pages) rc = ERR_COMMAND_PARAMETER;
  if (!rc) memcpy(out, c->rm->mem[!persistent] + page * PAGE, PAGE);
  free(c);
  return rc;
}
