/* p27_tls.c: stands in for the reader SDK's TlsManager (one set of TLS settings for the library) and
 * TlsPsk.toReaderPskString. Each call records its result as lastError and lastErrorText (0 and "" when it went).
 *   Versions: "TLSv1.2" or "TLSv1.3" ("" leaves that end open), the minimum not above the maximum. TLS 1.2
 *   cipher lists: names of letters, digits and -_+!@=. joined by ':'; TLS 1.3 suites: those of TLS 1.3
 *   (TLS_AES_128_GCM_SHA256, ...) joined by ':'. Otherwise CommandParameter (-120).
 *   Key, certificate and CA files: PEM files read when set and again when checked; one that cannot be read
 *   answers FileRead (-130), one without a "-----BEGIN ...PRIVATE KEY" or "-----BEGIN CERTIFICATE" block -120.
 *   checkServerPrivateKey reports the key and certificate chain set, checkCertificateFile a file's certificates.
 *   PSKs: an identity and 16 or 32 key bytes; addPsk adds to the server and the client table, a PSK with an
 *   identity there already replaces it. PSK set files: a header line "# PSK set <check>" ('-' without crypto
 *   password, else 8 hex digits the password gives) and a line "<key hex>\t<identity>" a PSK, the key bytes
 *   XOR-ed with a stream the password gives; loading with another password than the saving one fails (-130);
 *   a loaded file replaces the table.
 *   loadTlsConfiguration reads an .ini file of key = value lines ('#', ';' and [sections] skipped), applied in
 *   order through the calls above until one fails: min_version, max_version, tls12_cipher_list,
 *   tls13_cipher_suites, server_private_key, server_certificate_chain, server_verify_ca, client_verify_ca,
 *   psk_password, server_psk_file, client_psk_file; another key is -120.
 *   toReaderPskString gives "<identity>:<key hex>". */
#include "sim.h"
#include <stdarg.h>
#include <ctype.h>
#include <strings.h>

enum { ERR_FILE_READ = -130, ERR_FILE_WRITE = -131 };
static struct {
  int err;
  char text[512], min[8], max[8];
  char *key, *cert, *sca, *cca, *pw;
  NORTAVIO_TlsPsk *t[2];   /* server, client */
  size_t n[2];
} tls;

static int done(int rc, const char *fmt, ...)
{
  va_list ap;
  va_start(ap, fmt);
  vsnprintf(tls.text, sizeof tls.text, rc ? fmt : "", ap);
  va_end(ap);
  return tls.err = rc;
}

static int ver(const char *v)
{
  return !v || !*v ? 0 : !strcmp(v, "TLSv1.2") ? 2 : !strcmp(v, "TLSv1.3") ? 3 : -1;
}

static int versions(const char *min, const char *max)
{
  int lo = ver(min), hi = ver(max);
  if (lo < 0 || hi < 0) return done(ERR_COMMAND_PARAMETER, "no TLS version \"%s\"", lo < 0 ? min : max);
  if (lo && hi && lo > hi) return done(ERR_COMMAND_PARAMETER, "%s is above %s", min, max);
  snprintf(tls.min, sizeof tls.min, "%s", min ? min : "");
  snprintf(tls.max, sizeof tls.max, "%s", max ? max : "");
  return done(0, NULL);
}

/* each ':'-separated name is made of allowed characters, or (suites) one of TLS 1.3 */
static int names(const char *list, bool suites)
{
  static const char *const s13 = ":TLS_AES_128_GCM_SHA256:TLS_AES_256_GCM_SHA384:TLS_CHACHA20_POLY1305_SHA256:"
                                 "TLS_AES_128_CCM_SHA256:TLS_AES_128_CCM_8_SHA256:";
  const char *p = list ? list : "";
  do {
    size_t n = strcspn(p, ":");
    char name[128] = ":";
    bool ok = n > 0 && n < 120;
    for (size_t i = 0; ok && i < n; i++) ok = isalnum((unsigned char)p[i]) || strchr("-_+!@=.", p[i]);
    if (ok && suites) memcpy(name + 1, p, n), strcpy(name + 1 + n, ":"), ok = strstr(s13, name) != NULL;
    if (!ok) return done(ERR_COMMAND_PARAMETER, "bad cipher name in \"%s\"", list ? list : "");
    p += n;
  } while (*p++);
  return done(0, NULL);
}

