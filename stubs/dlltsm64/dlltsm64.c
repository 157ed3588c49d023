/* Stand-in for DLLTSM64.dll, the storage server's client library, and for the server behind it.
 * Exports the calls the project makes (see PoINT.TSM.Base.TsmCommon) and answers them from a plain
 * server state kept in files under the folder named by the environment variable TSM_STUB_STATE:
 *
 *   servers   the known server names, one a line (compared ignoring case); any other name is
 *             TSME_SRV_NOT_FOUND, as is every name when TSM_STUB_STATE is unset.
 *   vaults    one storage vault a line, fields separated by a tab:
 *             ID <tab> NAME <tab> TYPE <tab> PATHS
 *             TYPE is the tsmVaultType number (1 standard file system, 2 VFS, 3 TAFS, 4 NetApp FAS,
 *             5 EMC FileMover); PATHS the data-source paths, separated by ';' (the first one is the
 *             vault's folder). A backslash in a path is read as '/', so \srv\data is /srv/data.
 *   policies/ one policy file per server policy, named by its policy ID (for TsmVaultTriggerPolicy).
 *   jobs/     written here: one file per job, named by its number. First line
 *             STATUS <tab> JOBTYPE <tab> VAULTID (tsmJobStatus and tsmJobType numbers), then the
 *             lines of the job's file list (paths relative to the vault's first data-source path).
 *   archive   written here: one line per succeeded archive job: VAULTID <tab> FILES <tab> BYTES.
 *
 * A job's type comes from the policy file's Type attribute ("Archiving" or "Migration"). Each
 * TsmVaultGetJobStatus moves a job one step: pending, in progress, then succeeded, or failed when a
 * listed file does not exist under the vault's folder. TsmSrvGetLicenseInfo always refuses
 * (TSM_E_ILL_LICENSE). Strings cross as UTF-16; files may be UTF-8 or UTF-16 with a byte-order mark.
 */
#define _XOPEN_SOURCE 700
#include <ftw.h>
#include <iconv.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <unistd.h>

typedef uint16_t wc;
enum { NO_ERROR = 0, BAD_HANDLE = 2, BAD_PARM = 4, ILL_LICENSE = 12, SRV_NOT_FOUND = 100,
       VAULT_NOT_FOUND = 200, VAULT_BAD_TIER = 203, VAULT_BAD_POL_ID = 204, VAULT_BAD_POL = 205,
       VAULT_BAD_JOB_ID = 206, VAULT_FD_NOT_FOUND = 208 };
enum { JS_PENDING = 1, JS_IN_PROGRESS = 2, JS_SUCCEEDED = 3, JS_FAILED = 4 };

typedef struct { uint32_t len; wc name[256]; int32_t type; wc version[64]; } SrvInfo;
typedef struct { uint32_t len; wc id[64], name[256]; int32_t type; wc folder[1024]; } Vault;
typedef struct { uint32_t len; int32_t online; uint64_t total, used; int32_t has_cap, has_arch;
                 uint64_t files, bytes, cap_files, cap_bytes, arch_files, arch_bytes, volumes; } VaultInfo;
typedef struct { uint32_t len; uint64_t total, used; } TierInfo;
typedef struct { uint32_t len; wc id[64]; int32_t type; } Job;
typedef struct { uint32_t len; int32_t status; } JobInfo;
typedef struct { uint32_t len; int32_t code; wc message[4096]; } JobError;
typedef struct { char id[64], name[256], paths[4096]; int type; } vault;

#define FAIL(e) do { *err = (e); return 0; } while (0)

/* Converts n bytes of in from one encoding to another into out (size bytes, terminated). */
static void conv(const char *to, const char *from, const char *in, size_t n, char *out, size_t size)
{
    iconv_t cd = iconv_open(to, from);
    char *o = out, *i = (char *)in;
    size_t left = size - 2;
    iconv(cd, &i, &n, &o, &left);
    iconv_close(cd);
    o[0] = o[1] = 0;
}

