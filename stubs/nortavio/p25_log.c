/* p25_log.c: stands in for the reader SDK's application logging (Log) of a reader module. startLogging takes the
 * targets of an AppLoggingParam: the module's queue, a file (each message appended as a line) and a UDP address
 * and port (each message one datagram); Android logcat is not there and is left out. Without any target, or with
 * a bad UDP address or port, it answers CommandParameter (-120); a file it cannot append to, FileWrite (-131).
 * appendLogMessage hands a message to each target while logging runs and drops it otherwise; stopLogging ends
 * it. popItem gives the queue's oldest message (its text through popItemGetText, freed by popItemFree); the
 * queue keeps the newest messages past its maximum (default 1000). */
#include "sim.h"
#include <arpa/inet.h>
#include <sys/socket.h>
#include <unistd.h>

enum { ERR_FILE_WRITE = -131 };
typedef struct lg {
  bool on;
  NORTAVIO_AppLoggingParam p;
  struct sockaddr_in udp;
  char **q;
  size_t qn, qmax;
} lg;

static lg *lg_of(sim_module *m)
{
  lg *l = m->ext[SIM_P25];
  if (!l) l = sim_ext(&m->ext[SIM_P25], sizeof *l), l->qmax = 1000;
  return l;
}

#define LOG(handle, ...) \
  SIM_LOCK(); \
  sim_module *m = sim_module_get(handle); \
  if (m) { lg *l = lg_of(m); __VA_ARGS__ } \
  SIM_UNLOCK();

int32_t nortavio_log_startLogging(int32_t handle, NORTAVIO_AppLoggingParam *param)
{
  int rc = ERR_WRP_HANDLE;
  LOG(handle, {
    NORTAVIO_AppLoggingParam p = *param;
    struct sockaddr_in a = { .sin_family = AF_INET, .sin_port = htons((uint16_t)p.m_logToUdpPort) };
    FILE *f = p.m_logToFile[0] ? fopen(p.m_logToFile, "a") : NULL;
    rc = 0;
    if (!p.m_logToQueue && !p.m_logToFile[0] && !p.m_logToUdpAddr[0])
      rc = sim_result(m, ERR_COMMAND_PARAMETER, "no logging target");
    else if (p.m_logToUdpAddr[0] && (inet_pton(AF_INET, p.m_logToUdpAddr, &a.sin_addr) != 1 ||
                                     p.m_logToUdpPort < 1 || p.m_logToUdpPort > 65535))
      rc = sim_result(m, ERR_COMMAND_PARAMETER, "no UDP target %s:%d", p.m_logToUdpAddr, p.m_logToUdpPort);
    else if (p.m_logToFile[0] && !f)
      rc = sim_result(m, ERR_FILE_WRITE, "cannot append to %s", p.m_logToFile);
    if (f) fclose(f);
    if (!rc) l->on = true, l->p = p, l->udp = a;
  })
  return rc;
}

int32_t nortavio_log_stopLogging(int32_t handle)
{
  LOG(handle, l->on = false;)
  return m ? 0 : ERR_WRP_HANDLE;
}

void nortavio_log_appendLogMessage(int32_t handle, const char *message)
{
  const char *s = message ? message : "";
  LOG(handle, if (l->on) {
    FILE *f = l->p.m_logToFile[0] ? fopen(l->p.m_logToFile, "a") : NULL;
    if (f) fprintf(f, "%s\n", s), fclose(f);
    int sock = l->p.m_logToUdpAddr[0] ? socket(AF_INET, SOCK_DGRAM, 0) : -1;
    if (sock >= 0) sendto(sock, s, strlen(s), 0, (struct sockaddr *)&l->udp, sizeof l->udp), close(sock);
    if (l->p.m_logToQueue && l->qmax) {
      while (l->qn >= l->qmax) free(l->q[0]), memmove(l->q, l->q + 1, --l->qn * sizeof *l->q);
      l->q = realloc(l->q, (l->qn + 1) * sizeof *l->q);
      l->q[l->qn++] = strdup(s);
    }
  })
}

void nortavio_log_clearQueue(int32_t handle) { LOG(handle, while (l->qn) free(l->q[--l->qn]);) }
void nortavio_log_setQueueMaxItemCount(int32_t handle, size_t max) { LOG(handle, l->qmax = max;) }

int32_t nortavio_log_queueMaxItemCount(int32_t handle, size_t *output)
{
  *output = 0;
  LOG(handle, *output = l->qmax;)
  return m ? 0 : ERR_WRP_HANDLE;
}

int32_t nortavio_log_queueItemCount(int32_t handle, size_t *output)
{
  *output = 0;
  LOG(handle, *output = l->qn;)
  return m ? 0 : ERR_WRP_HANDLE;
}

int32_t nortavio_log_popItem(int32_t handle, void **logMessage)
{
  int rc = 0;
  *logMessage = NULL;
  LOG(handle, if ((rc = l->qn > 0)) *logMessage = l->q[0], memmove(l->q, l->q + 1, --l->qn * sizeof *l->q);)
  return m ? rc : ERR_WRP_HANDLE;
}

int32_t nortavio_log_popItemGetText(void *logMessage, void **messageOutput)
{
  *messageOutput = logMessage;
  return logMessage ? 0 : ERR_WRP_POINTER;
}

void nortavio_log_popItemFree(void *logMessage) { free(logMessage); }
