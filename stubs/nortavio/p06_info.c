/* p06_info.c: stands in for the reader SDK's identification, reader info and diagnostic snapshot: readReader-
 * Identification, readReaderInfo and readReaderDiagnostic read them from the connected reader's line of the field
 * file into the module (identification(), info() and Diagnostic.data() give back the last read, zeroed before), and
 * the reports are written from the structs: one part a mode (getPartialReport; an invalid part gives "", a mode
 * of no part fails with CommandParameter), the whole report all valid parts. Derived from the reader: the reader type (rfcFw.swType and readerAssembly, diag
 * readerType), the device id (deviceInfo), the configuration pages (rdCfgInfo, wrCfgInfo: p09_config.c) and, for
 * tcp and tls readers, lanInfo (net=eth) or wlanInfo (net=wifi) from mac, ip, mask and gw.
 * Field file: any part's field of ReaderInfo or ReaderDiag as a reader attribute <part>.<field>=<value>, named as
 * the wrapper's accessors (rfcFw.majVer=3 accFw.hwType=2 ioCap.noOfInputs=2 deviceInfo.scannerId=X1 diagStatus.
 * flagsA=0x21 fwStatus.statusText=ok ...): numbers decimal or 0x hex, byte lists (rfDecoder.data, samInfo.slotInfo,
 * periphDev.addresses as type,busAddr pairs ...) in hex; a part with a field given is valid. The identification
 * takes the rfcFw fields, the time of reading and customerReaderId=, customerLocation=, customerField1=,
 * customerField2=. rfcFw's majVer, minVer and devVer give the reader's one firmware (p06_fw), which an update sets. */
#include "sim.h"
#include <time.h>
#include <arpa/inet.h>
#include <stdarg.h>

typedef struct fld { const char *name; char kind; uint16_t off, size, cnt; } fld;
typedef struct part { const char *name; int mode; uint16_t off, valid; const fld *f; } part;
typedef struct p06 { NORTAVIO_ReaderIdentification id; NORTAVIO_ReaderInfoWithReport info; NORTAVIO_ReaderDiagWithReport diag; } p06;
size_t p09_pages(sim_module *m);

