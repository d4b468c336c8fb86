/* p16_model.c: stands in for the DESFire card behind the reader SDK's three DESFire interfaces (softCrypto(),
 * flexSoftCrypto() and samCrypto() of ThIso14443_4_NXP_MifareDesfire, p16b..p16d), which share this one model
 * kept per tag: the PICC and up to 28 applications with their key settings, up to 14 keys and versions each, and
 * their files: standard and backup data, value (limits, limited credit), linear and cyclic records. Access rights
 * are nibbles (0..13 a key, 0xE free, 0xF never) as DESFire has them. Backup, value and record files change only
 * on commitTransaction; abortTransaction, selecting an application or deleting it drops what is pending; reads
 * give what is committed. Authentication compares the reader's key with the card's key (no cryptography: plain,
 * MACed and enciphered communication alike). A refused command answers TagAuthentError (0xAE) or IsoError with
 * the DESFire status code: lastErrorSource 1 (the card) and lastErrorCode that code; errors of the reader have
 * source 2. Codes: 0x0E out of memory, 0x1E integrity (a wrong old key), 0x40 no such key, 0x7E length,
 * 0x9D permission denied, 0x9E parameter, 0xA0 no such application, 0xAE authentication, 0xBE boundary,
 * 0xCE count, 0xDE duplicate, 0xF0 no such file. setConfiguration knows option 0 (bit 0: formatting disabled).
 * Field-file attributes (tag lines): df.key=<hex> the PICC master key (default zeros), df.ks=0x0F the PICC key
 * settings, df.size=8192 the card's memory in bytes. The reader's keys are its attributes key.<readerKeyIndex>=,
 * its SAM's keys samkey.<samKeyNo>= (default 16 zero bytes; keys match with zeros appended to the shorter). */
#include "p13_tags.h"

enum { E_MEMORY = 0x0E, E_INTEGRITY = 0x1E, E_NOKEY = 0x40, E_LENGTH = 0x7E, E_PERMISSION = 0x9D, E_PARAMETER = 0x9E,
       E_APP = 0xA0, E_AUTH = 0xAE, E_BOUNDARY = 0xBE, E_COUNT = 0xCE, E_DUPLICATE = 0xDE, E_FILE = 0xF0 };

typedef struct df_file {
  uint8_t no, type, comm, rw, ch, r, w, lc;
  uint16_t iso;
  size_t size, max, count, pcount; /* data or record size; records: most, committed, pending */
  int32_t lo, hi, val, pval, lcval;
  uint8_t *data, *pend;
  bool open;                       /* a record begun in this transaction */
} df_file;

typedef struct df_app {
  uint32_t aid;
  uint8_t ks1, ks2, key[14][24], ver[14];
  uint16_t iso;
  size_t klen[14], nfiles;
  char name[17];
  df_file *files;
} df_app;

struct df_card {
  df_app *apps; /* apps[0]: the PICC */
  size_t napps, sel, total;
  int auth;     /* the authenticated key of the selected application, -1: none */
  uint8_t config;
};

df_card *df_of(sim_tag *t)
{
  df_card *c = t->ext[SIM_P16A];
  if (c) return c;
  c = sim_ext(&t->ext[SIM_P16A], sizeof *c);
  c->apps = calloc(1, sizeof *c->apps);
  c->napps = 1;
  c->apps[0].ks1 = (uint8_t)sim_attr_int(t->rec, "df.ks", 0x0F);
  c->apps[0].ks2 = 1;
  c->apps[0].klen[0] = sim_attr_hex(t->rec, "df.key", c->apps[0].key[0], 24);
  c->total = (size_t)sim_attr_int(t->rec, "df.size", 8192);
  c->auth = -1;
  return c;
}

int df_end(sim_th *th, sim_module *m, int rc, int code)
{
  if (!th) return rc;
  th_err *e = sim_ext(&th->ext[SIM_P16A], sizeof *e);
  int pre = rc;
  if (!rc && code) rc = code < 0 ? code : code == E_AUTH ? ST_TAG_AUTHENT : ST_ISO_ERROR;
  e->src = !rc ? 0 : pre || code < 0 ? 2 : 1;
  e->code = !rc ? 0 : e->src == 1 ? code : rc;
  return sim_th_end(th, m, rc, e->src == 1 ? code : 0, 0);
}

int df_empty(void *buf)
{
  sim_buf_set(buf, NULL, 0);
  return 0;
}

static df_app *app(df_card *c) { return &c->apps[c->sel]; }
static bool may(df_card *c, int k) { return k == 0xE || (k < 14 && k == c->auth); }
static int deny(df_card *c) { return c->auth < 0 ? E_AUTH : E_PERMISSION; }

