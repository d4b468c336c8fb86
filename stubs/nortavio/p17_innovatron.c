/* p17_innovatron.c: stands in for the reader SDK's Innovatron tag handler (ThIso14443_Innovatron): the card answers
 * card info, Verlog and config while it is in the field and not discarded; its ATR is made as a reader makes it
 * for such a card (3B 8n 80 01, the historical bytes: the UID, Verlog and config, then TCK); APDUs are answered as
 * by ISO 14443-4 cards (p14_iso14443_4.c); discard ends the card's session: it answers nothing more and leaves the
 * inventory until selected again.
 * Field-file attributes (tag lines): verlog=<byte> config=<byte> (default 0). */
#include "p13_tags.h"

int32_t nortavio_TagHandler_ThIso14443_Innovatron_getCardInfo(void *tagHandler) { OP(tagHandler, ) }
int32_t nortavio_TagHandler_ThIso14443_Innovatron_getVerlog(void *tagHandler) { OP(tagHandler, ) }
int32_t nortavio_TagHandler_ThIso14443_Innovatron_getConfig(void *tagHandler) { OP(tagHandler, ) }

/* the card's ATR (at most 15 bytes); also in its inventory item (field.c) */
size_t p17_atr(const sim_tag *t, uint8_t *a)
{
  size_t n = t->uidLen < 8 ? t->uidLen : 8;
  memcpy(a, "\x3B\x80\x80\x01", 4);
  memcpy(a + 4, t->uid, n);
  a[4 + n++] = (uint8_t)sim_attr_int(t->rec, "verlog", 0);
  a[4 + n++] = (uint8_t)sim_attr_int(t->rec, "config", 0);
  a[1] |= (uint8_t)n;
  a[4 + n] = 0;
  for (size_t i = 1; i < 4 + n; i++) a[4 + n] ^= a[i];
  return 5 + n;
}

int32_t nortavio_TagHandler_ThIso14443_Innovatron_getAtr(void *tagHandler, void *atr)
{
  OP(tagHandler, uint8_t a[24]; sim_buf_set(atr, a, p17_atr(t, a));)
}

int32_t nortavio_TagHandler_ThIso14443_Innovatron_apdu(void *tagHandler, void *requestData, void *responseData)
{
  size_t n;
  const uint8_t *q = sim_buf_data(requestData, &n);
  OP(tagHandler, uint8_t r[258]; sim_buf_set(responseData, r, sim_apdu(t, q, n, r));)
}

int32_t nortavio_TagHandler_ThIso14443_Innovatron_discard(void *tagHandler) { OP(tagHandler, t->state = TAG_QUIET;) }
