/* funit.h: shared by the f*.c files of the stand-in of libnortavio-funit-c-api.so: an extension module on a
 * reader module, with the function-unit tree it declared (f02, f03) and its peripheral devices (f04). The field
 * records they read are described at the top of f01_funit_module.c. */
#ifndef FUNIT_H
#define FUNIT_H
#include "sim.h"

/* element types (FunitElement.Type*) and the function-unit error codes (FunitErrorCode) */
enum { FU_HFMUX = 1, FU_HFMUXDUAL, FU_SPLITTER, FU_HFANTDYN, FU_HFANTSTATIC, FU_UHFMUX = 10, FU_UHFANT };
enum { FU_CMD = -301, FU_PAYLOAD = -302, FU_PARENT_TYPE = -310, FU_PARENT_CHANNEL = -311, FU_OCCUPIED = -312,
       FU_ADDRESS = -313, FU_UNEXPECTED = -314 };
enum { FU_CHANNELS = 8, FU_CFG = 128 };  /* most reader RF channels and mux outputs; HF mux config bytes */

typedef struct fu_el {
  int type;
  const char *name;          /* model: HfMuxSingle_1to8, ... */
  size_t outs, chan;         /* out channels; the parent's channel (the reader RF channel at the top) */
  struct fu_el *parent, *kid[FU_CHANNELS + 1];
  size_t cur[2];             /* selected out channels (0 none) */
  bool dcOff[FU_CHANNELS + 1], init;
  size_t use, tuner, stored; /* tuner address commands go to, the tuner's address, the one in its EEPROM */
  uint32_t c1, c2, t1, t2;   /* capacities, and those that tune the antenna */
  int mode;
  NORTAVIO_FunctionUnit_FunitHfAntValues last;
  uint8_t cfg[FU_CFG];
} fu_el;

typedef struct fu_mod {
  int handle, reader, lastError, lastReaderStatus, lastFunitStatus;
  char lastText[512];
  fu_el **els;
  size_t nels;
  bool dcOff[FU_CHANNELS + 1];
  void *pd;                  /* peripheral devices (f04) */
} fu_mod;

fu_mod *fu_get(int handle);                                   /* with the lock held; NULL when none */
int fu_result(fu_mod *x, int rc, const char *fmt, ...);       /* records rc and its text; returns rc */
sim_reader *fu_reader(fu_mod *x);                             /* the connected reader, else NULL (recorded) */
/* the field record of that kind for the connected reader whose at= is at, NULL when none */
const sim_rec *fu_find(fu_mod *x, const char *kind, const char *at);
fu_el *fu_el_of(fu_mod *x, void *p);                          /* NULL when p is none of x's elements */
void fu_path(const fu_el *e, size_t *ch, size_t *n, char *at);/* channels from the reader out, and "1.3" */
void fu_pd_free(fu_mod *x);
#endif
