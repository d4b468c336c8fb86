/* p28_users.c: stands in for the entry points of libnortavio-c-api.so in purpose group
 * P28 (users).
 * Plain for now: each exists and returns 0 with zeroed output, until this file makes the group real. */
#include "sim.h"

int32_t nortavio_userMng_readerLogin(int32_t handle, const char *username, const char *password, int32_t forceLogin)
{ return 0; }
int32_t nortavio_userMng_readerLogout(int32_t handle) { return 0; }
int32_t nortavio_userMng_addUser(int32_t handle, NORTAVIO_User *user) { return 0; }
int32_t nortavio_userMng_removeUser(int32_t handle, const char *username) { return 0; }
int32_t nortavio_userMng_getUsers(int32_t handle, void **userArray, int32_t *userCount)
{ *userArray = NULL; *userCount = 0; return 0; }
int32_t nortavio_userMng_changeUser(int32_t handle, const char *username, const char *password, uint32_t permissionFlags)
{ return 0; }
void nortavio_userMng_freeUserArray(void *userArray) { }
