/* Stand-in for advapi32.dll: the Windows logon and the impersonation that the tree P/Invokes.
   Accounts are those of the directory stand-in's file (stubs/Directory), named by the environment
   variable DIRECTORY_STUB_FILE: a line "user<TAB>DOMAIN<TAB>NAME<TAB>PASSWORD<TAB>SID" is an
   account. A logon is a handle to "DOMAIN\NAME"; impersonating it makes it the calling thread's
   account (secur32's GetUserNameEx), until RevertToSelf. */
#include <errno.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include "win32.h"

#define ERROR_INVALID_HANDLE 6
#define ERROR_LOGON_FAILURE 1326
#define FIRST_HANDLE 0x100
#define MAX_LOGONS 256

static char *logons[MAX_LOGONS]; /* "DOMAIN\NAME" of each open logon handle */
static pthread_mutex_t logons_lock = PTHREAD_MUTEX_INITIALIZER;
__thread const char *thread_account; /* the impersonated account, NULL for the process's own */

/* A UTF-16 string as UTF-8 (declared in win32.h): at most 3 bytes a UTF-16 unit. */
char *utf8_of(const uint16_t *s)
{
    if (!s) return NULL;
    size_t n = 0;
    while (s[n]) n++;
    char *out = malloc(n * 3 + 1), *p = out;
    for (size_t i = 0; i < n; i++)
    {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) *p++ = c;
        else if (c < 0x800) { *p++ = 0xC0 | c >> 6; *p++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *p++ = 0xE0 | c >> 12; *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
        else { *p++ = 0xF0 | c >> 18; *p++ = 0x80 | (c >> 12 & 0x3F); *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
    }
    *p = 0;
    return out;
}

/* The account line of the directory file whose domain and name match (case ignored) and whose
   password is the one given: its "DOMAIN\NAME" as the file spells it, or NULL. */
static char *find_account(const char *domain, const char *name, const char *password)
{
    const char *path = getenv("DIRECTORY_STUB_FILE");
    FILE *file = path ? fopen(path, "r") : NULL;
    char line[1024], *found = NULL;
    while (file && !found && fgets(line, sizeof line, file))
    {
        char *field[5], *rest = line;
        int n = 0;
        line[strcspn(line, "\r\n")] = 0;
        while (n < 5 && rest) { field[n++] = rest; rest = strchr(rest, '\t'); if (rest) *rest++ = 0; }
        if (n == 5 && !strcmp(field[0], "user") && !strcasecmp(field[1], domain) && !strcasecmp(field[2], name) && !strcmp(field[3], password))
        {
            found = malloc(strlen(field[1]) + strlen(field[2]) + 2);
            sprintf(found, "%s\\%s", field[1], field[2]);
        }
    }
    if (file) fclose(file);
    return found;
}

int LogonUser(const uint16_t *user, const uint16_t *domain, const uint16_t *password, int logonType, int provider, intptr_t *token)
{
    char *u = utf8_of(user), *d = utf8_of(domain), *p = utf8_of(password);
    char *account = find_account(d ? d : "", u ? u : "", p ? p : "");
    free(u); free(d); free(p);
    *token = 0;
    if (account)
    {
        pthread_mutex_lock(&logons_lock);
        for (int i = 0; i < MAX_LOGONS && !*token; i++)
            if (!logons[i]) { logons[i] = account; *token = FIRST_HANDLE + i; }
        pthread_mutex_unlock(&logons_lock);
    }
    if (!*token)
    {
        free(account);
        errno = ERROR_LOGON_FAILURE;
        return 0;
    }
    return 1;
}

static char **logon_of(intptr_t token)
{
    return token >= FIRST_HANDLE && token < FIRST_HANDLE + MAX_LOGONS && logons[token - FIRST_HANDLE] ? &logons[token - FIRST_HANDLE] : NULL;
}

int ImpersonateLoggedOnUser(intptr_t token)
{
    char **logon = logon_of(token);
    if (!logon) { errno = ERROR_INVALID_HANDLE; return 0; }
    thread_account = *logon;
    return 1;
}

int RevertToSelf(void)
{
    thread_account = NULL;
    return 1;
}

int close_logon(intptr_t token)
{
    pthread_mutex_lock(&logons_lock);
    char **logon = logon_of(token);
    if (logon) { free(*logon); *logon = NULL; }
    pthread_mutex_unlock(&logons_lock);
    return logon != NULL;
}
