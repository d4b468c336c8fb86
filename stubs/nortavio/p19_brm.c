/* p19_brm.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P19 (BRM buffered read).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_brm_popItem(int32_t handle, NORTAVIO_BrmItem *brmItemOutput) { return 0; }
int32_t nortavio_brm_readReaderBuffer(int32_t handle, size_t dataSets) { return 0; }
int32_t nortavio_brm_clearReaderBuffer(int32_t handle) { return 0; }
int32_t nortavio_brm_initializeReaderBuffer(int32_t handle) { return 0; }
int32_t nortavio_brm_readReaderBufferInfo(int32_t handle, NORTAVIO_BufferInfo *bufferInfo) { return 0; }
int32_t nortavio_brm_triggerNotification(int32_t handle) { return 0; }
void nortavio_brm_setSendAcknowlegdeToBrmEvent_0x22(int32_t handle, int32_t yes) { }
void nortavio_brm_clearQueue(int32_t handle) { }
void nortavio_brm_setQueueMaxItemCount(int32_t handle, size_t max) { }
int32_t nortavio_brm_queueMaxItemCount(int32_t handle, size_t *output) { *output = 0; return 0; }
int32_t nortavio_brm_queueItemCount(int32_t handle, size_t *output) { *output = 0; return 0; }
void nortavio_BrmItem_clear(NORTAVIO_BrmItem *brmItem) { memset(brmItem, 0, sizeof *brmItem); }
void nortavio_BrmItem_SectorDataBlocks_clear(NORTAVIO_BrmItem_SectorDataBlocks *sectorDataBlocks)
{ memset(sectorDataBlocks, 0, sizeof *sectorDataBlocks); }
void nortavio_BrmItem_SectorAntennas_clear(NORTAVIO_BrmItem_SectorAntennas *sectorAntennas)
{ memset(sectorAntennas, 0, sizeof *sectorAntennas); }
void nortavio_BrmItem_SectorInput_clear(NORTAVIO_BrmItem_SectorInput *sectorInput)
{ memset(sectorInput, 0, sizeof *sectorInput); }
void nortavio_BrmItem_SectorMac_clear(NORTAVIO_BrmItem_SectorMac *sectorMac)
{ memset(sectorMac, 0, sizeof *sectorMac); }
void nortavio_BrmItem_SectorScannerId_clear(NORTAVIO_BrmItem_SectorScannerId *sectorScannerId)
{ memset(sectorScannerId, 0, sizeof *sectorScannerId); }
void nortavio_BrmItem_SectorDirection_clear(NORTAVIO_BrmItem_SectorDirection *sectorDirection)
{ memset(sectorDirection, 0, sizeof *sectorDirection); }