static df_file *file(df_card *c, uint8_t no)
{
  for (size_t i = 0; i < app(c)->nfiles; i++)
    if (app(c)->files[i].no == no) return &app(c)->files[i];
  return NULL;
}

static size_t bytes(const df_file *f)
{
  size_t b = f->type == DF_VALUE ? 4 : f->type >= DF_LINEAR ? f->size * f->max : f->size * (f->type == DF_BACKUP ? 2 : 1);
  return (b + 31) / 32 * 32;
}

static size_t free_bytes(df_card *c)
{
  size_t used = 0;
  for (size_t i = 0; i < c->napps; i++)
    for (size_t j = 0; j < c->apps[i].nfiles; j++) used += bytes(&c->apps[i].files[j]);
  return used < c->total ? c->total - used : 0;
}

static void drop(df_app *a)
{
  for (size_t j = 0; j < a->nfiles; j++) free(a->files[j].data), free(a->files[j].pend);
  free(a->files);
}

int df_finish(df_card *c, bool commit)
{
  for (size_t i = 0; i < app(c)->nfiles; i++) {
    df_file *f = &app(c)->files[i];
    size_t n = f->type >= DF_LINEAR ? f->size * f->max : f->size;
    if (f->type == DF_VALUE && commit) f->lcval = f->val > f->pval ? f->val - f->pval : 0, f->val = f->pval;
    else if (f->type == DF_VALUE) f->pval = f->val;
    if (f->type >= DF_LINEAR && commit) f->count = f->pcount;
    else if (f->type >= DF_LINEAR) f->pcount = f->count;
    if (f->type == DF_BACKUP || f->type >= DF_LINEAR) memcpy(commit ? f->data : f->pend, commit ? f->pend : f->data, n);
    f->open = false;
  }
  return 0;
}

int df_select(df_card *c, uint32_t aid)
{
  size_t i = 0;
  while (i < c->napps && c->apps[i].aid != aid) i++;
  if (i == c->napps) return E_APP;
  df_finish(c, false);
  c->sel = i;
  c->auth = -1;
  return 0;
}

static int df_auth(df_card *c, const uint8_t *key, size_t n, int keyNo)
{
  df_app *a = app(c);
  if (keyNo >= (a->ks2 & 0x0F)) return E_NOKEY;
  c->auth = key_eq(a->key[keyNo], a->klen[keyNo], key, n) ? keyNo : -1;
  return c->auth < 0 ? E_AUTH : 0;
}

int df_auth_reader(df_card *c, sim_module *m, const char *pfx, unsigned idx, int keyNo)
{
  uint8_t k[24];
  size_t n = rkey(m, pfx, idx, k, 16, 0);
  return df_auth(c, k, n, keyNo);
}

int df_soft(df_card *c, sim_module *m, uint32_t aid, uint8_t readerKeyIndex, uint8_t keyNo)
{
  int code = app(c)->aid == aid ? 0 : df_select(c, aid);
  return code ? code : df_auth_reader(c, m, "key", readerKeyIndex, keyNo);
}

int df_key_settings(df_card *c, int ks, void *buf)
{
  df_app *a = app(c);
  uint8_t r[2] = { a->ks1, a->ks2 };
  if (ks < 0) return sim_buf_set(buf, r, 2), 0;
  if (c->auth != 0) return deny(c);
  if (!(a->ks1 & 0x08)) return E_PERMISSION;
  a->ks1 = (uint8_t)ks;
  return 0;
}

/* the key settings' high nibble says who changes keys: 0 the master key, 0xE each key itself, 0xF none, else key n;
   a key other than the authenticated one needs its old value */
static int df_key_change(df_card *c, int k, uint8_t ver, const uint8_t *old, size_t on, const uint8_t *key, size_t kn)
{
  df_app *a = app(c);
  int ck = a->ks1 >> 4;
  if (k >= (a->ks2 & 0x0F)) return E_NOKEY;
  if (kn != 8 && kn != 16 && kn != 24) return E_LENGTH;
  if (c->auth < 0) return E_AUTH;
  if (k == 0 ? c->auth != 0 || !(a->ks1 & 1) : ck == 0xF || c->auth != (ck == 0xE ? k : ck)) return E_PERMISSION;
  if (k != c->auth && !key_eq(a->key[k], a->klen[k], old, on)) return E_INTEGRITY;
  memcpy(a->key[k], key, a->klen[k] = kn);
  a->ver[k] = ver;
  if (k == c->auth) c->auth = -1;
  return 0;
}

