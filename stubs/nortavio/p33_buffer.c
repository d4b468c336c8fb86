/* p33_buffer.c: stands in for the reader SDK's data buffer (DataBuffer), the byte container every tag
 * command reads from or fills. */
#include "sim.h"

typedef struct sim_buf { uint8_t *d; size_t n, cap; } sim_buf;

static void reserve(sim_buf *b, size_t n)
{
  if (n <= b->cap) return;
  b->d = realloc(b->d, n);
  b->cap = n;
}

void sim_buf_set(void *buf, const uint8_t *d, size_t n)
{
  sim_buf *b = buf;
  if (!b) return;
  reserve(b, n);
  if (n) memmove(b->d, d, n);
  b->n = n;
}

const uint8_t *sim_buf_data(void *buf, size_t *n)
{
  sim_buf *b = buf;
  *n = b ? b->n : 0;
  return b && b->d ? b->d : (const uint8_t *)"";
}

void *nortavio_createBuffer(void) { return calloc(1, sizeof(sim_buf)); }

void nortavio_destroyBuffer(void *buffer)
{
  sim_buf *b = buffer;
  if (b) free(b->d);
  free(b);
}

size_t nortavio_Buffer_getData(void *buffer, void **dataPtr)
{
  sim_buf *b = buffer;
  *dataPtr = b ? b->d : NULL;
  return b ? b->n : 0;
}

void nortavio_Buffer_reserve(void *buffer, size_t length) { if (buffer) reserve(buffer, length); }
size_t nortavio_Buffer_capacity(void *buffer) { return buffer ? ((sim_buf *)buffer)->cap : 0; }
size_t nortavio_Buffer_size(void *buffer) { return buffer ? ((sim_buf *)buffer)->n : 0; }
void nortavio_Buffer_fill(void *buffer, const uint8_t *data, size_t dataLength) { sim_buf_set(buffer, data, dataLength); }
void nortavio_Buffer_clear(void *buffer) { if (buffer) ((sim_buf *)buffer)->n = 0; }
