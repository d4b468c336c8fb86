/* field.c: stands in for the readers and transponders around the reader SDK's native libraries. It reads the
 * simulated field from the plain text file named by the environment variable NORTAVIO_FIELD, again whenever the
 * file changes (a field once read stays allocated, so nothing that points into it dangles), and keeps the state
 * of each transponder (memory, locks, passwords, registers) until then.
 *
 * The field file: one record a line, a kind word and then key=value attributes (no blanks inside a value);
 * '#' starts a comment. Every attribute of every line, whatever its kind, stays readable by name (sim_attr).
 *   reader conn=usb id=0x0001A2B3 type=LRU500i_BD name=R1
 *     conn: the Connector kind: com, usb, tcp, tls, ble or spp; type: reader type by name or number;
 *     id: device id; name: what a tag's reader= names. The address, by kind:
 *       com: port=COM3 baud=38400 frame=8E1 bus=0   usb: id=   tcp, tls: ip=192.168.1.10 port=10001
 *       ble, spp: mac=02:00:5E:00:00:01 (ble: name= is the local name)
 *     tcp and tls readers answer UDP discovery too: net=eth|wifi mac= mask= gw= hostname= domain= dhcp=1
 *   tag type=Iso15693_NXP_IcodeSLIX uid=E004010812345678 blocksize=4 blocks=28 mem=00112233
 *     type: a tag handler type, ThBase's Type... name without "Type" (Iso15693, Iso15693_STM_ST25DVxxK, ...);
 *     trtype= overrides the transponder type it implies; uid: the IDD in hex;
 *     blocksize (default 4) and blocks (default 32); mem: the first memory bytes in hex (the rest is 0);
 *     afi, dsfid, icref: ISO 15693 registers; cmds, csi: command list and crypto suite ids (hex) for the
 *     extended system information; epc, signature: hex for readEpc and readSignature;
 *     pw.read pw.write pw.privacy pw.destroy pw.easafi (NXP), pw.0 .. pw.3 (STM), pw.kill, pw.login: passwords in hex;
 *     rssi=1:62,2:40: RSSI per antenna; reader=R1: in that reader's field only (default: every reader's).
 *     trinfo= optinfo= (ISO 14443A), protinfo= (ISO 14443B), chipid= (STM SR176, SRIxx): their inventory items'
 *     fields (default 0); the other families' fields are their handlers' answers (p13, p17, p18).
 *   serial port=COM1   a serial port with nothing on it
 * HF readers see HF tags, UHF readers (ReaderType) see UHF tags (EM4222, EPC C1G2); readers of unknown type see all.
 */
#include "sim.h"
#include <ctype.h>
#include <sys/stat.h>

pthread_mutex_t sim_lock;
static void init_lock(void) __attribute__((constructor));
static void init_lock(void)
{
  pthread_mutexattr_t a;
  pthread_mutexattr_init(&a);
  pthread_mutexattr_settype(&a, PTHREAD_MUTEX_RECURSIVE);
  pthread_mutex_init(&sim_lock, &a);
}

void *sim_ext(void **slot, size_t size)
{
  if (!*slot) *slot = calloc(1, size);
  return *slot;
}

const char *const sim_pw_names[PW_COUNT] = { "read", "write", "privacy", "destroy", "easafi", "0", "1", "2", "3",
                                             "kill", "login" };