static char *u8(const wc *s, char *out, size_t size)
{
    size_t n = 0;
    while (s && s[n]) n++;
    conv("UTF-8", "UTF-16LE", (const char *)s, n * 2, out, size);
    return out;
}

static void u16(const char *s, wc *out, size_t chars)
{
    conv("UTF-16LE", "UTF-8", s, strlen(s), (char *)out, chars * 2);
}

static char *slashes(char *p)
{
    for (char *c = p; *c; c++) if (*c == '\\') *c = '/';
    return p;
}

static const char *path(const char *name)
{
    static char p[4096];
    snprintf(p, sizeof p, "%s/%s", getenv("TSM_STUB_STATE") ? getenv("TSM_STUB_STATE") : "/nonexistent", name);
    return p;
}

/* Whole file as UTF-8 text (converted from UTF-16 when it starts with a byte-order mark), or NULL. */
static char *slurp(const char *file)
{
    FILE *f = fopen(file, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    char *raw = calloc(n + 2, 1), *text = calloc(2 * n + 4, 1);
    rewind(f);
    n = fread(raw, 1, n, f);
    fclose(f);
    if (n >= 2 && (unsigned char)raw[0] == 0xFF && (unsigned char)raw[1] == 0xFE)
        conv("UTF-8", "UTF-16LE", raw + 2, n - 2, text, 2 * n + 4);
    else
        memcpy(text, raw, n);
    free(raw);
    return text;
}

static int vault_at(int i, vault *v)
{
    char line[5000];
    int found = 0;
    FILE *f = fopen(path("vaults"), "r");
    while (f && !found && fgets(line, sizeof line, f))
        if (sscanf(line, "%63[^\t]\t%255[^\t]\t%d\t%4095[^\r\n]", v->id, v->name, &v->type, v->paths) == 4 && i-- == 0)
            found = 1;
    if (f) fclose(f);
    return found;
}

static int find_vault(const char *id, vault *v)
{
    for (int i = 0; vault_at(i, v); i++)
        if (!strcmp(v->id, id)) return 1;
    return 0;
}

static char *folder(const vault *v, char *out)
{
    sscanf(v->paths, "%4095[^;]", out);
    return slashes(out);
}

static uint64_t walk_files, walk_bytes;
static int count(const char *p, const struct stat *st, int type, struct FTW *ftw)
{
    if (type == FTW_F) { walk_files++; walk_bytes += st->st_size; }
    return 0;
}

/* Files and bytes under p (a file or a folder); 0 when p does not exist. */
static int walk(const char *p)
{
    struct stat st;
    walk_files = walk_bytes = 0;
    return stat(p, &st) == 0 && nftw(p, count, 16, FTW_PHYS) == 0;
}

int TsmSetUidPath(void *hwnd, int *err, const wc *p)
{
    *err = NO_ERROR;
    return 1;
}

void *TsmSrvConnect(void *hwnd, int *err, const wc *server)
{
    char name[256], line[256];
    FILE *f = fopen(path("servers"), "r");
    u8(server, name, sizeof name);
    *err = SRV_NOT_FOUND;
    while (f && *err && fgets(line, sizeof line, f))
        if (!strcasecmp(strtok(line, "\r\n") ? line : "", name)) *err = NO_ERROR;
    if (f) fclose(f);
    return *err ? NULL : strdup(line);
}

int TsmSrvDisconnect(void *hwnd, int *err, void *srv)
{
    if (!srv) FAIL(BAD_HANDLE);
    free(srv);
    *err = NO_ERROR;
    return 1;
}

int TsmSrvGetInfo(void *hwnd, int *err, void *srv, SrvInfo *info)
{
    if (!srv) FAIL(BAD_HANDLE);
    u16(srv, info->name, 256);
    info->type = 2; /* tsmST_CYTERIA */
    u16("stand-in 1.0", info->version, 64);
    *err = NO_ERROR;
    return 1;
}

int TsmSrvGetLicenseInfo(void *hwnd, int *err, void *srv, void *info)
{
    FAIL(ILL_LICENSE);
}

unsigned TsmSrvGetStorageVaults(void *hwnd, int *err, void *srv, Vault *out, unsigned n)
{
    vault v;
    char p[4096];
    unsigned i = 0;
    if (!srv) FAIL(BAD_HANDLE);
    for (; vault_at(i, &v); i++)
        if (i < n) {
            u16(v.id, out[i].id, 64);
            u16(v.name, out[i].name, 256);
            out[i].type = v.type;
            sscanf(v.paths, "%4095[^;]", p);
            u16(p, out[i].folder, 1024);
        }
    *err = NO_ERROR;
    return i;
}

/* Each data-source record starts with StructLength and a 256-character agent system name; the
 * path field sits at the offset and holds the characters given here, by vault type. */
static const int path_offset[] = { 0, 516, 516, 516, 3076, 1028 };
static const int path_chars[] = { 0, 4096, 1024, 1024, 1024, 1024 };

int TsmVaultDataSourceGetInfo(void *hwnd, int *err, void *srv, const wc *id, int type, char *info)
{
    vault v;
    char vid[256];
    if (!srv) FAIL(BAD_HANDLE);
    if (!find_vault(u8(id, vid, sizeof vid), &v)) FAIL(VAULT_NOT_FOUND);
    if (type != v.type || type < 1 || type > 5) FAIL(BAD_PARM);
    u16(srv, (wc *)(info + 4), 256);
    u16(type == 1 ? v.paths : strtok(v.paths, ";"), (wc *)(info + path_offset[type]), path_chars[type]);
    *err = NO_ERROR;
    return 1;
}

int TsmVaultGetInfo(void *hwnd, int *err, void *srv, const wc *id, VaultInfo *info)
{
    vault v;
    char vid[256], p[4096], line[512], aid[256];
    unsigned long long files, bytes;
    struct statvfs fs;
    if (!srv) FAIL(BAD_HANDLE);
    if (!find_vault(u8(id, vid, sizeof vid), &v)) FAIL(VAULT_NOT_FOUND);
    info->total = info->used = 0;
    info->online = walk(folder(&v, p));
    if (info->online && statvfs(p, &fs) == 0) {
        info->total = (uint64_t)fs.f_blocks * fs.f_frsize;
        info->used = (uint64_t)(fs.f_blocks - fs.f_bfree) * fs.f_frsize;
    }
    info->has_cap = info->has_arch = 1;
    info->files = info->cap_files = walk_files;
    info->bytes = info->cap_bytes = walk_bytes;
    info->arch_files = info->arch_bytes = info->volumes = 0;
    FILE *f = fopen(path("archive"), "r");
    while (f && fgets(line, sizeof line, f))
        if (sscanf(line, "%255[^\t]\t%llu\t%llu", aid, &files, &bytes) == 3 && !strcmp(aid, v.id)) {
            info->arch_files += files;
            info->arch_bytes += bytes;
            info->volumes++;
        }
    if (f) fclose(f);
    *err = NO_ERROR;
    return 1;
}

/* The capacity tier is the vault's data source; the archive tier is the stand-in's archive record,
 * on the state folder's file system. The vaults have no performance tier. */
int TsmVaultTierGetInfo(void *hwnd, int *err, void *srv, const wc *id, int tier, TierInfo *info)
{
    VaultInfo vi;
    struct statvfs fs;
    if (!TsmVaultGetInfo(hwnd, err, srv, id, &vi)) return 0;
    if (tier == 2) {
        info->total = vi.total;
        info->used = vi.used;
    } else if (tier == 3) {
        info->total = statvfs(path("."), &fs) == 0 ? (uint64_t)fs.f_blocks * fs.f_frsize : 0;
        info->used = vi.arch_bytes;
    } else FAIL(VAULT_BAD_TIER);
    return 1;
}

static int trigger(int *err, void *srv, const wc *id, const char *policy_file, const wc *files, Job *job)
{
    vault v;
    char vid[256], p[4096], *policy, *list = NULL;
    int n = 1, type;
    if (!srv) FAIL(BAD_HANDLE);
    if (!find_vault(u8(id, vid, sizeof vid), &v)) FAIL(VAULT_NOT_FOUND);
    if (!(policy = slurp(policy_file))) FAIL(VAULT_BAD_POL);
    type = strstr(policy, "Type=\"Archiving\"") ? 2 : strstr(policy, "Type=\"Migration\"") ? 1 : 0;
    free(policy);
    if (!type) FAIL(VAULT_BAD_POL);
    if (files && !(list = slurp(u8(files, p, sizeof p)))) FAIL(BAD_PARM);
    mkdir(path("jobs"), 0777);
    do snprintf(p, sizeof p, "jobs/%d", n++); while (access(path(p), 0) == 0);
    FILE *f = fopen(path(p), "w");
    if (!f) FAIL(BAD_PARM);
    fprintf(f, "%d\t%d\t%s\n%s", JS_PENDING, type, v.id, list ? list : "");
    fclose(f);
    free(list);
    u16(p + 5, job->id, 64);
    job->type = type;
    *err = NO_ERROR;
    return 1;
}

int TsmVaultTriggerAppDefinedPolicy(void *hwnd, int *err, void *srv, const wc *id, const wc *policy, const wc *files, Job *job)
{
    char p[4096];
    return trigger(err, srv, id, u8(policy, p, sizeof p), files, job);
}

int TsmVaultTriggerPolicy(void *hwnd, int *err, void *srv, const wc *id, const wc *policy_id, const wc *files, Job *job)
{
    char p[4096] = "policies/", file[4200];
    u8(policy_id, p + 9, sizeof p - 9);
    strcpy(file, path(p));
    if (strchr(p + 9, '/') || access(file, 0) != 0) FAIL(VAULT_BAD_POL_ID);
    return trigger(err, srv, id, file, files, job);
}

int TsmVaultGetJobStatus(void *hwnd, int *err, void *srv, const wc *job_id, JobInfo *info, JobError *error)
{
    char name[300] = "jobs/", jid[256], vid[256], base[4096], file[8300], *text, *line;
    int status, type, failed = 0;
    uint64_t files = 0, bytes = 0;
    vault v;
    if (!srv) FAIL(BAD_HANDLE);
    u8(job_id, jid, sizeof jid);
    strcat(name, jid);
    if (strchr(jid, '/') || !*jid || !(text = slurp(path(name)))) FAIL(VAULT_BAD_JOB_ID);
    sscanf(text, "%d\t%d\t%255[^\n]", &status, &type, vid);
    info->status = status;
    error->code = NO_ERROR;
    error->message[0] = 0;
    if (status == JS_IN_PROGRESS || status == JS_FAILED) {
        /* the job's work: every listed file must exist under the vault's folder */
        int found = find_vault(vid, &v);
        if (found) folder(&v, base);
        strtok(text, "\n");
        while (!failed && (line = strtok(NULL, "\r\n")))
            if (*line) {
                snprintf(file, sizeof file, "%s/%s", base, line);
                failed = !found || !walk(slashes(file));
                files += walk_files;
                bytes += walk_bytes;
            }
        if (failed && status == JS_FAILED) {
            error->code = VAULT_FD_NOT_FOUND;
            snprintf(file, sizeof file, "%s: not found", line);
            u16(file, error->message, 4096);
        }
    }
    if (status == JS_IN_PROGRESS && !failed && type == 2) {
        FILE *a = fopen(path("archive"), "a");
        if (a) { fprintf(a, "%s\t%llu\t%llu\n", vid, (unsigned long long)files, (unsigned long long)bytes); fclose(a); }
    }
    /* reported as it stood; the next call sees the next step */
    if (status == JS_IN_PROGRESS) status = failed ? JS_FAILED : JS_SUCCEEDED;
    else if (status == JS_PENDING) status = JS_IN_PROGRESS;
    FILE *f = fopen(path(name), "r+");
    if (f) { fputc('0' + status, f); fclose(f); }
    free(text);
    *err = NO_ERROR;
    return 1;
}