int df_key_change_buf(df_card *c, int k, uint8_t ver, void *oldKey, void *newKey)
{
  size_t on, kn;
  const uint8_t *old = sim_buf_data(oldKey, &on), *key = sim_buf_data(newKey, &kn);
  return df_key_change(c, k, ver, old, on, key, kn);
}

int df_key_change_sam(df_card *c, sim_module *m, int k, unsigned cur, unsigned next, uint8_t ver)
{
  uint8_t old[24], key[24];
  size_t on = rkey(m, "samkey", cur, old, 16, 0), kn = rkey(m, "samkey", next, key, 16, 0);
  return df_key_change(c, k, ver, old, on, key, kn);
}

int df_key_version(df_card *c, int k, void *buf)
{
  if (k >= (app(c)->ks2 & 0x0F)) return E_NOKEY;
  sim_buf_set(buf, &app(c)->ver[k], 1);
  return 0;
}

int df_app_create(df_card *c, uint32_t aid, uint8_t ks1, uint8_t ks2, uint16_t iso, const char *name)
{
  if (c->sel) return E_PERMISSION;
  if (!(c->apps[0].ks1 & 0x04) && c->auth != 0) return deny(c);
  if (!aid || aid > 0xFFFFFF || !(ks2 & 0x0F) || (ks2 & 0x0F) > 14) return E_PARAMETER;
  if (name && strlen(name) > 16) return E_LENGTH;
  for (size_t i = 0; i < c->napps; i++)
    if (c->apps[i].aid == aid) return E_DUPLICATE;
  if (c->napps > 28) return E_COUNT;
  c->apps = realloc(c->apps, (c->napps + 1) * sizeof *c->apps);
  df_app *a = memset(&c->apps[c->napps++], 0, sizeof *a);
  a->aid = aid;
  a->ks1 = ks1;
  a->ks2 = ks2;
  a->iso = iso;
  snprintf(a->name, sizeof a->name, "%s", name ? name : "");
  return 0;
}

int df_app_delete(df_card *c, uint32_t aid)
{
  size_t i = 1;
  if (c->sel || c->auth != 0) return c->sel ? E_PERMISSION : deny(c);
  while (i < c->napps && c->apps[i].aid != aid) i++;
  if (!aid || i == c->napps) return E_APP;
  drop(&c->apps[i]);
  memmove(&c->apps[i], &c->apps[i + 1], (--c->napps - i) * sizeof *c->apps);
  return 0;
}

/* application ids (3 bytes each, LSB first) or DF names (id, ISO file id, name), listed freely after bit 1 */
int df_app_list(df_card *c, void *buf, bool names)
{
  uint8_t out[28 * 21];
  size_t n = 0;
  if (!(c->apps[0].ks1 & 0x02) && (c->sel || c->auth != 0)) return c->sel ? E_PERMISSION : deny(c);
  for (size_t i = 1; i < c->napps; i++) {
    df_app *a = &c->apps[i];
    if (names && !*a->name) continue;
    for (int b = 0; b < 3; b++) out[n++] = (uint8_t)(a->aid >> (8 * b));
    if (!names) continue;
    out[n++] = (uint8_t)a->iso;
    out[n++] = (uint8_t)(a->iso >> 8);
    memcpy(out + n, a->name, strlen(a->name));
    n += strlen(a->name);
  }
  sim_buf_set(buf, out, n);
  return 0;
}

int df_free_memory(df_card *c, void *buf)
{
  size_t f = free_bytes(c);
  uint8_t r[3] = { (uint8_t)f, (uint8_t)(f >> 8), (uint8_t)(f >> 16) };
  sim_buf_set(buf, r, 3);
  return 0;
}

int df_format(df_card *c)
{
  if (c->sel || c->auth != 0) return c->sel ? E_PERMISSION : deny(c);
  if (c->config & 1) return E_PERMISSION;
  for (size_t i = 1; i < c->napps; i++) drop(&c->apps[i]);
  c->napps = 1;
  return 0;
}

/* GetVersion: hardware and software (vendor, type, subtype, version, storage size, protocol), UID, batch, date */
int df_version(df_card *c, sim_tag *t, void *buf, bool uidOnly)
{
  uint8_t v[28] = { 4, 1, 1, 1, 0, 0, 5, 4, 1, 1, 1, 4, 0, 5 };
  int lg = 0;
  if (uidOnly) return c->auth < 0 ? E_AUTH : (sim_buf_set(buf, t->uid, t->uidLen), 0);
  while ((c->total >> (lg + 1)) != 0) lg++;
  v[5] = v[12] = (uint8_t)(lg << 1 | ((c->total & (c->total - 1)) != 0));
  memcpy(v + 14, t->uid, t->uidLen < 7 ? t->uidLen : 7);
  sim_buf_set(buf, v, sizeof v);
  return 0;
}

