/* p31_fileio.c: stands in for the reader SDK's FileIO: the files on the connected reader, by FileId (kept per
 * reader until the field file changes). An id FileId does not know is FileId (-133). Private keys and PSK files
 * (258, 512, 516, 528, 529) can be written but not read; metadata, error lists, the diagnostic log, the profile
 * list and the certificate info (1, 2, 4, 6, 255, 515) read but not written or deleted; the other files both.
 * Reading a file the reader has not, or may not give, is FileRead (-130); writing one it may not take, or from a
 * local file that cannot be read, FileWrite (-131) or FileRead; deleting one it has not or may not delete,
 * FileDelete (-132). On a reader with users (p28) writing and deleting need a login with the Device permission
 * (0x0008), else UserLoginRequired (77). readFile into a directory writes the file there under FileId's default
 * local name for the reader's type and device id and gives that path.
 * Field-file record: file id=6 hex=0A0B0C reader=R1   (or text=... for the content; reader= only on that reader) */
#include "sim.h"
#include <strings.h>

enum { ERR_FILE_READ = -130, ERR_FILE_WRITE = -131, ERR_FILE_DELETE = -132 };
int p28_allowed(sim_module *m, sim_reader *r, uint32_t perm);
int32_t nortavio_FileId_toString(uint32_t fileId, char *output, size_t toStringLength);
int32_t nortavio_FileId_defaultLocalFilename(uint32_t fileId, const char *readerType, uint32_t deviceId, char *output,
                                             size_t toStringLength);

typedef struct rfile { uint32_t id; uint8_t *d; size_t n; } rfile;
typedef struct files { bool init; rfile *v; size_t n; } files;

static rfile *find(files *fs, uint32_t id)
{
  for (size_t i = 0; i < fs->n; i++)
    if (fs->v[i].id == id) return &fs->v[i];
  return NULL;
}

static void store(files *fs, uint32_t id, const uint8_t *d, size_t n)
{
  rfile *f = find(fs, id);
  if (!f) fs->v = realloc(fs->v, (fs->n + 1) * sizeof *f), f = &fs->v[fs->n++], *f = (rfile){ id, NULL, 0 };
  f->d = realloc(f->d, n + 1);
  memcpy(f->d, d, n);
  f->n = n;
}

static files *files_of(sim_reader *r)
{
  files *fs = sim_ext(&r->ext[SIM_P31], sizeof *fs);
  sim_field *f = sim_field_get();
  for (size_t i = 0; !fs->init && i < f->nrecs; i++) {
    const sim_rec *rec = &f->recs[i];
    const char *only = sim_attr(rec, "reader"), *text = sim_attr(rec, "text"), *hex = sim_attr(rec, "hex");
    if (strcasecmp(rec->kind, "file") || (only && strcasecmp(only, r->name))) continue;
    uint8_t *d = malloc(hex ? strlen(hex) / 2 + 1 : 1);
    size_t n = hex ? sim_hex(hex, d, strlen(hex) / 2) : 0;
    store(fs, (uint32_t)sim_attr_int(rec, "id", 0), text ? (const uint8_t *)text : d, text ? strlen(text) : n);
    free(d);
  }
  fs->init = true;
  return fs;
}

static bool write_only(uint32_t id) { return id == 258 || id == 512 || id == 516 || id == 528 || id == 529; }
static bool read_only(uint32_t id) { return id == 1 || id == 2 || id == 4 || id == 6 || id == 255 || id == 515; }

#define FILES(handle, id) \
  SIM_LOCK(); \
  sim_module *m = sim_module_get(handle); \
  if (!m) { SIM_UNLOCK(); return ERR_WRP_HANDLE; } \
  sim_reader *r = sim_module_reader(m); \
  char idName[64]; \
  int rc = r ? 0 : sim_result(m, ERR_UNKNOWN_READER_TYPE, "not connected"); \
  if (!rc && nortavio_FileId_toString(id, idName, sizeof idName) < 0) rc = sim_result(m, ERR_FILE_ID, "no file id %u", id); \
  files *fs = rc ? NULL : files_of(r); \
  rfile *f = fs ? find(fs, id) : NULL;

/* the file the reader gives, or the code it fails with */
static int readable(sim_module *m, uint32_t id, rfile *f)
{
  if (write_only(id)) return sim_result(m, ERR_FILE_READ, "file %u can only be written", id);
  return f ? 0 : sim_result(m, ERR_FILE_READ, "the reader has no file %u", id);
}

static int writable(sim_module *m, sim_reader *r, uint32_t id)
{
  if (read_only(id)) return sim_result(m, ERR_FILE_WRITE, "file %u can only be read", id);
  return p28_allowed(m, r, 0x0008);
}

int32_t nortavio_fileIO_readFileToByteArray(int32_t handle, uint32_t fileId, void *fileData)
{
  FILES(handle, fileId);
  if (!rc) rc = readable(m, fileId, f);
  if (!rc) sim_buf_set(fileData, f->d, f->n);
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_fileIO_readFileToLocalFile(int32_t handle, uint32_t fileId, const char *dirName, char *fileName, size_t fileNameLength)
{
  char name[512] = "", path[1024];
  FILES(handle, fileId);
  const char *type = r ? sim_readertype_name(r->type) : NULL;
  sim_str(fileName, fileNameLength, "");
  if (!rc) rc = readable(m, fileId, f);
  if (!rc) nortavio_FileId_defaultLocalFilename(fileId, type ? type : "", r->id, name, sizeof name);
  snprintf(path, sizeof path, "%s/%s", dirName && *dirName ? dirName : ".", name);
  FILE *out = rc ? NULL : fopen(path, "wb");
  if (!rc && (!out || fwrite(f->d, 1, f->n, out) != f->n)) rc = sim_result(m, ERR_FILE_WRITE, "cannot write %s", path);
  if (out) fclose(out);
  if (!rc) rc = sim_str(fileName, fileNameLength, path);
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_fileIO_writeFileFromByteArray(int32_t handle, uint32_t fileId, void *fileData)
{
  size_t n;
  FILES(handle, fileId);
  (void)f;
  if (!rc) rc = writable(m, r, fileId);
  const uint8_t *d = sim_buf_data(fileData, &n);
  if (!rc) store(fs, fileId, d, n);
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_fileIO_writeFileFromLocalFile(int32_t handle, uint32_t fileId, const char *fileName)
{
  uint8_t *d = NULL;
  size_t n = 0, k;
  FILES(handle, fileId);
  (void)f;
  FILE *in = !rc && !(rc = writable(m, r, fileId)) && fileName ? fopen(fileName, "rb") : NULL;
  if (!rc && !in) rc = sim_result(m, ERR_FILE_READ, "cannot read %s", fileName ? fileName : "");
  while (in && (d = realloc(d, n + 4096), k = fread(d + n, 1, 4096, in)) > 0) n += k;
  if (in) fclose(in);
  if (!rc) store(fs, fileId, d, n);
  free(d);
  SIM_UNLOCK();
  return rc;
}

int32_t nortavio_fileIO_deleteFile(int32_t handle, uint32_t fileId)
{
  FILES(handle, fileId);
  if (!rc && (!f || read_only(fileId))) rc = sim_result(m, ERR_FILE_DELETE, "cannot delete file %u", fileId);
  if (!rc) rc = p28_allowed(m, r, 0x0008);
  if (!rc) free(f->d), *f = fs->v[--fs->n];
  SIM_UNLOCK();
  return rc;
}
