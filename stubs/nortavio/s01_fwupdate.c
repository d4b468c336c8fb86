/* s01_fwupdate.c: stands in for libnortavio-service-c-api.so, the firmware update of a reader module
 * (FwUpdateModule): startConnect, startDetectSerial, startVerify and startUpdate run one at a time on a worker
 * thread (waitOnThread gives its result, isRunning tells whether it runs); while the messenger runs, each
 * message the worker sends is queued for popMessage and handed to the listener; verifyResult gives the last
 * verify's result; with logging on (the default) each run writes its messages to fwupdate-<pid>-<handle>.log in
 * the log path (default: TMPDIR or /tmp), which lastLogFile names.
 *
 * The firmware file (plain text, one key=value a line; '#' starts a comment line):
 *   NORTAVIO-FIRMWARE 1          the first line
 *   reader=CPR30_XX              the reader type it is for (name or number)
 *   version=2.1.0                the firmware it holds (major.minor.devel)
 *   requires=1.0.0               optional: the least firmware the reader must have
 *   comment=any text             optional
 *   image=RF,1A2B,00112233...    one or more: a controller's name, the sum of its bytes modulo 0x10000 in hex,
 *                                its image in hex (sent in packets of 16 bytes)
 * A missing or empty file fails with EmptyUpdateFile, a first line or key not of this format with
 * PayloadParser, no image with MissingControllerImage, an image whose sum differs with CorruptImageData, a
 * reader of another type with WrongReaderType, a reader with older firmware than requires= with
 * FirmwareRequirement, a reader module that is gone or not connected with NoReaderModule.
 * Field file: reader ... fw=1.0.0   the reader's firmware (p06_info.c); an update sets it, and the reader module
 * reads the rebooted reader's identification and info again. */
#include "sim.h"
#include <stdarg.h>
#include <strings.h>
#include <unistd.h>
#include <limits.h>

enum { NO_READER = -400, RUNNING = -401, CREATE_THREAD = -402, NULL_POINTER = -404, PARSER = -407, EMPTY = -410,
       WRONG_READER = -411, REQUIREMENT = -412, NO_VERIFY = -417, NO_IMAGE = -430, CORRUPT = -435 };
enum { T_STATUS = 1, T_CONTROLLER, T_PROGRESS, T_MESSAGE, T_ERROR };
enum { JOB_CONNECT, JOB_DETECT, JOB_VERIFY, JOB_UPDATE };

typedef struct fw {
  int handle, reader, lastError, result, job, inflight, vCode;
  bool running, msgOn, logOff;
  pthread_t th;
  char lastText[512], logDir[PATH_MAX], logFile[PATH_MAX + 64], file[PATH_MAX], vComment[384], vSummary[512];
  NORTAVIO_Connector conn;
  NORTAVIO_DetectorSerial det;
  NORTAVIO_IFwUpdateListener l;
  NORTAVIO_FwUpdateMessage *q;
  size_t qn;
  FILE *log;
} fw;
static fw **fws;
static size_t nfws;

static const struct { int code; const char *name; } codes[] = {
  { 0, "Ok" }, { NO_READER, "NoReaderModule" }, { RUNNING, "ThreadAlreadyRunning" }, { CREATE_THREAD, "CreateThread" },
  { -403, "NeverShouldHappenError" }, { NULL_POINTER, "NullPointer" }, { -405, "PayloadLength" },
  { -406, "PayloadBuilder" }, { PARSER, "PayloadParser" }, { -408, "CommandParameter" }, { EMPTY, "EmptyUpdateFile" },
  { WRONG_READER, "WrongReaderType" }, { REQUIREMENT, "FirmwareRequirement" }, { -413, "UnexpectedReaderInfo" },
  { -414, "MultipleBanksUnsupported" }, { -415, "UnsupportedControllerType" }, { -416, "UnsupportedReaderType" },
  { NO_VERIFY, "NoVerifyResultAvailable" }, { -418, "GenericControllerTypes" }, { -419, "UpdateToolVersionMismatch" },
  { NO_IMAGE, "MissingControllerImage" }, { -431, "UnexpectedReaderType" }, { -432, "DecodeControllerImage" },
  { -433, "ReconnectTimeout" }, { -434, "Upload" }, { CORRUPT, "CorruptImageData" }, { -436, "UnexpectedReaderRevision" },
  { -440, "UpdateEepromError" }, { -441, "UpdateFwActivationRequired" }, { -442, "GetInputTimeout" },
  { -450, "NoPeriphDeviceInfo" }, { -451, "BootLoaderAlreadyRunning" }, { 0, NULL }
};

