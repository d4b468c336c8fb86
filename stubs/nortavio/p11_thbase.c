/* p11_thbase.c: stands in for the reader SDK's generic tag handler (ThBase): IDD, RSSI values, handler and
 * transponder types and names, addressing mode, last ISO error and its block, and reading and writing blocks of
 * the tag's memory. */
#include "sim.h"

#define TH(h, ...) \
  SIM_LOCK(); \
  sim_th *th = h; \
  if (!th) { SIM_UNLOCK(); return ERR_WRP_POINTER; } \
  __VA_ARGS__ \
  SIM_UNLOCK();

int32_t nortavio_TagHander_ThBase_idd(void *tagHander, void *data)
{
  TH(tagHander, sim_buf_set(data, th->uid, th->uidLen);)
  return 0;
}

int32_t nortavio_TagHander_ThBase_rssiValues(void *tagHander, NORTAVIO_RssiItem *rssiItems, size_t *rssiItemsLength)
{
  sim_module *m;
  sim_tag *t;
  TH(tagHander, int rc = sim_th_begin(th, &m, &t); size_t n = 0;
     for (; !rc && n < t->rssiCount && n < *rssiItemsLength; n++) rssiItems[n] = t->rssi[n];
     *rssiItemsLength = n;)
  return rc;
}

int32_t nortavio_TagHandler_ThBase_tagHandlerType(void *tagHandler, uint32_t *output)
{
  TH(tagHandler, *output = th->type;)
  return 0;
}

int32_t nortavio_TagHandler_ThBase_transponderType(void *tagHandler)
{
  TH(tagHandler, int v = th->trType;)
  return v;
}

int32_t nortavio_TagHandler_ThBase_transponderName(void *tagHandler, char *output, size_t transponderNameLength)
{
  TH(tagHandler, const sim_ttype *tt = sim_ttype_by(th->type);)
  return sim_str(output, transponderNameLength, tt ? tt->name : "");
}

int32_t nortavio_TagHandler_ThBase_iddToHexString(void *tagHandler, char *output, size_t iddToHexStringLength)
{
  char hex[2 * 96 + 1];
  TH(tagHandler, sim_tohex(th->uid, th->uidLen, hex);)
  return sim_str(output, iddToHexStringLength, hex);
}

int32_t nortavio_TagHandler_ThBase_isNonAddressed(void *tagHandler, int32_t *output)
{
  TH(tagHandler, *output = th->mode == TH_NONADDRESSED;)
  return 0;
}

int32_t nortavio_TagHandler_ThBase_isAddressed(void *tagHandler, int32_t *output)
{
  TH(tagHandler, *output = th->mode == TH_ADDRESSED;)
  return 0;
}

int32_t nortavio_TagHandler_ThBase_isSelected(void *tagHandler, int32_t *output)
{
  TH(tagHandler, *output = th->mode == TH_SELECTED;)
  return 0;
}

int32_t nortavio_TagHandler_ThBase_lastIsoError(void *tagHandler)
{
  TH(tagHandler, int v = th->lastIso;)
  return v;
}

int32_t nortavio_TagHandler_ThBase_errorDBAddress(void *tagHandler, size_t *output)
{
  TH(tagHandler, *output = th->errAddr;)
  return 0;
}

int32_t nortavio_TagHandler_ThBase_readMultipleBlocks(void *tagHandler, size_t firstDataBlock, size_t noOfDataBlocks,
                                                      size_t *blockSize, void *data)
{
  sim_module *m;
  sim_tag *t;
  int iso = 0;
  size_t addr = 0;
  *blockSize = 0;
  TH(tagHandler, int rc = sim_th_begin(th, &m, &t);
     if (!rc && noOfDataBlocks <= t->blocks) {
       uint8_t *d = calloc(noOfDataBlocks + 1, t->bsize);
       *blockSize = t->bsize;
       rc = sim_tag_read(t, firstDataBlock, noOfDataBlocks, d, NULL, &iso, &addr);
       sim_buf_set(data, d, rc ? 0 : noOfDataBlocks * t->bsize);
       free(d);
     } else if (!rc)
       rc = (iso = ISO_NO_BLOCK, addr = t->blocks, ST_ISO_ERROR);
     rc = sim_th_end(th, m, rc, iso, addr);)
  return rc;
}

int32_t nortavio_TagHandler_ThBase_writeMultipleBlocks(void *tagHandler, size_t firstDataBlock, size_t noOfDataBlocks,
                                                       size_t blockSize, void *data)
{
  sim_module *m;
  sim_tag *t;
  int iso = 0;
  size_t addr = 0, n;
  const uint8_t *d = sim_buf_data(data, &n);
  TH(tagHandler, int rc = sim_th_begin(th, &m, &t);
     if (!rc && (blockSize != t->bsize || n != noOfDataBlocks * blockSize))
       rc = sim_result(m, ERR_COMMAND_PARAMETER, "%zu bytes are not %zu blocks of %zu", n, noOfDataBlocks, t->bsize);
     else if (!rc)
       rc = sim_tag_write(t, firstDataBlock, noOfDataBlocks, d, false, &iso, &addr);
     if (rc != ERR_COMMAND_PARAMETER) rc = sim_th_end(th, m, rc, iso, addr);)
  return rc;
}