/* kinds: n number, d signed number, s text, i IPv4 address, a bytes, x bytes counted at cnt, p byte pairs counted */
#define F(k, f, c) { #f, k, offsetof(T, m_##f), sizeof(((T *)0)->m_##f), c }
#define N(f) F('n', f, 0)
#define X(f) F('x', f, offsetof(T, m_##f##Size))
#define T NORTAVIO_ReaderInfo_RfcFw
static const fld rfcFw[] = { N(majVer), N(minVer), N(devVer), N(hwType), N(swType), N(trType), N(rxBufferSize),
  N(txBufferSize), N(uhfTrType), N(readerRevision), N(readerAssembly), N(frameSupport), N(configId), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_AccFw
static const fld accFw[] = { N(majVer), N(minVer), N(devVer), N(hwType), N(embAppMajVer), N(embAppMinVer),
  N(embAppDevVer), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_UsbFw
static const fld usbFw[] = { N(majVer), N(minVer), N(devVer), N(hwType), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_RfDecoder
static const fld data[] = { X(data), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_BootFw
static const fld bootFw[] = { N(majVer), N(minVer), N(devVer), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_KeyboardFw
static const fld keyboardFw[] = { N(status), N(majVer), N(minVer), N(hwVer), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_CprioFw
static const fld cprioFw[] = { N(majVer), N(minVer), N(hwVer), N(noOfInputs), N(noOfOutputs), N(noOfRelays),
  N(noOfSignalers), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_CprTrDriver
static const fld cprTrDriver[] = { X(supportedTagDriver), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_HwInfo
static const fld hwInfo[] = { N(hwInfo), N(dHw), N(aHw), N(frequency), N(portTypes), N(rfcInfo), N(mlcBattState), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_SamInfo
static const fld samInfo[] = { X(slotInfo), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_CpuInfo
static const fld cpuInfo[] = { N(manufacturerId), N(cpuTypeId), N(revision), N(flashSize), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_RfStackFw
static const fld rfStackFw[] = { N(rfStackMajVer), N(rfStackMinVer), N(iso7816StackMajVer), N(iso7816StackMinVer), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_IdtFw
static const fld idtFw[] = { N(majVer), N(minVer), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_OsFw
static const fld osFw[] = { N(majFwOsVer), N(minFwOsVer), N(devFwOsVer), N(majFwAppVer), N(minFwAppVer), N(devFwAppVer), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_CfgInfo
static const fld cfgInfo[] = { N(noOfCfgPages), X(permissions), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_LanParam
static const fld lan[] = { N(ethFlags), N(isWifi), N(isMacValid), F('a', mac, 0), N(ethInfo), N(isIpAddressValid),
  F('i', ipAddressV4, 0), F('a', ipAddressV6, 0), N(isNetMaskValid), F('i', netMaskV4, 0), F('a', netMaskV6, 0),
  N(isGatewayValid), F('i', gatewayV4, 0), F('a', gatewayV6, 0), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_BluetoothConnection
static const fld bluetoothConnection[] = { N(flags), F('a', mac, 0), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_IOCap
static const fld ioCap[] = { N(noOfInputs), N(noOfOutputs), N(noOfRelays), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_PeriphDev
static const fld periphDev[] = { F('p', addresses, offsetof(T, m_addressesSize)), { 0 } };
#undef T
#define T NORTAVIO_ReaderInfo_DeviceInfo
static const fld deviceInfo[] = { N(deviceId), N(licenseCustom), N(licenseFw), N(licenseTrType), N(licenseFct),
  N(licenseUhfTrType), N(licenseUhfFct), N(productionMode), N(isValidScannerId), F('s', scannerId, 0), { 0 } };
#undef T
#define P(name, mode, f) { #name, mode, offsetof(NORTAVIO_ReaderInfo, m_##name), 0, f }
static const part infoParts[26] = { P(rfcFw, 0, rfcFw), P(accFw, 1, accFw), P(usbFw, 2, usbFw), P(rfDecoder, 3, data),
  P(fwFunction, 4, data), P(bootFw, 5, bootFw), P(keyboardFw, 6, keyboardFw), P(cprioFw, 7, cprioFw),
  P(cprTrDriver, 8, cprTrDriver), P(wifiFw, 9, data), P(bluetooth, 10, data), P(barcodeFw, 11, data),
  P(hwInfo, 16, hwInfo), P(samInfo, 17, samInfo), P(cpuInfo, 18, cpuInfo), P(rfStackFw, 21, rfStackFw),
  P(idtFw, 22, idtFw), P(osFw, 32, osFw), P(rdCfgInfo, 64, cfgInfo), P(wrCfgInfo, 65, cfgInfo),
  { "lanInfo", 80, offsetof(NORTAVIO_ReaderInfo, m_lanInfo), offsetof(NORTAVIO_ReaderInfo_LanParam, m_isIpAddressValid), lan },
  { "wlanInfo", 84, offsetof(NORTAVIO_ReaderInfo, m_wlanInfo), offsetof(NORTAVIO_ReaderInfo_LanParam, m_isIpAddressValid), lan },
  P(bluetoothConnection, 88, bluetoothConnection), P(ioCap, 96, ioCap), P(periphDev, 97, periphDev),
  P(deviceInfo, 128, deviceInfo) };
#undef P

#define T NORTAVIO_ReaderDiag_DiagStatus
static const fld diagStatus[] = { N(flagsA), N(flagsB), { 0 } };
#undef T
#define T NORTAVIO_ReaderDiag_ExtMuxStatus
static const fld muxData[] = { X(data), { 0 } };
#undef T
#define T NORTAVIO_ReaderDiag_ErrorAndDecoderStatus
static const fld errorAndDecoderStatus[] = { N(intErrorA), N(intErrorB), { 0 } };
#undef T
#define T NORTAVIO_ReaderDiag_MaxStatus
static const fld maxStatus[] = { N(error), N(eventTableCapacity), N(eventCount), { 0 } };
#undef T
#define T NORTAVIO_ReaderDiag_PRH200_Status
static const fld prh200_Status[] = { N(ledStateHf), N(ledStateCust), N(ledStateWlan), N(ledStateBat), N(ledStateMode), { 0 } };
#undef T
#define T NORTAVIO_ReaderDiag_LR2500B_AntTuningStatus
static const fld lr2500b_AntTuningStatus[] = { N(voltage), N(current), N(phase_mV), F('d', phase_deg, 0), { 0 } };
#undef T
#define T NORTAVIO_ReaderDiag_LRU500i_HardwareSwitches
static const fld lru500i_HardwareSwitches[] = { N(dip), N(settings), { 0 } };
#undef T
#define T NORTAVIO_ReaderDiag_BatteryStatus
static const fld batteryStatus[] = { N(voltage), { 0 } };
#undef T
#define T NORTAVIO_ReaderDiag_FwStatus
static const fld fwStatus[] = { F('s', statusText, 0), { 0 } };
#undef T
#define T NORTAVIO_ReaderDiag_CfgChange
static const fld cfgChange[] = { N(status), { 0 } };
#undef T
#define P(name, mode, f) { #name, mode, offsetof(NORTAVIO_ReaderDiag, m_##name), 0, f }
static const part diagParts[11] = { P(diagStatus, 1, diagStatus), P(extMuxStatus, 3, muxData),
  P(errorAndDecoderStatus, 4, errorAndDecoderStatus), P(extMuxOutStatus, 5, muxData), P(maxStatus, 6, maxStatus),
  P(prh200_Status, 7, prh200_Status), P(lr2500b_AntTuningStatus, -1, lr2500b_AntTuningStatus),
  P(lru500i_HardwareSwitches, 9, lru500i_HardwareSwitches), P(batteryStatus, 16, batteryStatus),
  P(fwStatus, 32, fwStatus), P(cfgChange, 33, cfgChange) };
#undef P

/* the part's fields from the reader's attributes <part>.<field>; the part is valid when any is given */
static void fill(const sim_rec *r, const part *p, uint8_t *base)
{
  uint8_t *s = base + p->off;
  for (const fld *f = p->f; f->name; f++) {
    char key[96];
    snprintf(key, sizeof key, "%s.%s", p->name, f->name);
    const char *v = sim_attr(r, key);
    if (!v) continue;
    long long x = strtoll(v, NULL, 0);
    size_t n;
    s[p->valid] = 1;
    switch (f->kind) {
    case 'n': case 'd': memcpy(s + f->off, &x, f->size); break;
    case 's': snprintf((char *)s + f->off, f->size, "%s", v); break;
    case 'i': inet_pton(AF_INET, v, s + f->off); break;
    case 'a': sim_hex(v, s + f->off, f->size); break;
    default:
      n = sim_hex(v, s + f->off, f->size) / (f->kind == 'p' ? 2 : 1);
      memcpy(s + f->cnt, &n, sizeof n);
    }
  }
}

static void app(char *out, size_t cap, size_t *n, const char *fmt, ...)
{
  va_list ap;
  va_start(ap, fmt);
  int k = vsnprintf(out + *n, *n < cap ? cap - *n : 0, fmt, ap);
  va_end(ap);
  *n = *n + (size_t)k < cap ? *n + (size_t)k : cap - 1;
}

/* "name:" and a line "  field: value" for each field of a valid part; "" for an invalid one */
static void report(const part *p, const uint8_t *base, char *out, size_t cap, size_t *n)
{
  const uint8_t *s = base + p->off;
  if (!s[p->valid]) return;
  app(out, cap, n, "%s:\n", p->name);
  for (const fld *f = p->f; f->name; f++) {
    char v[300] = "";
    uint64_t x = 0;
    size_t cnt = 0;
    memcpy(&x, s + f->off, f->size < 8 ? f->size : 8);
    if (f->kind == 'x' || f->kind == 'p') memcpy(&cnt, s + f->cnt, sizeof cnt);
    cnt *= f->kind == 'p' ? 2 : 1;
    switch (f->kind) {
    case 'n': snprintf(v, sizeof v, "%llu", (unsigned long long)x); break;
    case 'd': snprintf(v, sizeof v, "%d", (int16_t)x); break;
    case 's': snprintf(v, sizeof v, "%s", (const char *)s + f->off); break;
    case 'i': inet_ntop(AF_INET, s + f->off, v, sizeof v); break;
    case 'a': sim_tohex(s + f->off, f->size, v); break;
    default: sim_tohex(s + f->off, cnt < f->size ? cnt : f->size, v);
    }
    app(out, cap, n, "  %s: %s\n", f->name, v);
  }
}

static int partial(const part *parts, size_t np, const uint8_t *base, char *out, size_t cap, int mode)
{
  char buf[4096];
  size_t n = 0;
  buf[0] = 0;
  for (size_t i = 0; i < np; i++)
    if (parts[i].mode == mode && mode >= 0) {
      report(&parts[i], base, buf, sizeof buf, &n);
      return sim_str(out, cap, buf);
    }
  sim_str(out, cap, "");
  return ERR_COMMAND_PARAMETER;
}

/* reads the reader's part values into the structs and their whole report */
static void read_parts(const sim_reader *r, const part *parts, size_t np, uint8_t *base, uint16_t *modes, char *rep,
                       size_t *len)
{
  for (size_t i = 0; i < np; i++) {
    fill(r->rec, &parts[i], base);
    if (parts[i].mode >= 0) *modes++ = (uint16_t)parts[i].mode;
  }
  for (size_t i = 0; i < np; i++) report(&parts[i], base, rep, 4096, len);
}

#define READ(handle, ...) \
  SIM_LOCK(); \
  sim_module *m = sim_module_get(handle); \
  sim_reader *r = sim_module_reader(m); \
  int rc = !m ? ERR_WRP_HANDLE : !r ? sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected") : 0; \
  p06 *st = m ? sim_ext(&m->ext[SIM_P06], sizeof *st) : NULL; \
  if (!rc) { __VA_ARGS__ sim_result(m, 0, NULL); } \
  SIM_UNLOCK(); \
  return rc;

/* the reader's one firmware, major.minor.devel: fw=, else rfcFw.majVer, minVer and devVer when one is given, else
   1.0.0; a firmware update (s01_fwupdate.c) writes it */
char *p06_fw(sim_reader *r)
{
  const sim_rec *c = r->rec;
  char *v = r->ext[SIM_P06];
  if (v) return v;
  v = sim_ext(&r->ext[SIM_P06], 32);
  if (sim_attr(c, "fw")) snprintf(v, 32, "%s", sim_attr(c, "fw"));
  else if (sim_attr(c, "rfcFw.majVer") || sim_attr(c, "rfcFw.minVer") || sim_attr(c, "rfcFw.devVer"))
    snprintf(v, 32, "%ld.%ld.%ld", sim_attr_int(c, "rfcFw.majVer", 0), sim_attr_int(c, "rfcFw.minVer", 0),
             sim_attr_int(c, "rfcFw.devVer", 0));
  else snprintf(v, 32, "1.0.0");
  return v;
}

static void read_info(sim_module *m, sim_reader *r, NORTAVIO_ReaderInfoWithReport *w)
{
  NORTAVIO_ReaderInfo *in = &w->readerInfo;
  int v[3] = { 0 };
  memset(w, 0, sizeof *w);
  for (size_t i = 0; i < 26; i++) fill(r->rec, &infoParts[i], (uint8_t *)in);
  in->m_rfcFw.m_isValid = in->m_deviceInfo.m_isValid = true;
  sscanf(p06_fw(r), "%d.%d.%d", &v[0], &v[1], &v[2]);
  in->m_rfcFw.m_majVer = (uint8_t)v[0];
  in->m_rfcFw.m_minVer = (uint8_t)v[1];
  in->m_rfcFw.m_devVer = (uint8_t)v[2];
  in->m_rfcFw.m_swType = (uint8_t)r->type;
  in->m_rfcFw.m_readerAssembly = (uint8_t)(r->type >> 8);
  in->m_deviceInfo.m_deviceId = r->id;
  in->m_deviceInfo.m_isValidScannerId = in->m_deviceInfo.m_scannerId[0] != 0;
  in->m_rdCfgInfo.m_noOfCfgPages = in->m_wrCfgInfo.m_noOfCfgPages = p09_pages(m);
  in->m_rdCfgInfo.m_isValid = in->m_wrCfgInfo.m_isValid = in->m_rdCfgInfo.m_noOfCfgPages > 0;
  const char *net = sim_attr(r->rec, "net"), *mask = sim_attr(r->rec, "mask");
  bool wifi = net && !strcmp(net, "wifi");
  NORTAVIO_ReaderInfo_LanParam *l = wifi ? &in->m_wlanInfo : &in->m_lanInfo;
  if (r->conn == CONN_TCP || r->conn == CONN_TLS) {
    l->m_isWifi = wifi;
    l->m_isMacValid = sim_attr_hex(r->rec, "mac", l->m_mac.m_array, 6) == 6;
    l->m_isIpAddressValid = inet_pton(AF_INET, sim_attr(r->rec, "ip") ? sim_attr(r->rec, "ip") : "", l->m_ipAddressV4.m_array) == 1;
    l->m_isNetMaskValid = inet_pton(AF_INET, mask ? mask : "255.255.255.0", l->m_netMaskV4.m_array) == 1;
    l->m_isGatewayValid = sim_attr(r->rec, "gw") && inet_pton(AF_INET, sim_attr(r->rec, "gw"), l->m_gatewayV4.m_array) == 1;
  }
  for (size_t i = 0; i < 26; i++) {
    w->modes[i] = (uint16_t)infoParts[i].mode;
    report(&infoParts[i], (uint8_t *)in, w->report, sizeof w->report, &w->reportLength);
  }
}

int32_t nortavio_readReaderIdentification(int32_t handle)
{
  READ(handle, NORTAVIO_ReaderInfoWithReport *w = malloc(sizeof *w); NORTAVIO_ReaderIdentification *id = &st->id;
       NORTAVIO_ReaderInfo_RfcFw *f = &w->readerInfo.m_rfcFw; struct timespec ts; struct tm tm;
       read_info(m, r, w);
       clock_gettime(CLOCK_REALTIME, &ts);
       localtime_r(&ts.tv_sec, &tm);
       *id = (NORTAVIO_ReaderIdentification){ { tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday, tm.tm_hour, tm.tm_min,
         tm.tm_sec, (int32_t)(ts.tv_nsec / 1000000) }, r->id, f->m_majVer, f->m_minVer, f->m_devVer, f->m_hwType,
         f->m_swType, f->m_trType, f->m_rxBufferSize, f->m_txBufferSize, f->m_uhfTrType, f->m_readerRevision,
         f->m_readerAssembly, f->m_frameSupport, f->m_configId };
       const char *cust[] = { "customerReaderId", "customerLocation", "customerField1", "customerField2" };
       for (int i = 0; i < 4; i++)
         snprintf(id->m_customerReaderId + 64 * i, 64, "%s", sim_attr(r->rec, cust[i]) ? sim_attr(r->rec, cust[i]) : "");
       m->readerType = r->type;
       free(w);)
}

int32_t nortavio_identification(int32_t handle, NORTAVIO_ReaderIdentification *readerIdentificationStruct)
{
  memset(readerIdentificationStruct, 0, sizeof *readerIdentificationStruct);
  SIM_LOCK();
  sim_module *m = sim_module_get(handle);
  if (m && m->ext[SIM_P06]) *readerIdentificationStruct = ((p06 *)m->ext[SIM_P06])->id;
  SIM_UNLOCK();
  return m ? 0 : ERR_WRP_HANDLE;
}

int32_t nortavio_readReaderInfo(int32_t handle) { READ(handle, read_info(m, r, &st->info);) }

void nortavio_infoWithReport(int32_t handle, NORTAVIO_ReaderInfoWithReport *readerInfoWithReportStruct)
{
  memset(readerInfoWithReportStruct, 0, sizeof *readerInfoWithReportStruct);
  SIM_LOCK();
  sim_module *m = sim_module_get(handle);
  if (m && m->ext[SIM_P06]) *readerInfoWithReportStruct = ((p06 *)m->ext[SIM_P06])->info;
  SIM_UNLOCK();
}

int32_t nortavio_readerInfo_getPartialReport(NORTAVIO_ReaderInfoWithReport *readerInfoWithReportStruct,
                                             char *outputBuffer, size_t outputBufferLen, int32_t mode)
{
  return partial(infoParts, 26, (const uint8_t *)&readerInfoWithReportStruct->readerInfo, outputBuffer, outputBufferLen, mode);
}

int32_t nortavio_diagnostic_readReaderDiagnostic(int32_t handle)
{
  READ(handle, NORTAVIO_ReaderDiagWithReport *d = &st->diag; memset(d, 0, sizeof *d);
       d->readerDiag.m_readerType = r->type;
       read_parts(r, diagParts, 11, (uint8_t *)&d->readerDiag, d->modes, d->report, &d->reportLength);)
}

int32_t nortavio_readReaderDiagnostic(int32_t handle) { return nortavio_diagnostic_readReaderDiagnostic(handle); }

void nortavio_diagnostic_dataWithReport(int32_t handle, NORTAVIO_ReaderDiagWithReport *readerDiagWithReportStruct)
{
  memset(readerDiagWithReportStruct, 0, sizeof *readerDiagWithReportStruct);
  SIM_LOCK();
  sim_module *m = sim_module_get(handle);
  if (m && m->ext[SIM_P06]) *readerDiagWithReportStruct = ((p06 *)m->ext[SIM_P06])->diag;
  SIM_UNLOCK();
}

int32_t nortavio_readerDiag_getPartialReport(NORTAVIO_ReaderDiagWithReport *readerDiagWithReportStruct,
                                             char *outputBuffer, size_t outputBufferLen, int32_t mode)
{
  return partial(diagParts, 11, (const uint8_t *)&readerDiagWithReportStruct->readerDiag, outputBuffer, outputBufferLen, mode);
}