/* the PEM blocks of that kind in the file; -1 when it cannot be read */
static int pem(const char *file, const char *what)
{
  FILE *f = file ? fopen(file, "r") : NULL;
  char line[512];
  int n = 0;
  if (!f) return -1;
  while (fgets(line, sizeof line, f)) n += !strncmp(line, "-----BEGIN ", 11) && strstr(line, what);
  fclose(f);
  return n;
}

static int set_file(char **slot, const char *file, const char *what)
{
  int n = pem(file, what);
  if (n < 0) return done(ERR_FILE_READ, "cannot read %s", file ? file : "");
  if (!n) return done(ERR_COMMAND_PARAMETER, "%s holds no %s", file, what);
  free(*slot);
  *slot = strdup(file);
  return done(0, NULL);
}

static uint32_t fnv(const char *s, uint32_t h)
{
  for (; s && *s; s++) h = (h ^ (uint8_t)*s) * 16777619u;
  return h;
}

static void mask(uint8_t *k, size_t n)
{
  uint32_t x = fnv(tls.pw, 0x9E3779B9u);
  for (size_t i = 0; tls.pw && i < n; i++) x = x * 1103515245u + 12345u, k[i] ^= (uint8_t)(x >> 16);
}

static int add(int table, const NORTAVIO_TlsPsk *p)
{
  size_t i = 0;
  if (!p->m_identity[0] || (p->m_pskSize != 16 && p->m_pskSize != 32))
    return done(ERR_COMMAND_PARAMETER, "a PSK needs an identity and 16 or 32 key bytes");
  while (i < tls.n[table] && strcmp(tls.t[table][i].m_identity, p->m_identity)) i++;
  if (i == tls.n[table]) tls.t[table] = realloc(tls.t[table], ++tls.n[table] * sizeof *p);
  tls.t[table][i] = *p;
  tls.t[table][i].m_identity[255] = 0;
  return done(0, NULL);
}

static int save(int table, const char *file)
{
  FILE *f = file ? fopen(file, "w") : NULL;
  char hex[65];
  if (!f) return done(ERR_FILE_WRITE, "cannot write %s", file ? file : "");
  tls.pw ? fprintf(f, "# PSK set %08X\n", fnv(tls.pw, 2166136261u)) : fprintf(f, "# PSK set -\n");
  for (size_t i = 0; i < tls.n[table]; i++) {
    NORTAVIO_TlsPsk p = tls.t[table][i];
    mask(p.m_psk, p.m_pskSize);
    sim_tohex(p.m_psk, p.m_pskSize, hex);
    fprintf(f, "%s\t%s\n", hex, p.m_identity);
  }
  fclose(f);
  return done(0, NULL);
}