const sim_ttype sim_ttypes[] = {
  { "Base", 0x01 }, { "EpcClass1Gen2", 0x0A }, { "Iso14443", 0x14 }, { "Iso14443_Innovatron", 0x15 },
  { "Iso14443_2", 0x1E }, { "Iso14443_2_Innovision_Jewel", 0x1F }, { "Iso14443_2_STM_SR176", 0x20 },
  { "Iso14443_2_STM_SRIxx", 0x21 }, { "Iso14443_3", 0x28 }, { "Iso14443_3_Infineon_Myd", 0x29 },
  { "Iso14443_3_Infineon_MydMove", 0x2A }, { "Iso14443_3_NXP_MifareClassic", 0x2B },
  { "Iso14443_3_NXP_MifareUltralight", 0x2C }, { "Iso14443_3_NXP_MifarePlusSL1", 0x2D },
  { "Iso14443_3_NXP_MifarePlusSL2", 0x2E }, { "Iso14443_3_ASK_CTx", 0x2F }, { "Iso14443_4", 0x32 },
  { "Iso14443_4_NXP_MifareDesfire", 0x33 }, { "Iso14443_4_NXP_MifarePlusSL1", 0x34 },
  { "Iso14443_4_NXP_MifarePlusSL2", 0x35 }, { "Iso14443_4_NXP_MifarePlusSL3", 0x36 }, { "Iso18000_3M3", 0x64 },
  { "Iso15693", 0xE0000000 }, { "Iso15693_STM", 0xE0020000 }, { "Iso15693_STM_LRI2K", 0xE0022000 },
  { "Iso15693_STM_LRIS2K", 0xE0020280 }, { "Iso15693_STM_LRIS64K", 0xE0020440 },
  { "Iso15693_STM_M24LR64R", 0xE00202C0 }, { "Iso15693_STM_M24LRxxER", 0xE00205C0 },
  { "Iso15693_STM_ST25DVxxK", 0xE0022400 }, { "Iso15693_NXP", 0xE0040000 }, { "Iso15693_NXP_IcodeSLI", 0xE0040100 },
  { "Iso15693_NXP_IcodeSLIX", 0xE0040110 }, { "Iso15693_NXP_IcodeSLIX2", 0xE0040108 },
  { "Iso15693_NXP_IcodeSLI_L", 0xE0040300 }, { "Iso15693_NXP_IcodeSLIX_L", 0xE0040310 },
  { "Iso15693_NXP_IcodeSLI_S", 0xE0040200 }, { "Iso15693_NXP_IcodeSLIX_S", 0xE0040210 },
  { "Iso15693_NXP_IcodeDNA", 0xE0040118 }, { "Iso15693_Infineon", 0xE0050000 },
  { "Iso15693_Infineon_Myd", 0xE005FFFF }, { "Iso15693_TI", 0xE0070000 }, { "Iso15693_TI_TagItHfiPro", 0xE007E000 },
  { "Iso15693_TI_TagItHfiPlus", 0xE0078000 }, { "Iso15693_Fujitsu", 0xE0080000 },
  { "Iso15693_Fujitsu_MB89R1xx", 0xE0080001 }, { "Iso15693_EM", 0xE0160000 }, { "Iso15693_EM_EM4034", 0xE0160004 },
  { NULL, 0 }
};

const sim_ttype *sim_ttype_by(uint32_t th)
{
  for (const sim_ttype *t = sim_ttypes; t->name; t++)
    if (t->th == th) return t;
  return NULL;
}

int sim_tr_of(uint32_t th)
{
  if ((th >> 24) == 0xE0) return 3;
  switch (th) {
  case 0x0A: return 132;
  case 0x64: return 9;
  case 0x15: return 16;
  case 0x1F: return 8;
  case 0x20: return 10;
  case 0x21: return 11;
  case 0x2F: return 17;
  }
  return th >= 0x14 ? 4 : 3;
}

const char *sim_attr(const sim_rec *r, const char *key)
{
  for (size_t i = 0; r && i < r->n; i++)
    if (!strcasecmp(r->key[i], key)) return r->val[i];
  return NULL;
}

long sim_attr_int(const sim_rec *r, const char *key, long def)
{
  const char *v = sim_attr(r, key);
  return v && *v ? (long)strtoul(v, NULL, 0) : def;
}

size_t sim_hex(const char *s, uint8_t *out, size_t cap)
{
  size_t n = 0;
  int hi = -1;
  for (; s && *s && n < cap; s++) {
    if (!isxdigit((unsigned char)*s)) continue;
    int v = isdigit((unsigned char)*s) ? *s - '0' : (tolower((unsigned char)*s) - 'a' + 10);
    if (hi < 0) hi = v;
    else { out[n++] = (uint8_t)(hi << 4 | v); hi = -1; }
  }
  return n;
}

size_t sim_attr_hex(const sim_rec *r, const char *key, uint8_t *out, size_t cap)
{
  return sim_hex(sim_attr(r, key), out, cap);
}

