/* p02_udpsetup.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P02 (UDP net config).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_UdpManager_setup(NORTAVIO_UdpNetConfig *netConfig, int32_t reboot) { return 0; }
