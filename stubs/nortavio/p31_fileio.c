/* p31_fileio.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P31 (file IO).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_fileIO_readFileToByteArray(int32_t handle, uint32_t fileId, void *fileData) { return 0; }
int32_t nortavio_fileIO_readFileToLocalFile(int32_t handle, uint32_t fileId, const char *dirName, char *fileName, size_t fileNameLength)
{ sim_str(fileName, fileNameLength, ""); return 0; }
int32_t nortavio_fileIO_writeFileFromByteArray(int32_t handle, uint32_t fileId, void *fileData) { return 0; }
int32_t nortavio_fileIO_writeFileFromLocalFile(int32_t handle, uint32_t fileId, const char *fileName) { return 0; }
int32_t nortavio_fileIO_deleteFile(int32_t handle, uint32_t fileId) { return 0; }
