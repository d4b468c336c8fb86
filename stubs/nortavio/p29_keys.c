/* p29_keys.c: stands in for the reader SDK's KeyManagement: keys written to the connected reader's key store
 * (kept per reader until the field file changes; persistent or not, nothing here powers the reader down). On a
 * reader with users (p28) writing a key needs a login with the Device permission (0x0008), else
 * UserLoginRequired (77). A key that does not fit answers CommandParameter (-120): a Mifare key of type A or B
 * (6 bytes); an ISO 14443 (DESFire) key as long as its mode needs (DES 8, TDES 16, 3K TDES 24, AES 16 bytes);
 * a UCODE DNA AES key of its type's length (16, 24, 32; ISO 15693 tags use it, p12); an EPC key (4 bytes); a
 * WPA2 key of 8..63 characters or 64 hex digits, with a password when a user name is given. */
#include "sim.h"
#include <ctype.h>

int p28_allowed(sim_module *m, sim_reader *r, uint32_t perm);

typedef struct keys {
  NORTAVIO_KeyMifareClassic mifare[256];
  NORTAVIO_KeyMifareDesfire iso[256];
  NORTAVIO_KeyAes dna[256];
  NORTAVIO_KeyEpc epc;
  char wpa2[65], user[65], pw[65];
  bool mifareSet[256], isoSet[256];
} keys;

/* a tag authentication key written to the reader (p13..p16 use it before the field file's key.<n>): its length,
   0 when none was written at that index */
size_t p29_key(sim_reader *r, unsigned idx, uint8_t *k)
{
  keys *s = r && idx < 256 ? r->ext[SIM_P29] : NULL;
  if (s && s->isoSet[idx]) { memcpy(k, s->iso[idx].m_key, s->iso[idx].m_keyLen); return s->iso[idx].m_keyLen; }
  if (s && s->mifareSet[idx]) { memcpy(k, s->mifare[idx].m_key, 6); return 6; }
  return 0;
}

/* a UCODE DNA key written to the reader (p12 uses it for a tag whose line has no aes.<idx>=): its length, 0 when
   none was written at that index */
size_t p29_dna_key(sim_reader *r, unsigned idx, uint8_t *k)
{
  keys *s = r && idx < 256 ? r->ext[SIM_P29] : NULL;
  if (!s || !s->dna[idx].m_keyLen) return 0;
  memcpy(k, s->dna[idx].m_key, s->dna[idx].m_keyLen);
  return s->dna[idx].m_keyLen;
}

#define KEYS(handle, bad, ...) \
  SIM_LOCK(); \
  sim_module *m = sim_module_get(handle); \
  if (!m) { SIM_UNLOCK(); return ERR_WRP_HANDLE; } \
  sim_reader *r = sim_module_reader(m); \
  int rc = r ? 0 : sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected"); \
  if (!rc) rc = p28_allowed(m, r, 0x0008); \
  if (!rc && (bad)) rc = sim_result(m, ERR_COMMAND_PARAMETER, "the key does not fit"); \
  if (!rc) { keys *k = sim_ext(&r->ext[SIM_P29], sizeof(keys)); __VA_ARGS__ } \
  SIM_UNLOCK(); \
  return rc;

int32_t nortavio_keyMng_writeTagAuthentKeyMifare(int32_t handle, NORTAVIO_KeyMifareClassic *mifareClassicKey, uint8_t addr)
{
  KEYS(handle, mifareClassicKey->m_type != 0 && mifareClassicKey->m_type != 1, k->mifare[addr] = *mifareClassicKey; k->mifareSet[addr] = true;)
}

int32_t nortavio_keyMng_writeTagAuthentKeyIso14443(int32_t handle, NORTAVIO_KeyMifareDesfire *mifareDesfireKey, uint8_t index, int32_t persistent)
{
  static const size_t len[] = { 16, 16, 8, 8, 24, 16 };
  int mode = mifareDesfireKey->m_authMode;
  KEYS(handle, mode < 0 || mode > 5 || mifareDesfireKey->m_keyLen != len[mode < 0 || mode > 5 ? 0 : mode],
       k->iso[index] = *mifareDesfireKey; k->isoSet[index] = true;)
}

int32_t nortavio_keyMng_writeTagAuthentKeyUcodeDna(int32_t handle, NORTAVIO_KeyAes *key, uint8_t index, int32_t persistent)
{
  KEYS(handle, key->m_type < 0 || key->m_type > 2 || key->m_keyLen != 16 + 8 * (size_t)key->m_type, k->dna[index] = *key;)
}

int32_t nortavio_keyMng_writeTagAuthentKeyEpc(int32_t handle, NORTAVIO_KeyEpc *epcKey, int32_t persistent)
{
  KEYS(handle, false, k->epc = *epcKey;)
}

int32_t nortavio_keyMng_writeWpa2NetworkKey(int32_t handle, const char *wpa2Key, const char *username, const char *password, int32_t persistent)
{
  size_t n = wpa2Key ? strlen(wpa2Key) : 0, hex = 0;
  while (hex < n && isxdigit((unsigned char)wpa2Key[hex])) hex++;
  bool user = username && *username;
  KEYS(handle, (n < 8 || n > 64 || (n == 64 && hex < 64)) || (user && (!password || !*password || strlen(username) > 64 || strlen(password) > 64)),
       snprintf(k->wpa2, sizeof k->wpa2, "%s", wpa2Key);
       snprintf(k->user, sizeof k->user, "%s", user ? username : "");
       snprintf(k->pw, sizeof k->pw, "%s", user ? password : "");)
}