static const char *code_name(int rc)
{
  for (int i = 0; codes[i].name; i++)
    if (codes[i].code == rc) return codes[i].name;
  return sim_code_name(rc);
}

static fw *fw_get(int handle) { return handle > 0 && (size_t)handle <= nfws ? fws[handle - 1] : NULL; }

/* sends a message: to the queue and the listener while the messenger runs, and to the log; without the lock */
static void emit(fw *x, int type, int status, int progress, int max, int error, const char *fmt, ...)
{
  NORTAVIO_FwUpdateMessage m = { type, status, progress, max, error, "" };
  va_list ap;
  va_start(ap, fmt);
  vsnprintf(m.m_message, sizeof m.m_message, fmt, ap);
  va_end(ap);
  SIM_LOCK();
  void (*cb)(struct NORTAVIO_FwUpdateMessage *, void *) = x->msgOn ? x->l.onNewFwUpdMessage : NULL;
  void *any = x->l.any;
  if (x->msgOn) {
    x->q = realloc(x->q, (x->qn + 1) * sizeof *x->q);
    x->q[x->qn++] = m;
  }
  if (x->log) fprintf(x->log, "%d %d %d/%d %d %s\n", type, status, progress, max, error, m.m_message);
  if (cb) x->inflight++;
  SIM_UNLOCK();
  if (!cb) return;
  cb(&m, any);
  SIM_LOCK();
  x->inflight--;
  SIM_UNLOCK();
}

static int fail(fw *x, int rc, const char *fmt, ...)
{
  char t[384];
  va_list ap;
  va_start(ap, fmt);
  vsnprintf(t, sizeof t, fmt, ap);
  va_end(ap);
  SIM_LOCK();
  snprintf(x->lastText, sizeof x->lastText, "%s (%d): %s", code_name(rc) ? code_name(rc) : "Unknown", rc, t);
  SIM_UNLOCK();
  emit(x, T_ERROR, 0, 0, 0, rc, "%s", t);
  return rc;
}

/* major.minor.devel compared: <0, 0 or >0 */
static int vcmp(const char *a, const char *b)
{
  int v[2][3] = { { 0 } };
  sscanf(a, "%d.%d.%d", &v[0][0], &v[0][1], &v[0][2]);
  sscanf(b, "%d.%d.%d", &v[1][0], &v[1][1], &v[1][2]);
  for (int i = 0; i < 3; i++)
    if (v[0][i] != v[1][i]) return v[0][i] - v[1][i];
  return 0;
}

char *p06_fw(sim_reader *r); /* the reader's firmware, which identification and reader info report */

typedef struct image { char name[64]; uint8_t *d; size_t n; } image;
typedef struct fwfile { char reader[64], version[32], requires[32], comment[384]; image img[16]; size_t n; } fwfile;

static int parse(fw *x, fwfile *f)
{
  FILE *in = fopen(x->file, "r");
  char line[65536];
  int rc = in && fgets(line, sizeof line, in) ? 0 : fail(x, EMPTY, "no firmware in '%s'", x->file);
  if (!rc && strncmp(line, "NORTAVIO-FIRMWARE 1", 19)) rc = fail(x, PARSER, "'%s' is no firmware file", x->file);
  while (!rc && fgets(line, sizeof line, in)) {
    line[strcspn(line, "\r\n")] = 0;
    char *v = strchr(line, '=');
    if (!line[0] || line[0] == '#') continue;
    if (v) *v++ = 0;
    if (v && !strcmp(line, "reader")) snprintf(f->reader, sizeof f->reader, "%s", v);
    else if (v && !strcmp(line, "version")) snprintf(f->version, sizeof f->version, "%s", v);
    else if (v && !strcmp(line, "requires")) snprintf(f->requires, sizeof f->requires, "%s", v);
    else if (v && !strcmp(line, "comment")) snprintf(f->comment, sizeof f->comment, "%s", v);
    else if (v && !strcmp(line, "image") && f->n < 16 && strchr(v, ',') && strchr(strchr(v, ',') + 1, ',')) {
      image *i = &f->img[f->n++];
      char *sum = strchr(v, ','), *hex = strchr(sum + 1, ',');
      *sum++ = 0;
      *hex++ = 0;
      snprintf(i->name, sizeof i->name, "%s", v);
      i->d = malloc(strlen(hex) / 2 + 1);
      i->n = sim_hex(hex, i->d, strlen(hex) / 2);
      unsigned s = 0;
      for (size_t k = 0; k < i->n; k++) s += i->d[k];
      if ((s & 0xFFFF) != strtoul(sum, NULL, 16)) rc = fail(x, CORRUPT, "the image of %s does not sum to %s", i->name, sum);
    } else
      rc = fail(x, PARSER, "'%s' is no line of a firmware file", line);
  }
  if (in) fclose(in);
  if (!rc && (!f->reader[0] || !f->version[0])) rc = fail(x, PARSER, "the file names no reader type or version");
  if (!rc && !f->n) rc = fail(x, NO_IMAGE, "the file holds no controller image");
  return rc;
}

