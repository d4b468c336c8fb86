/* p27_tls.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P27 (TLS).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_TlsManager_setTlsVersions(const char *minVersion, const char *maxVersion) { return 0; }
int32_t nortavio_TlsManager_setTls12CipherList(const char *cipherList) { return 0; }
int32_t nortavio_TlsManager_setTls13CipherSuites(const char *cipherSuites) { return 0; }
int32_t nortavio_TlsManager_lastError(void) { return 0; }
int32_t nortavio_TlsManager_lastErrorText(char *output, size_t lastErrorTextLength)
{ sim_str(output, lastErrorTextLength, ""); return 0; }
int32_t nortavio_TlsManager_setServerPrivateKeyFile(const char *filename) { return 0; }
int32_t nortavio_TlsManager_setServerCertificateChainFile(const char *filename) { return 0; }
int32_t nortavio_TlsManager_setServerVerifyCaCertificateChainFile(const char *filename) { return 0; }
int32_t nortavio_TlsManager_setClientVerifyCaCertificateChainFile(const char *filename) { return 0; }
int32_t nortavio_TlsManager_checkServerPrivateKey(char *result, size_t resultLength)
{ sim_str(result, resultLength, ""); return 0; }
int32_t nortavio_TlsManager_checkCertificateFile(const char *filename, char *result, size_t resultLength)
{ sim_str(result, resultLength, ""); return 0; }
int32_t nortavio_TlsManager_addPsk(NORTAVIO_TlsPsk *psk) { return 0; }
int32_t nortavio_TlsManager_addServerPsk(NORTAVIO_TlsPsk *psk) { return 0; }
int32_t nortavio_TlsManager_addClientPsk(NORTAVIO_TlsPsk *psk) { return 0; }
void nortavio_TlsManager_clearPskLookupTables(void) { }
int32_t nortavio_TlsManager_loadServerPskSetFile(const char *filename) { return 0; }
int32_t nortavio_TlsManager_loadClientPskSetFile(const char *filename) { return 0; }
int32_t nortavio_TlsManager_saveServerPskSetFile(const char *filename) { return 0; }
int32_t nortavio_TlsManager_saveClientPskSetFile(const char *filename) { return 0; }
int32_t nortavio_TlsManager_setPskCryptoPassword(const char *password) { return 0; }
int32_t nortavio_TlsManager_loadTlsConfiguration(const char *filename) { return 0; }
int32_t nortavio_TlsPsk_toReaderPskString(NORTAVIO_TlsPsk *internalTlsPsk, void *nortavioStringBuffer) { return 0; }