int df_configure(df_card *c, void *req)
{
  size_t n;
  const uint8_t *d = sim_buf_data(req, &n);
  if (c->sel || c->auth != 0) return c->sel ? E_PERMISSION : deny(c);
  if (n != 2) return n ? (d[0] ? E_PARAMETER : E_LENGTH) : E_LENGTH;
  c->config = d[1];
  return 0;
}

int df_file_create(df_card *c, int type, uint8_t no, uint16_t iso, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r,
                   uint8_t w, size_t size, size_t max, int32_t lo, int32_t hi, int32_t val, uint8_t lc)
{
  df_app *a = app(c);
  df_file f = { no, (uint8_t)type, comm, rw, ch, r, w, lc, iso, size, max, 0, 0, lo, hi, val, val, 0, NULL, NULL, false };
  if (!c->sel) return E_PERMISSION;
  if (!(a->ks1 & 0x04) && c->auth != 0) return deny(c);
  if (no > 31 || comm > 3 || (rw | ch | r | w) > 15) return E_PARAMETER;
  if (type == DF_VALUE ? lo > hi || val < lo || val > hi : !size || (type >= DF_LINEAR && max < 1u + (type == DF_CYCLIC)))
    return E_PARAMETER;
  if (file(c, no)) return E_DUPLICATE;
  if (size > c->total || max > c->total || bytes(&f) > free_bytes(c)) return E_MEMORY;
  f.data = calloc(type >= DF_LINEAR ? size * max : size + 1, 1);
  f.pend = calloc(type >= DF_LINEAR ? size * max : size + 1, 1);
  a->files = realloc(a->files, (a->nfiles + 1) * sizeof f);
  a->files[a->nfiles++] = f;
  return 0;
}

int df_file_delete(df_card *c, uint8_t no)
{
  df_app *a = app(c);
  df_file *f = file(c, no);
  if (!(a->ks1 & 0x04) && c->auth != 0) return deny(c);
  if (!f) return E_FILE;
  free(f->data);
  free(f->pend);
  memmove(f, f + 1, (size_t)(a->files + --a->nfiles - f) * sizeof *f);
  return 0;
}

/* file numbers, or ISO file ids (2 bytes each, LSB first); listed freely after key settings bit 1 */
int df_file_list(df_card *c, void *buf, bool iso)
{
  uint8_t out[64];
  size_t n = 0;
  if (!(app(c)->ks1 & 0x02) && c->auth != 0) return deny(c);
  for (size_t i = 0; i < app(c)->nfiles; i++) {
    df_file *f = &app(c)->files[i];
    if (!iso) out[n++] = f->no;
    else if (f->iso) out[n++] = (uint8_t)f->iso, out[n++] = (uint8_t)(f->iso >> 8);
  }
  sim_buf_set(buf, out, n);
  return 0;
}

static size_t put(uint8_t *o, size_t n, uint32_t v, int len)
{
  for (int i = 0; i < len; i++) o[n++] = (uint8_t)(v >> (8 * i));
  return n;
}

/* type, communication, access rights (RW << 4 | Change, R << 4 | W), then by type: size; lower and upper limit,
   limited credit value and flag; record size, most and current records */
int df_file_settings(df_card *c, uint8_t no, void *buf)
{
  df_file *f = file(c, no);
  uint8_t o[32] = { 0 };
  size_t n = 4;
  if (!(app(c)->ks1 & 0x02) && c->auth != 0) return deny(c);
  if (!f) return E_FILE;
  o[0] = f->type, o[1] = f->comm, o[2] = (uint8_t)(f->rw << 4 | f->ch), o[3] = (uint8_t)(f->r << 4 | f->w);
  if (f->type == DF_VALUE) n = put(o, put(o, put(o, n, (uint32_t)f->lo, 4), (uint32_t)f->hi, 4), (uint32_t)f->lcval, 4), o[n++] = f->lc;
  else n = f->type >= DF_LINEAR ? put(o, put(o, put(o, n, (uint32_t)f->size, 3), (uint32_t)f->max, 3), (uint32_t)f->count, 3)
                               : put(o, n, (uint32_t)f->size, 3);
  sim_buf_set(buf, o, n);
  return 0;
}

