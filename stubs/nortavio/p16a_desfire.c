/* p16a_desfire.c: stands in for the reader SDK's DESFire tag handler (ThIso14443_4_NXP_MifareDesfire): the source
 * (0 none, 1 the card, 2 the reader) and code (the card's DESFire status, or the reader's return code) of the last
 * refused command of the handler; 0 after a command that succeeded. The card itself is p16_model.c. */
#include "p13_tags.h"

static int last(void *h, bool code)
{
  SIM_LOCK();
  sim_th *th = h;
  th_err *e = th ? th->ext[SIM_P16A] : NULL;
  int v = e ? (code ? e->code : e->src) : 0;
  SIM_UNLOCK();
  return v;
}

int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_lastErrorSource(void *tagHandler) { return last(tagHandler, false); }
int32_t nortavio_TagHandler_ThIso14443_4_NXP_MifareDesfire_lastErrorCode(void *tagHandler) { return last(tagHandler, true); }