static int load(int table, const char *file)
{
  FILE *f = file ? fopen(file, "r") : NULL;
  char line[512], check[16];
  NORTAVIO_TlsPsk *t = NULL;
  size_t n = 0;
  if (!f) return done(ERR_FILE_READ, "cannot read %s", file ? file : "");
  tls.pw ? snprintf(check, sizeof check, "%08X", fnv(tls.pw, 2166136261u)) : snprintf(check, sizeof check, "-");
  bool ok = fgets(line, sizeof line, f) && !strncmp(line, "# PSK set ", 10) && !strncmp(line + 10, check, strlen(check));
  while (ok && fgets(line, sizeof line, f)) {
    char *tab = strchr(line, '\t');
    t = realloc(t, (n + 1) * sizeof *t);
    memset(&t[n], 0, sizeof *t);
    line[strcspn(line, "\r\n")] = 0;
    if (tab) *tab = 0;
    ok = tab && tab[1] && (t[n].m_pskSize = sim_hex(line, t[n].m_psk, 32)) * 2 == strlen(line) &&
         (t[n].m_pskSize == 16 || t[n].m_pskSize == 32);
    if (ok) snprintf(t[n].m_identity, sizeof t[n].m_identity, "%s", tab + 1), mask(t[n].m_psk, t[n].m_pskSize), n++;
  }
  fclose(f);
  if (!ok) return free(t), done(ERR_FILE_READ, "%s is no PSK set of this crypto password", file);
  free(tls.t[table]);
  tls.t[table] = t;
  tls.n[table] = n;
  return done(0, NULL);
}

#define TLS(...) { SIM_LOCK(); int rc_ = (__VA_ARGS__); SIM_UNLOCK(); return rc_; }

int32_t nortavio_TlsManager_setTlsVersions(const char *minVersion, const char *maxVersion) TLS(versions(minVersion, maxVersion))
int32_t nortavio_TlsManager_setTls12CipherList(const char *cipherList) TLS(names(cipherList, false))
int32_t nortavio_TlsManager_setTls13CipherSuites(const char *cipherSuites) TLS(names(cipherSuites, true))
int32_t nortavio_TlsManager_lastError(void) TLS(tls.err)

int32_t nortavio_TlsManager_lastErrorText(char *output, size_t lastErrorTextLength)
TLS(sim_str(output, lastErrorTextLength, tls.text))
int32_t nortavio_TlsManager_setServerPrivateKeyFile(const char *filename) TLS(set_file(&tls.key, filename, "PRIVATE KEY"))
int32_t nortavio_TlsManager_setServerCertificateChainFile(const char *filename)
TLS(set_file(&tls.cert, filename, "CERTIFICATE"))
int32_t nortavio_TlsManager_setServerVerifyCaCertificateChainFile(const char *filename)
TLS(set_file(&tls.sca, filename, "CERTIFICATE"))
int32_t nortavio_TlsManager_setClientVerifyCaCertificateChainFile(const char *filename)
TLS(set_file(&tls.cca, filename, "CERTIFICATE"))