int df_file_change(df_card *c, uint8_t no, uint8_t comm, uint8_t rw, uint8_t ch, uint8_t r, uint8_t w)
{
  df_file *f = file(c, no);
  if (!f) return E_FILE;
  if (!may(c, f->ch)) return f->ch == 0xF ? E_PERMISSION : deny(c);
  if (comm > 3 || (rw | ch | r | w) > 15) return E_PARAMETER;
  f->comm = comm, f->rw = rw, f->ch = ch, f->r = r, f->w = w;
  return 0;
}

/* the file of a kind, when one of the access rights a, b, d (R, W, RW; -1 none) lets the authenticated key in */
enum { R, W, RW };
enum { K_DATA, K_VALUE, K_RECORDS };
static int reach(df_card *c, uint8_t no, int kind, int a, int b, int d, df_file **pf)
{
  df_file *f = *pf = file(c, no);
  if (!f) return E_FILE;
  if ((f->type >= DF_LINEAR ? K_RECORDS : f->type == DF_VALUE ? K_VALUE : K_DATA) != kind) return E_PARAMETER;
  uint8_t r[3] = { f->r, f->w, f->rw };
  return (a >= 0 && may(c, r[a])) || (b >= 0 && may(c, r[b])) || (d >= 0 && may(c, r[d])) ? 0 : deny(c);
}

int df_read(df_card *c, uint8_t no, size_t off, size_t len, void *buf)
{
  df_file *f;
  int code = reach(c, no, K_DATA, R, RW, -1, &f);
  if (code) return code;
  if (off > f->size || len > f->size - off) return E_BOUNDARY;
  sim_buf_set(buf, f->data + off, len ? len : f->size - off);
  return 0;
}

int df_write(df_card *c, uint8_t no, size_t off, void *buf)
{
  size_t n;
  const uint8_t *d = sim_buf_data(buf, &n);
  df_file *f;
  int code = reach(c, no, K_DATA, W, RW, -1, &f);
  if (code) return code;
  if (!n) return E_LENGTH;
  if (off > f->size || n > f->size - off) return E_BOUNDARY;
  memcpy((f->type == DF_STD ? f->data : f->pend) + off, d, n);
  return 0;
}

int df_value(df_card *c, uint8_t no, int op, uint32_t v, uint32_t *out)
{
  df_file *f;
  int code = op == DF_CREDIT ? reach(c, no, K_VALUE, RW, -1, -1, &f) : op == DF_LCREDIT ? reach(c, no, K_VALUE, W, RW, -1, &f)
                                                                  : reach(c, no, K_VALUE, R, W, RW, &f);
  if (code) return code;
  int64_t n = f->pval + (op == DF_DEBIT ? -(int64_t)v : (int64_t)v);
  if (op == DF_GET) return *out = (uint32_t)f->val, 0;
  if (op == DF_LCREDIT && !f->lc) return E_PERMISSION;
  if (n < f->lo || n > f->hi || (op == DF_LCREDIT && v > (uint32_t)f->lcval)) return E_BOUNDARY;
  f->pval = (int32_t)n;
  if (op == DF_LCREDIT) f->lcval = 0;
  return 0;
}

int df_record_write(df_card *c, uint8_t no, size_t off, void *buf)
{
  size_t n;
  const uint8_t *d = sim_buf_data(buf, &n);
  df_file *f;
  int code = reach(c, no, K_RECORDS, W, RW, -1, &f);
  if (code) return code;
  if (!n) return E_LENGTH;
  if (off > f->size || n > f->size - off) return E_BOUNDARY;
  if (!f->open) {
    if (f->pcount == f->max && f->type == DF_LINEAR) return E_BOUNDARY;
    if (f->pcount == f->max) memmove(f->pend, f->pend + f->size, --f->pcount * f->size);
    memset(f->pend + f->pcount++ * f->size, 0, f->size);
    f->open = true;
  }
  memcpy(f->pend + (f->pcount - 1) * f->size + off, d, n);
  return 0;
}

/* n records (0: all) from the off-th newest on, the oldest first */
int df_records_read(df_card *c, uint8_t no, size_t off, size_t n, void *buf)
{
  df_file *f;
  int code = reach(c, no, K_RECORDS, R, RW, -1, &f);
  if (code) return code;
  if (off >= f->count || n > f->count - off) return E_BOUNDARY;
  if (!n) n = f->count - off;
  sim_buf_set(buf, f->data + (f->count - off - n) * f->size, n * f->size);
  return 0;
}

int df_record_clear(df_card *c, uint8_t no)
{
  df_file *f;
  int code = reach(c, no, K_RECORDS, RW, -1, -1, &f);
  if (code) return code;
  f->pcount = 0;
  f->open = false;
  return 0;
}
