/* p34_strings.c: stands in for the reader SDK's string buffer (texts the callee fills, read back through
 * getString) and string list (the serial port list). */
#include "sim.h"

typedef struct sim_strbuf { char *s; } sim_strbuf;
typedef struct sim_strlist { char **v; size_t n; } sim_strlist;

int sim_str(char *out, size_t cap, const char *s)
{
  if (!out || !cap) return ERR_WRP_BUFFER;
  snprintf(out, cap, "%s", s);
  return strlen(s) < cap ? 0 : ERR_WRP_BUFFER;
}

void sim_strbuf_set(void *sb, const char *s)
{
  sim_strbuf *b = sb;
  if (!b) return;
  free(b->s);
  b->s = strdup(s);
}

void sim_strlist_add(void *sl, const char *s)
{
  sim_strlist *l = sl;
  if (!l) return;
  l->v = realloc(l->v, (l->n + 1) * sizeof *l->v);
  l->v[l->n++] = strdup(s);
}

void *nortavio_createStringBuffer(void) { return calloc(1, sizeof(sim_strbuf)); }

void nortavio_destroyStringBuffer(void *strListHandle)
{
  sim_strbuf *b = strListHandle;
  if (b) free(b->s);
  free(b);
}

const char *nortavio_StringBuffer_getString(void *strListHandle)
{
  sim_strbuf *b = strListHandle;
  return b && b->s ? b->s : "";
}

size_t nortavio_StringBuffer_size(void *strListHandle) { return strlen(nortavio_StringBuffer_getString(strListHandle)); }
void nortavio_StringBuffer_clear(void *strListHandle) { sim_strbuf_set(strListHandle, ""); }

void *nortavio_createStringList(void) { return calloc(1, sizeof(sim_strlist)); }

void nortavio_StringList_clear(void *strListHandle)
{
  sim_strlist *l = strListHandle;
  for (size_t i = 0; l && i < l->n; i++) free(l->v[i]);
  if (l) l->n = 0;
}

void nortavio_destroyStringList(void *strListHandle)
{
  nortavio_StringList_clear(strListHandle);
  if (strListHandle) free(((sim_strlist *)strListHandle)->v);
  free(strListHandle);
}

int32_t nortavio_StringList_get(void *strListHandle, size_t index, const char **outputStrPtr)
{
  sim_strlist *l = strListHandle;
  *outputStrPtr = NULL;
  if (!l || index >= l->n) return ERR_WRP_INDEX;
  *outputStrPtr = l->v[index];
  return 0;
}

size_t nortavio_StringList_size(void *strListHandle) { return strListHandle ? ((sim_strlist *)strListHandle)->n : 0; }