void sim_tohex(const uint8_t *d, size_t n, char *out)
{
  for (size_t i = 0; i < n; i++) sprintf(out + 2 * i, "%02X", d[i]);
  out[2 * n] = 0;
}

static void parse_line(sim_rec *r, char *line)
{
  r->text = strdup(line);
  for (char *tok = strtok(line, " \t\r"); tok; tok = strtok(NULL, " \t\r")) {
    if (!r->kind) { r->kind = strdup(tok); continue; }
    char *eq = strchr(tok, '=');
    r->key = realloc(r->key, (r->n + 1) * sizeof *r->key);
    r->val = realloc(r->val, (r->n + 1) * sizeof *r->val);
    r->key[r->n] = strndup(tok, eq ? (size_t)(eq - tok) : strlen(tok));
    r->val[r->n++] = strdup(eq ? eq + 1 : "1");
  }
}

static void init_reader(sim_reader *rd, sim_rec *r)
{
  static const char *const kinds[] = { "", "com", "usb", "tcp", "tls", "ble", "spp" };
  const char *c = sim_attr(r, "conn");
  rd->rec = r;
  for (int i = 1; c && i <= CONN_SPP; i++)
    if (!strcasecmp(c, kinds[i])) rd->conn = i;
  rd->type = sim_readertype_from(sim_attr(r, "type"));
  rd->id = (uint32_t)sim_attr_int(r, "id", 0);
  rd->name = sim_attr(r, "name") ? sim_attr(r, "name") : "";
}

static void init_tag(sim_tag *t, sim_rec *r)
{
  const char *type = sim_attr(r, "type");
  t->rec = r;
  t->tt = sim_ttypes;
  for (const sim_ttype *tt = sim_ttypes; type && tt->name; tt++)
    if (!strcasecmp(tt->name, type)) t->tt = tt;
  t->trType = (int)sim_attr_int(r, "trtype", sim_tr_of(t->tt->th));
  t->uidLen = sim_attr_hex(r, "uid", t->uid, sizeof t->uid);
  t->bsize = (size_t)sim_attr_int(r, "blocksize", 4);
  t->blocks = (size_t)sim_attr_int(r, "blocks", 32);
  t->mem = calloc(t->blocks + 1, t->bsize);
  t->sec = calloc(t->blocks + 1, 1);
  t->prot = calloc(t->blocks + 1, 1);
  sim_attr_hex(r, "mem", t->mem, t->blocks * t->bsize);
  t->afi = (int)sim_attr_int(r, "afi", 0);
  t->dsfid = (int)sim_attr_int(r, "dsfid", 0);
  for (int i = 0; i < PW_COUNT; i++) {
    char key[16];
    snprintf(key, sizeof key, "pw.%s", sim_pw_names[i]);
    t->pw[i].len = sim_attr(r, key) ? sim_attr_hex(r, key, t->pw[i].v, sizeof t->pw[i].v) : 4;
  }
  const char *rs = sim_attr(r, "rssi");
  while (rs && *rs && t->rssiCount < 8) {
    NORTAVIO_RssiItem *ri = &t->rssi[t->rssiCount++];
    char *end;
    ri->m_antennaNumber = (int32_t)strtol(rs, &end, 0);
    ri->m_rssi = *end == ':' ? (int32_t)strtol(end + 1, &end, 0) : 0;
    rs = *end ? end + 1 : end;
  }
}

static sim_field empty;
static sim_field *cur = &empty;
static char *curPath;
static struct stat curStat;

static sim_field *load(FILE *f)
{
  sim_field *fd = calloc(1, sizeof *fd);
  char *line = NULL;
  size_t cap = 0;
  while (getline(&line, &cap, f) >= 0) {
    char *hash = strchr(line, '#');
    if (hash) *hash = 0;
    line[strcspn(line, "\n")] = 0;
    sim_rec r = { 0 };
    parse_line(&r, line);
    if (!r.kind) { free(r.text); continue; }
    fd->recs = realloc(fd->recs, (fd->nrecs + 1) * sizeof r);
    fd->recs[fd->nrecs++] = r;
  }
  free(line);
  for (size_t i = 0; i < fd->nrecs; i++) {
    if (!strcasecmp(fd->recs[i].kind, "reader")) fd->nreaders++;
    if (!strcasecmp(fd->recs[i].kind, "tag")) fd->ntags++;
  }
  fd->readers = calloc(fd->nreaders + 1, sizeof *fd->readers);
  fd->tags = calloc(fd->ntags + 1, sizeof *fd->tags);
  fd->nreaders = fd->ntags = 0;
  for (size_t i = 0; i < fd->nrecs; i++) {
    if (!strcasecmp(fd->recs[i].kind, "reader")) init_reader(&fd->readers[fd->nreaders++], &fd->recs[i]);
    if (!strcasecmp(fd->recs[i].kind, "tag")) init_tag(&fd->tags[fd->ntags++], &fd->recs[i]);
  }
  return fd;
}

