/* p28_users.c: stands in for the reader SDK's UserManagement: the users of the connected reader (from the field
 * file, kept per reader until the file changes) and who is logged in on the module. A reader without users lets
 * anyone in; once it has users, managing them (add, remove, getUsers, another user's change) needs an admin
 * (authentication level 15) logged in, else UserLoginRequired (77); a user may change his own password. Login
 * with an unknown name or a wrong password, or over another user's login without forceLogin, is UserLoginError
 * (78), logout without login UserLogoutError (79). Names and passwords: 1..16 characters; levels 1, 2 and 15;
 * changeUser keeps the permissions when given 0x80000000. getUsers gives no passwords.
 * Other groups ask p28_allowed whether the login lets a command through (key writes p29, file writes p31).
 * Field-file record: user name=admin pw=secret level=15 perm=0x7FFFFFFF reader=R1
 *   (level default 1, perm default all 0x7FFFFFFF; reader= only on that reader) */
#include "sim.h"
#include <strings.h>

enum { ST_LOGIN_REQUIRED = 77, ST_LOGIN_ERROR = 78, ST_LOGOUT_ERROR = 79, INVALID_PERM = 0x80000000u };
typedef struct users { bool init; NORTAVIO_User *v; size_t n; } users;
typedef struct session { char name[17]; } session;

static users *users_of(sim_reader *r)
{
  users *u = sim_ext(&r->ext[SIM_P28], sizeof *u);
  sim_field *f = sim_field_get();
  for (size_t i = 0; !u->init && i < f->nrecs; i++) {
    const sim_rec *rec = &f->recs[i];
    const char *only = sim_attr(rec, "reader");
    if (strcasecmp(rec->kind, "user") || !sim_attr(rec, "name") || (only && strcasecmp(only, r->name))) continue;
    NORTAVIO_User x = { .m_authentLevel = (int32_t)sim_attr_int(rec, "level", 1),
                        .m_permissionFlags = (uint32_t)sim_attr_int(rec, "perm", 0x7FFFFFFF) };
    snprintf(x.m_username, sizeof x.m_username, "%s", sim_attr(rec, "name"));
    snprintf(x.m_password, sizeof x.m_password, "%s", sim_attr(rec, "pw") ? sim_attr(rec, "pw") : "");
    u->v = realloc(u->v, (u->n + 1) * sizeof x);
    u->v[u->n++] = x;
  }
  u->init = true;
  return u;
}

static NORTAVIO_User *find(users *u, const char *name)
{
  for (size_t i = 0; name && i < u->n; i++)
    if (!strcmp(u->v[i].m_username, name)) return &u->v[i];
  return NULL;
}

/* the user logged in on the module, NULL when none */
static NORTAVIO_User *current(sim_module *m, sim_reader *r)
{
  session *s = sim_ext(&m->ext[SIM_P28], sizeof *s);
  return s->name[0] ? find(users_of(r), s->name) : NULL;
}

int p28_allowed(sim_module *m, sim_reader *r, uint32_t perm)
{
  NORTAVIO_User *c = current(m, r);
  if (!users_of(r)->n || (c && (c->m_permissionFlags & perm) == perm)) return 0;
  return sim_result(m, ST_LOGIN_REQUIRED, c ? "user %s may not do this" : "login required", c ? c->m_username : "");
}

static int admin(sim_module *m, sim_reader *r)
{
  NORTAVIO_User *c = current(m, r);
  if (!users_of(r)->n || (c && c->m_authentLevel == 15)) return 0;
  return sim_result(m, ST_LOGIN_REQUIRED, "an admin must be logged in");
}

#define USERS(handle) \
  SIM_LOCK(); \
  sim_module *m = sim_module_get(handle); \
  if (!m) { SIM_UNLOCK(); return ERR_WRP_HANDLE; } \
  sim_reader *r = sim_module_reader(m); \
  session *s = sim_ext(&m->ext[SIM_P28], sizeof *s); \
  int rc = r ? 0 : sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected"); \
  users *u = r ? users_of(r) : NULL;

int32_t nortavio_userMng_readerLogin(int32_t handle, const char *username, const char *password, int32_t forceLogin)
{
  USERS(handle);
  NORTAVIO_User *x = u ? find(u, username) : NULL;
  if (!rc && (!x || strcmp(x->m_password, password ? password : "")))
    rc = sim_result(m, ST_LOGIN_ERROR, "wrong user name or password");
  else if (!rc && s->name[0] && strcmp(s->name, x->m_username) && !forceLogin)
    rc = sim_result(m, ST_LOGIN_ERROR, "user %s is logged in", s->name);
  if (!rc) strcpy(s->name, x->m_username);
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_userMng_readerLogout(int32_t handle)
{
  USERS(handle);
  (void)u;
  if (!rc && !s->name[0]) rc = sim_result(m, ST_LOGOUT_ERROR, "nobody is logged in");
  s->name[0] = 0;
  SIM_UNLOCK();
  return rc;
}

static bool fits(const char *s) { return s && *s && strlen(s) <= 16; }

int32_t nortavio_userMng_addUser(int32_t handle, NORTAVIO_User *user)
{
  USERS(handle);
  NORTAVIO_User x = *user;
  x.m_username[16] = x.m_password[16] = 0;
  if (!rc) rc = admin(m, r);
  if (!rc && (!fits(x.m_username) || !fits(x.m_password) || find(u, x.m_username) ||
              (x.m_authentLevel != 1 && x.m_authentLevel != 2 && x.m_authentLevel != 15)))
    rc = sim_result(m, ERR_COMMAND_PARAMETER, "cannot add user \"%s\"", x.m_username);
  if (!rc) u->v = realloc(u->v, (u->n + 1) * sizeof x), u->v[u->n++] = x;
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_userMng_removeUser(int32_t handle, const char *username)
{
  USERS(handle);
  NORTAVIO_User *x = u ? find(u, username) : NULL;
  if (!rc) rc = admin(m, r);
  if (!rc && !x) rc = sim_result(m, ERR_COMMAND_PARAMETER, "no user \"%s\"", username ? username : "");
  if (!rc) {
    if (!strcmp(s->name, x->m_username)) s->name[0] = 0;
    *x = u->v[--u->n];
  }
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_userMng_getUsers(int32_t handle, void **userArray, int32_t *userCount)
{
  *userArray = NULL;
  *userCount = 0;
  USERS(handle);
  if (!rc) rc = admin(m, r);
  if (!rc && u->n) {
    NORTAVIO_User *v = malloc(u->n * sizeof *v);
    for (size_t i = 0; i < u->n; i++) v[i] = u->v[i], memset(v[i].m_password, 0, sizeof v[i].m_password);
    *userArray = v;
    *userCount = (int32_t)u->n;
  }
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_userMng_changeUser(int32_t handle, const char *username, const char *password, uint32_t permissionFlags)
{
  USERS(handle);
  NORTAVIO_User *x = u ? find(u, username) : NULL, *c = r ? current(m, r) : NULL;
  if (!rc && !(x && c == x && permissionFlags == INVALID_PERM)) rc = admin(m, r);
  if (!rc && (!x || (password && *password && !fits(password))))
    rc = sim_result(m, ERR_COMMAND_PARAMETER, "cannot change user \"%s\"", username ? username : "");
  if (!rc && password && *password) strcpy(x->m_password, password);
  if (!rc && permissionFlags != INVALID_PERM) x->m_permissionFlags = permissionFlags;
  SIM_UNLOCK();
  return rc;
}

void nortavio_userMng_freeUserArray(void *userArray) { free(userArray); }
