/* Stand-in for secur32.dll: the calling thread's account, as the directory stand-in asks for it.
   It is the account advapi32's ImpersonateLoggedOnUser made the thread's, else the process's own
   (this machine's name and the process's user). */
#include <errno.h>
#include <pwd.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>
#include "win32.h"

#define NAME_SAM_COMPATIBLE 2
#define ERROR_MORE_DATA 234
#define ERROR_INVALID_PARAMETER 87

/* NameSamCompatible ("DOMAIN\NAME") into the caller's buffer of *size characters. */
int GetUserNameEx(int format, uint16_t *buffer, uint32_t *size)
{
    char own[512], host[256] = "";
    const char *account = thread_account;
    if (format != NAME_SAM_COMPATIBLE) { errno = ERROR_INVALID_PARAMETER; return 0; }
    if (!account)
    {
        struct passwd *user = getpwuid(geteuid());
        gethostname(host, sizeof host - 1);
        snprintf(own, sizeof own, "%s\\%s", host, user ? user->pw_name : "");
        account = own;
    }
    size_t n = strlen(account); /* the names are ASCII */
    if (!buffer || *size <= n) { *size = n + 1; errno = ERROR_MORE_DATA; return 0; }
    for (size_t i = 0; i <= n; i++) buffer[i] = (unsigned char)account[i];
    *size = n;
    return 1;
}