sim_field *sim_field_get(void)
{
  const char *path = getenv("NORTAVIO_FIELD");
  struct stat st;
  if (!path || stat(path, &st) != 0) return cur = &empty;
  if (cur != &empty && curPath && !strcmp(curPath, path) && st.st_ino == curStat.st_ino &&
      st.st_size == curStat.st_size && st.st_mtim.tv_sec == curStat.st_mtim.tv_sec &&
      st.st_mtim.tv_nsec == curStat.st_mtim.tv_nsec)
    return cur;
  FILE *f = fopen(path, "r");
  if (!f) return cur = &empty;
  cur = load(f);
  fclose(f);
  free(curPath);
  curPath = strdup(path);
  curStat = st;
  return cur;
}

bool sim_tag_sees(const sim_tag *t, const sim_reader *r)
{
  const char *only = sim_attr(t->rec, "reader");
  if (t->killed || (only && strcasecmp(only, r->name))) return false;
  return !r->type || sim_readertype_uhf(r->type) == (t->trType == 131 || t->trType == 132);
}

sim_tag *sim_tag_find(const sim_reader *r, const uint8_t *uid, size_t n)
{
  sim_field *f = sim_field_get();
  for (size_t i = 0; i < f->ntags; i++)
    if (f->tags[i].uidLen == n && !memcmp(f->tags[i].uid, uid, n) && sim_tag_sees(&f->tags[i], r)) return &f->tags[i];
  return NULL;
}

/* the family fields of an inventory item: ISO 14443A trinfo= optinfo=, ISO 14443B protinfo=, STM SR chipid=, and
   what the ASK CTx, Innovatron and EPC handlers (p13, p17, p18) answer */
void sim_tag_item(sim_tag *t, NORTAVIO_TagItem *it)
{
  size_t p17_atr(const sim_tag *t, uint8_t *atr);
  void p18_item(sim_tag *t, NORTAVIO_TagItem *it);

  memset(it, 0, sizeof *it);
  memcpy(it->m_idd, t->uid, t->uidLen);
  it->m_iddSize = t->uidLen;
  it->m_trType = t->trType;
  bool iso15693 = t->trType == 3 && t->uidLen == 8 && t->uid[0] == 0xE0;
  it->m_iso15693_Afi = iso15693 ? t->afi : -1;
  it->m_iso15693_DsfId = iso15693 ? t->dsfid : -1;
  it->m_iso15693_NewAfi = -1;
  it->mfrCode = iso15693 ? t->uid[1] : (int)sim_attr_int(t->rec, "mfr", -1);
  it->epcC1G2_TagModelNumber = it->epcC1G2_MaskDesignerID = -1;
  it->m_epcC1G2_IddType = (int)sim_attr_int(t->rec, "iddtype", 0); /* 2: the IDD is EPC then TID (p18_epc.c) */
  if (t->trType == 4) {
    it->m_iso14443A_TrInfo = (int)sim_attr_int(t->rec, "trinfo", 0);
    it->m_iso14443A_OptInfo = (int)sim_attr_int(t->rec, "optinfo", 0);
  }
  if (t->trType == 5) it->m_iso14443B_ProtocolInfo = (int)sim_attr_int(t->rec, "protinfo", 0);
  if (t->trType == 10 || t->trType == 11) it->m_sr_ChipId = (int)sim_attr_int(t->rec, "chipid", 0);
  if (t->trType == 16) {
    it->m_innovatron_Verlog = (uint8_t)sim_attr_int(t->rec, "verlog", 0);
    it->m_innovatron_Config = (uint8_t)sim_attr_int(t->rec, "config", 0);
    it->m_innovatron_AtrSize = p17_atr(t, it->m_innovatron_Atr);
  }
  if (t->trType == 17) {
    it->m_askCtx_ProductCode = (uint8_t)sim_attr_int(t->rec, "product", 0);
    it->m_askCtx_FabCode = (uint8_t)sim_attr_int(t->rec, "fab", 0);
    it->m_askCtx_AppCode = (uint8_t)sim_attr_int(t->rec, "app", 0);
    it->m_askCtx_EmbedderCode = (uint8_t)sim_attr_int(t->rec, "embedder", 0);
  }
  if (t->trType == 9 || t->trType == 132) p18_item(t, it);
  it->tidIndex = (size_t)sim_attr_int(t->rec, "tidindex", 0);
  memcpy(it->m_rssiValues, t->rssi, sizeof t->rssi);
  it->m_rssiValuesSize = t->rssiCount;
}