int32_t nortavio_TlsManager_checkServerPrivateKey(char *result, size_t resultLength)
{
  SIM_LOCK();
  int k = pem(tls.key, "PRIVATE KEY"), c = pem(tls.cert, "CERTIFICATE"), rc;
  if (!tls.key || !tls.cert) rc = done(ERR_COMMAND_PARAMETER, "no server %s is set", tls.key ? "certificate chain" : "private key");
  else if (k < 1 || c < 1) rc = done(ERR_FILE_READ, "cannot read %s", k < 1 ? tls.key : tls.cert);
  else rc = done(0, NULL);
  if (!rc) snprintf(tls.text, sizeof tls.text, "private key %s, chain of %d certificate(s) %s", tls.key, c, tls.cert);
  sim_str(result, resultLength, tls.text);
  if (!rc) tls.text[0] = 0;
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_TlsManager_checkCertificateFile(const char *filename, char *result, size_t resultLength)
{
  SIM_LOCK();
  int n = pem(filename, "CERTIFICATE");
  int rc = n < 0 ? done(ERR_FILE_READ, "cannot read %s", filename ? filename : "")
                 : !n ? done(ERR_COMMAND_PARAMETER, "%s holds no certificate", filename) : done(0, NULL);
  char ok[64];
  snprintf(ok, sizeof ok, "%d certificate(s)", n);
  sim_str(result, resultLength, rc ? tls.text : ok);
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_TlsManager_addPsk(NORTAVIO_TlsPsk *psk) TLS(add(0, psk) ? tls.err : add(1, psk))
int32_t nortavio_TlsManager_addServerPsk(NORTAVIO_TlsPsk *psk) TLS(add(0, psk))
int32_t nortavio_TlsManager_addClientPsk(NORTAVIO_TlsPsk *psk) TLS(add(1, psk))
void nortavio_TlsManager_clearPskLookupTables(void)
{
  SIM_LOCK();
  tls.n[0] = tls.n[1] = 0;
  SIM_UNLOCK();
}
int32_t nortavio_TlsManager_loadServerPskSetFile(const char *filename) TLS(load(0, filename))
int32_t nortavio_TlsManager_loadClientPskSetFile(const char *filename) TLS(load(1, filename))
int32_t nortavio_TlsManager_saveServerPskSetFile(const char *filename) TLS(save(0, filename))
int32_t nortavio_TlsManager_saveClientPskSetFile(const char *filename) TLS(save(1, filename))

static int password(const char *pw)
{
  free(tls.pw);
  tls.pw = pw && *pw ? strdup(pw) : NULL;
  return done(0, NULL);
}
int32_t nortavio_TlsManager_setPskCryptoPassword(const char *password_) TLS(password(password_))

static int configure(const char *file)
{
  static const char *const keys[] = { "min_version", "max_version", "tls12_cipher_list", "tls13_cipher_suites",
                                      "server_private_key", "server_certificate_chain", "server_verify_ca",
                                      "client_verify_ca", "psk_password", "server_psk_file", "client_psk_file", NULL };
  FILE *f = file ? fopen(file, "r") : NULL;
  char line[1024], max[8], min[8];
  int rc = f ? done(0, NULL) : done(ERR_FILE_READ, "cannot read %s", file ? file : "");
  while (!rc && fgets(line, sizeof line, f)) {
    char *k = line, *v = strchr(line, '='), *e;
    while (isspace((unsigned char)*k)) k++;
    if (!*k || strchr("#;[", *k)) continue;
    if (!v) { rc = done(ERR_COMMAND_PARAMETER, "no key = value: %s", k); break; }
    *v++ = 0;
    for (e = k + strlen(k); e > k && isspace((unsigned char)e[-1]);) *--e = 0;
    while (isspace((unsigned char)*v)) v++;
    for (e = v + strlen(v); e > v && isspace((unsigned char)e[-1]);) *--e = 0;
    int i = 0;
    while (keys[i] && strcasecmp(keys[i], k)) i++;
    strcpy(max, tls.max), strcpy(min, tls.min);
    switch (i) {
    case 0: rc = versions(v, max); break;
    case 1: rc = versions(min, v); break;
    case 2: case 3: rc = names(v, i == 3); break;
    case 4: rc = set_file(&tls.key, v, "PRIVATE KEY"); break;
    case 5: case 6: case 7: rc = set_file(i == 5 ? &tls.cert : i == 6 ? &tls.sca : &tls.cca, v, "CERTIFICATE"); break;
    case 8: rc = password(v); break;
    case 9: case 10: rc = load(i - 9, v); break;
    default: rc = done(ERR_COMMAND_PARAMETER, "unknown key %s", k);
    }
  }
  if (f) fclose(f);
  return rc;
}
int32_t nortavio_TlsManager_loadTlsConfiguration(const char *filename) TLS(configure(filename))

int32_t nortavio_TlsPsk_toReaderPskString(NORTAVIO_TlsPsk *internalTlsPsk, void *nortavioStringBuffer)
{
  char s[256 + 66], hex[65];
  NORTAVIO_TlsPsk p = *internalTlsPsk;
  p.m_identity[255] = 0;
  if (!p.m_identity[0] || (p.m_pskSize != 16 && p.m_pskSize != 32)) return ERR_COMMAND_PARAMETER;
  sim_tohex(p.m_psk, p.m_pskSize, hex);
  snprintf(s, sizeof s, "%s:%s", p.m_identity, hex);
  sim_strbuf_set(nortavioStringBuffer, s);
  return 0;
}