/* checks the file against the connected reader; keeps the verify result */
static int verify(fw *x, fwfile *f, sim_reader **pr)
{
  int rc = parse(x, f);
  char type[64] = "", now[32] = "";
  SIM_LOCK();
  sim_module *m = sim_module_get(x->reader);
  sim_reader *r = *pr = sim_module_reader(m);
  if (r) snprintf(type, sizeof type, "%s", sim_readertype_name(r->type) ? sim_readertype_name(r->type) : "?"),
         snprintf(now, sizeof now, "%s", p06_fw(r));
  SIM_UNLOCK();
  if (!rc && !r) rc = fail(x, NO_READER, "the reader module is %s", m ? "not connected" : "gone");
  if (!rc && sim_readertype_from(f->reader) != r->type) rc = fail(x, WRONG_READER, "the file is for %s, the reader is %s", f->reader, type);
  if (!rc && f->requires[0] && vcmp(now, f->requires) < 0)
    rc = fail(x, REQUIREMENT, "the file requires firmware %s, the reader has %s", f->requires, now);
  SIM_LOCK();
  x->vCode = rc;
  snprintf(x->vComment, sizeof x->vComment, "%s", f->comment);
  snprintf(x->vSummary, sizeof x->vSummary, "%s firmware %s to %s: %s%s%s", type, now, f->version,
           code_name(rc), f->comment[0] ? ": " : "", f->comment);
  SIM_UNLOCK();
  return rc;
}

static void *worker(void *arg)
{
  fw *x = arg;
  fwfile f = { .n = 0 };
  sim_reader *r;
  int rc = 0;
  switch (x->job) {
  case JOB_CONNECT:
  case JOB_DETECT: {
    int32_t nortavio_connect(int32_t handle, NORTAVIO_Connector *connector);
    int32_t nortavio_detectSerial(int32_t handle, NORTAVIO_DetectorSerial *detector, NORTAVIO_IComDetListener *listener);
    bool c = x->job == JOB_CONNECT;
    emit(x, T_STATUS, c ? 7 : 9, 0, 0, 0, c ? "Connect started" : "Detect serial started on %s", x->det.m_comPort);
    rc = c ? nortavio_connect(x->reader, &x->conn) : nortavio_detectSerial(x->reader, &x->det, NULL);
    if (rc == ERR_WRP_HANDLE) rc = fail(x, NO_READER, "the reader module is gone");
    else if (rc) fail(x, rc, "no reader answers");
    emit(x, T_STATUS, c ? 8 : 10, 0, 0, rc, c ? "Connect finished" : "Detect serial finished");
    break;
  }
  case JOB_VERIFY:
    emit(x, T_STATUS, 3, 0, 0, 0, "Verify started: %s", x->file);
    rc = verify(x, &f, &r);
    emit(x, T_STATUS, 5, 0, 0, 0, "Summary");
    emit(x, T_MESSAGE, 0, 0, 0, rc, "%s", x->vSummary);
    emit(x, T_STATUS, 6, 0, 0, 0, "Summary end");
    emit(x, T_STATUS, 4, 0, 0, rc, "Verify finished");
    break;
  default:
    emit(x, T_STATUS, 1, 0, 0, 0, "Update started: %s", x->file);
    rc = verify(x, &f, &r);
    for (size_t i = 0; !rc && i < f.n; i++) {
      int packets = (int)((f.img[i].n + 15) / 16);
      emit(x, T_CONTROLLER, 0, (int)i + 1, (int)f.n, 0, "%s", f.img[i].name);
      emit(x, T_STATUS, 23, 0, 0, 0, "Upload image of %s", f.img[i].name);
      for (int p = 0; p <= packets; p++) emit(x, T_PROGRESS, 0, p, packets, 0, "%s", f.img[i].name);
      emit(x, T_STATUS, 25, 0, 0, 0, "Reset %s", f.img[i].name);
    }
    if (!rc) {
      SIM_LOCK();
      if (sim_module_reader(sim_module_get(x->reader)) == r) {
        int32_t nortavio_readReaderIdentification(int32_t handle), nortavio_readReaderInfo(int32_t handle);
        snprintf(p06_fw(r), 32, "%s", f.version);
        nortavio_readReaderIdentification(x->reader); /* the rebooted reader, read again as on connecting */
        nortavio_readReaderInfo(x->reader);
      }
      SIM_UNLOCK();
      emit(x, T_STATUS, 27, 0, 0, 0, "Reboot reader with firmware %s", f.version);
    }
    emit(x, T_STATUS, 2, 0, 0, rc, "Update finished");
  }
  for (size_t i = 0; i < f.n; i++) free(f.img[i].d);
  SIM_LOCK();
  x->result = x->lastError = rc;
  if (!rc) snprintf(x->lastText, sizeof x->lastText, "Ok (0)");
  if (x->log) fclose(x->log);
  x->log = NULL;
  x->running = false;
  SIM_UNLOCK();
  return NULL;
}

