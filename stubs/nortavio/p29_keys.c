/* p29_keys.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P29 (key management).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_keyMng_writeTagAuthentKeyMifare(int32_t handle, NORTAVIO_KeyMifareClassic *mifareClassicKey, uint8_t addr)
{ return 0; }
int32_t nortavio_keyMng_writeTagAuthentKeyIso14443(int32_t handle, NORTAVIO_KeyMifareDesfire *mifareDesfireKey, uint8_t index, int32_t persistent)
{ return 0; }
int32_t nortavio_keyMng_writeTagAuthentKeyUcodeDna(int32_t handle, NORTAVIO_KeyAes *key, uint8_t index, int32_t persistent)
{ return 0; }
int32_t nortavio_keyMng_writeTagAuthentKeyEpc(int32_t handle, NORTAVIO_KeyEpc *epcKey, int32_t persistent) { return 0; }
int32_t nortavio_keyMng_writeWpa2NetworkKey(int32_t handle, const char *wpa2Key, const char *username, const char *password, int32_t persistent)
{ return 0; }
