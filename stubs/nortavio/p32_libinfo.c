/* p32_libinfo.c: stands in for the reader SDK's library information (Utility.LibInfo): the stand-in's own
 * version, and the C library it depends on. */
#include "sim.h"
#include <gnu/libc-version.h>

enum { VERSION_MAJOR = 1, VERSION_MINOR = 0, VERSION_DEVEL = 0 };

bool nortavio_Utility_LibInfo_evaluateLibDependencies(void) { return gnu_get_libc_version() != NULL; }
int32_t nortavio_Utility_LibInfo_libVersionMajor(void) { return VERSION_MAJOR; }
int32_t nortavio_Utility_LibInfo_libVersionMinor(void) { return VERSION_MINOR; }
int32_t nortavio_Utility_LibInfo_libVersionDevel(void) { return VERSION_DEVEL; }

int32_t nortavio_Utility_LibInfo_libVersion(char *output, size_t libVersionLength)
{
  char buf[32];
  snprintf(buf, sizeof buf, "%d.%d.%d", VERSION_MAJOR, VERSION_MINOR, VERSION_DEVEL);
  return sim_str(output, libVersionLength, buf);
}

int32_t nortavio_Utility_LibInfo_libVersionRevision(char *output, size_t libVersionRevisionLength)
{
  return sim_str(output, libVersionRevisionLength, "stand-in");
}

int32_t nortavio_Utility_LibInfo_getDependentLibVersions(char *output, size_t getDependentLibVersionsLength)
{
  char buf[64];
  snprintf(buf, sizeof buf, "glibc %s", gnu_get_libc_version());
  return sim_str(output, getDependentLibVersionsLength, buf);
}