static int start(int32_t handle, int job, const void *arg)
{
  SIM_LOCK();
  fw *x = fw_get(handle);
  int rc = !x ? ERR_WRP_HANDLE : !arg ? NULL_POINTER : x->running ? RUNNING : !sim_module_get(x->reader) ? NO_READER : 0;
  if (!rc) {
    x->job = job;
    if (job == JOB_CONNECT) x->conn = *(const NORTAVIO_Connector *)arg;
    if (job == JOB_DETECT) x->det = *(const NORTAVIO_DetectorSerial *)arg;
    if (job >= JOB_VERIFY) snprintf(x->file, sizeof x->file, "%s", (const char *)arg);
    if (!x->logOff) {
      const char *dir = x->logDir[0] ? x->logDir : getenv("TMPDIR") ? getenv("TMPDIR") : "/tmp";
      char abs[PATH_MAX];
      snprintf(x->logFile, sizeof x->logFile, "%s/fwupdate-%d-%d.log", realpath(dir, abs) ? abs : dir, (int)getpid(), handle);
      if (!(x->log = fopen(x->logFile, "w"))) x->logFile[0] = 0;
    }
    pthread_attr_t a;
    pthread_attr_init(&a);
    pthread_attr_setdetachstate(&a, PTHREAD_CREATE_DETACHED);
    x->running = true;
    if (pthread_create(&x->th, &a, worker, x)) {
      x->running = false;
      rc = CREATE_THREAD;
    }
    pthread_attr_destroy(&a);
  }
  if (x) x->lastError = rc;
  if (x && rc) snprintf(x->lastText, sizeof x->lastText, "%s (%d)", code_name(rc), rc);
  SIM_UNLOCK();
  return rc;
}

/* waits, without the lock, until the module runs no job (job) and delivers no message (msg) */
static void settle(fw *x, bool job, bool msg)
{
  SIM_LOCK();
  while ((job && x->running) || (msg && x->inflight && !pthread_equal(pthread_self(), x->th))) {
    SIM_UNLOCK();
    usleep(1000);
    SIM_LOCK();
  }
  SIM_UNLOCK();
}

int32_t fedmservice_FwUpdateErrorCode_toString(int32_t errorCode, char *buffer, size_t bufferSize)
{
  char t[64];
  snprintf(t, sizeof t, "Unknown error code %d", errorCode);
  return sim_str(buffer, bufferSize, code_name(errorCode) ? code_name(errorCode) : t);
}

int32_t fedmservice_createFwUpdateModule(int32_t readerModuleHandle)
{
  SIM_LOCK();
  int h = ERR_WRP_HANDLE;
  if (sim_module_get(readerModuleHandle)) {
    fw *x = calloc(1, sizeof *x);
    fws = realloc(fws, (nfws + 1) * sizeof *fws);
    fws[nfws++] = x;
    x->handle = h = (int)nfws;
    x->reader = readerModuleHandle;
    x->vCode = NO_VERIFY;
  }
  SIM_UNLOCK();
  return h;
}

int32_t fedmservice_destroyFwUpdateModule(int32_t handle)
{
  SIM_LOCK();
  fw *x = fw_get(handle);
  if (x) fws[handle - 1] = NULL, x->msgOn = false;
  SIM_UNLOCK();
  if (!x) return ERR_WRP_HANDLE;
  settle(x, true, true);
  free(x->q);
  free(x);
  return 0;
}

int32_t fedmservice_libVersion(char *buffer, size_t bufferSize)
{
  int32_t nortavio_Utility_LibInfo_libVersion(char *output, size_t libVersionLength);
  int rc = nortavio_Utility_LibInfo_libVersion(buffer, bufferSize);
  return rc ? rc : (int32_t)strlen(buffer);
}

