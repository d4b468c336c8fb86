/* p26_tracelog.c: stands in for the reader SDK's trace log parameters (TraceLogManager), one set for the whole
 * library. TraceLogParameter_clear gives a set with everything off; setParameter takes a set, setParameterString
 * a text of name=value words (the field names without "m_": logToFile=1 logPath=/tmp/t.log logNortavio=1 ...;
 * 1/0, on/off, true/false; unknown names are skipped) over the current set. Each new set is traced to the targets
 * it turns on: a line of its name=value words, the same text setParameterString takes, appended to the file,
 * written to the console or sent as a UDP datagram; Android logcat is not there. */
#include "sim.h"
#include <arpa/inet.h>
#include <sys/socket.h>
#include <unistd.h>
#include <strings.h>

static NORTAVIO_TraceLogParameter cur;

#define F(name, kind) { #name, offsetof(NORTAVIO_TraceLogParameter, m_##name), kind }
static const struct { const char *name; size_t off; char kind; } fields[] = {
  F(absTime, 'b'), F(logToConsole, 'b'), F(logToFile, 'b'), F(logPath, 's'), F(logToUdp, 'b'),
  F(logUdpAddress, 'a'), F(logUdpPort, 'i'), F(logToAndroidLogCat, 'b'), F(logFeisp, 'b'),
  F(logFeispCommunication, 'b'), F(logFeispManager, 'b'), F(logFeispError, 'b'), F(logNortavio, 'b'),
  F(logNortavioTrace, 'b'), F(logNortavioError, 'b')
};

static void apply(const NORTAVIO_TraceLogParameter *p)
{
  char line[1024];
  size_t n = 0;
  cur = *p;
  cur.m_logPath[sizeof cur.m_logPath - 1] = cur.m_logUdpAddress[sizeof cur.m_logUdpAddress - 1] = 0;
  for (size_t i = 0; i < sizeof fields / sizeof *fields; i++) {
    const char *v = (const char *)&cur + fields[i].off;
    if (fields[i].kind == 'b') n += snprintf(line + n, sizeof line - n, "%s=%d ", fields[i].name, *(const bool *)v);
    else if (fields[i].kind == 'i') n += snprintf(line + n, sizeof line - n, "%s=%d ", fields[i].name, *(const int32_t *)v);
    else n += snprintf(line + n, sizeof line - n, "%s=%s ", fields[i].name, v);
  }
  line[n - 1] = '\n';
  FILE *f = cur.m_logToFile && cur.m_logPath[0] ? fopen(cur.m_logPath, "a") : NULL;
  if (f) fputs(line, f), fclose(f);
  if (cur.m_logToConsole) fputs(line, stdout), fflush(stdout);
  struct sockaddr_in a = { .sin_family = AF_INET, .sin_port = htons((uint16_t)cur.m_logUdpPort) };
  int s = cur.m_logToUdp && inet_pton(AF_INET, cur.m_logUdpAddress, &a.sin_addr) == 1 ? socket(AF_INET, SOCK_DGRAM, 0) : -1;
  if (s >= 0) sendto(s, line, n, 0, (struct sockaddr *)&a, sizeof a), close(s);
}

void nortavio_TraceLogManager_setParameterString(const char *parameter)
{
  char *text = strdup(parameter ? parameter : ""), *save;
  SIM_LOCK();
  NORTAVIO_TraceLogParameter p = cur;
  for (char *w = strtok_r(text, " \t\r\n;", &save); w; w = strtok_r(NULL, " \t\r\n;", &save)) {
    char *eq = strchr(w, '=');
    if (!eq) continue;
    *eq++ = 0;
    for (size_t i = 0; i < sizeof fields / sizeof *fields; i++) {
      char *v = (char *)&p + fields[i].off;
      if (strcasecmp(w, fields[i].name)) continue;
      if (fields[i].kind == 'b') *(bool *)v = !strcasecmp(eq, "1") || !strcasecmp(eq, "on") || !strcasecmp(eq, "true");
      else if (fields[i].kind == 'i') *(int32_t *)v = (int32_t)strtol(eq, NULL, 0);
      else snprintf(v, fields[i].kind == 's' ? sizeof p.m_logPath : sizeof p.m_logUdpAddress, "%s", eq);
    }
  }
  apply(&p);
  SIM_UNLOCK();
  free(text);
}

void nortavio_TraceLogManager_setParameter(NORTAVIO_TraceLogParameter *parameter)
{
  SIM_LOCK();
  apply(parameter);
  SIM_UNLOCK();
}

int32_t nortavio_TraceLogParameter_clear(NORTAVIO_TraceLogParameter *traceLogParam)
{
  memset(traceLogParam, 0, sizeof *traceLogParam);
  return 0;
}