/* the password slot a protected block needs for reading or writing */
static int prot_pw(const sim_tag *t, size_t b, int def)
{
  return (t->prot[b] >> 4) ? (t->prot[b] >> 4) - 1 : def;
}

static int check(const sim_tag *t, size_t first, size_t n, int *iso, size_t *addr)
{
  if (first >= t->blocks || n > t->blocks - first) {
    *addr = first < t->blocks ? t->blocks : first;
    *iso = ISO_NO_BLOCK;
    return ST_ISO_ERROR;
  }
  return 0;
}

int sim_tag_read(sim_tag *t, size_t first, size_t n, uint8_t *data, uint8_t *sec, int *iso, size_t *addr)
{
  int rc = check(t, first, n, iso, addr);
  for (size_t b = first; !rc && b < first + n; b++) {
    if ((t->prot[b] & PROT_R) && !t->pw[prot_pw(t, b, PW_READ)].presented) {
      *addr = b;
      return ST_TAG_AUTHENT;
    }
    memcpy(data + (b - first) * t->bsize, t->mem + b * t->bsize, t->bsize);
    if (sec) sec[b - first] = t->sec[b];
  }
  return rc;
}

int sim_tag_write(sim_tag *t, size_t first, size_t n, const uint8_t *data, bool withPw, int *iso, size_t *addr)
{
  int rc = check(t, first, n, iso, addr);
  for (size_t b = first; !rc && b < first + n; b++) {
    bool pw = withPw || ((!(t->prot[b] & PROT_R) || t->pw[prot_pw(t, b, PW_READ)].presented) &&
                         (!(t->prot[b] & PROT_W) || t->pw[prot_pw(t, b, PW_WRITE)].presented));
    bool locked = (t->sec[b] & 1) || (t->prot[b] & PROT_NOWRITE);
    if (locked || !pw) {
      *addr = b;
      *iso = ISO_LOCKED;
      return locked ? ST_ISO_ERROR : ST_TAG_AUTHENT;
    }
  }
  for (size_t b = first; !rc && b < first + n; b++) {
    uint8_t *m = t->mem + b * t->bsize;
    const uint8_t *d = data + (b - first) * t->bsize;
    /* the last block of an ICODE SLIX2 is its 16-bit counter: 1 counts up, any other value presets it */
    if (t->tt->th == 0xE0040108 && b == t->blocks - 1 && t->bsize >= 2 && d[0] == 1 && d[1] == 0) {
      unsigned v = (m[0] | m[1] << 8) + 1u;
      m[0] = (uint8_t)v;
      m[1] = (uint8_t)(v >> 8);
    } else
      memcpy(m, d, t->bsize);
  }
  return rc;
}

int sim_tag_lock(sim_tag *t, size_t first, size_t n, int *iso, size_t *addr)
{
  int rc = check(t, first, n, iso, addr);
  for (size_t b = first; !rc && b < first + n; b++)
    if (t->sec[b] & 1) {
      *addr = b;
      *iso = ISO_LOCKED_ALREADY;
      return ST_ISO_ERROR;
    }
  for (size_t b = first; !rc && b < first + n; b++) t->sec[b] |= 1;
  return rc;
}
