/* Stand-in for kernel32.dll: the functions the tree P/Invokes. FormatMessage knows the system
   messages of the Win32 error codes the service host and its control stand-in return; CloseHandle
   closes advapi32's logon handles. */
#include <stdio.h>
#include <errno.h>
#include <string.h>
#include "win32.h"

static const struct { int code; const char *text; } messages[] = {
    { 2, "The system cannot find the file specified." },
    { 5, "Access is denied." },
    { 87, "The parameter is incorrect." },
    { 1053, "The service did not respond to the start or control request in a timely fashion." },
    { 1056, "An instance of the service is already running." },
    { 1057, "The account name is invalid or does not exist, or the password is invalid for the account name specified." },
    { 1060, "The specified service does not exist as an installed service." },
    { 1062, "The service has not been started." },
    { 1069, "The service did not start due to a logon failure." },
    { 1073, "The specified service already exists." },
    { 1326, "The user name or password is incorrect." },
};

/* FORMAT_MESSAGE_FROM_SYSTEM into a caller's buffer; 0 (nothing written) for an unknown code. A
   process's exit code keeps only its low byte here, so a code that the table lacks is also looked up
   as the low byte of one it holds (1053 arrives as 29); the table's low bytes are all different. */
int FormatMessage(int flags, void *source, int messageId, int languageId, char *buffer, int size, void *arguments)
{
    for (int lowByte = 0; lowByte < 2; lowByte++)
        for (unsigned i = 0; i < sizeof messages / sizeof *messages; i++)
            if ((lowByte ? messages[i].code & 0xFF : messages[i].code) == messageId && buffer && size > 0)
            {
                snprintf(buffer, size, "%s\r\n", messages[i].text);
                return strlen(buffer);
            }
    return 0;
}

/* The handles here are advapi32's logons. */
int CloseHandle(intptr_t handle)
{
    if (close_logon(handle)) return 1;
    errno = 6; /* ERROR_INVALID_HANDLE */
    return 0;
}