#define FW(handle, ...) \
  SIM_LOCK(); \
  fw *x = fw_get(handle); \
  int rc = x ? 0 : ERR_WRP_HANDLE; \
  if (x) { __VA_ARGS__ } \
  SIM_UNLOCK(); \
  return rc;

int32_t fedmservice_lastError(int32_t handle) { FW(handle, rc = x->lastError;) }
int32_t fedmservice_lastErrorText(int32_t handle, char *buffer, size_t bufferSize)
{ FW(handle, rc = sim_str(buffer, bufferSize, x->lastText[0] ? x->lastText : "Ok (0)");) }
int32_t fedmservice_setLogOptions(int32_t handle, int32_t on) { FW(handle, x->logOff = !on;) }
int32_t fedmservice_setLogOptionsWithPath(int32_t handle, int32_t on, const char *path)
{ FW(handle, x->logOff = !on; snprintf(x->logDir, sizeof x->logDir, "%s", path ? path : "");) }
int32_t fedmservice_lastLogFile(int32_t handle, char *buffer, size_t bufferSize)
{ FW(handle, rc = sim_str(buffer, bufferSize, x->logFile);) }

int32_t fedmservice_startMessenger(int32_t handle, NORTAVIO_IFwUpdateListener *listener)
{
  FW(handle,
    x->l = listener ? *listener : (NORTAVIO_IFwUpdateListener){ NULL, NULL };
    x->msgOn = true;
    x->qn = 0;)
}

int32_t fedmservice_stopMessenger(int32_t handle)
{
  SIM_LOCK();
  fw *x = fw_get(handle);
  if (x) x->msgOn = false, x->l.onNewFwUpdMessage = NULL;
  SIM_UNLOCK();
  if (!x) return ERR_WRP_HANDLE;
  settle(x, false, true);
  return 0;
}

int32_t fedmservice_clearMessages(int32_t handle) { FW(handle, x->qn = 0;) }

int32_t fedmservice_popMessage(int32_t handle, NORTAVIO_FwUpdateMessage *message)
{
  memset(message, 0, sizeof *message);
  FW(handle,
    if (x->qn) {
      *message = x->q[0];
      memmove(x->q, x->q + 1, --x->qn * sizeof *x->q);
    })
}

static int32_t text(char *buf, size_t cap, const char *s)
{
  int rc = sim_str(buf, cap, s);
  return rc ? rc : (int32_t)strlen(s);
}

int32_t fedmservice_verifyResult(int32_t handle, char *errorTextBuffer, size_t errorTextBufferSize, int32_t *errorTextLength, char *commentTextBuffer, size_t commentTextBufferSize, int32_t *commentTextLength, char *summaryTextBuffer, size_t summaryTextBufferSize, int32_t *summaryTextLength)
{
  *errorTextLength = *commentTextLength = *summaryTextLength = 0;
  FW(handle,
    bool none = x->vCode == NO_VERIFY;
    *errorTextLength = text(errorTextBuffer, errorTextBufferSize, code_name(x->vCode));
    *commentTextLength = text(commentTextBuffer, commentTextBufferSize, none ? "" : x->vComment);
    *summaryTextLength = text(summaryTextBuffer, summaryTextBufferSize, none ? "" : x->vSummary);
    rc = x->vCode;)
}

int32_t fedmservice_startConnect(int32_t handle, NORTAVIO_Connector *connector) { return start(handle, JOB_CONNECT, connector); }
int32_t fedmservice_startDetectSerial(int32_t handle, NORTAVIO_DetectorSerial *detectorSerial)
{ return start(handle, JOB_DETECT, detectorSerial); }
int32_t fedmservice_startVerify(int32_t handle, const char *xmlFwUpdateFile) { return start(handle, JOB_VERIFY, xmlFwUpdateFile); }
int32_t fedmservice_startUpdate(int32_t handle, const char *xmlFwUpdateFile) { return start(handle, JOB_UPDATE, xmlFwUpdateFile); }

int32_t fedmservice_waitOnThread(int32_t handle)
{
  SIM_LOCK();
  fw *x = fw_get(handle);
  SIM_UNLOCK();
  if (!x) return ERR_WRP_HANDLE;
  settle(x, true, false);
  SIM_LOCK();
  int rc = x->result;
  SIM_UNLOCK();
  return rc;
}

int32_t fedmservice_isRunning(int32_t handle, int32_t *output) { *output = 0; FW(handle, *output = x->running;) }
