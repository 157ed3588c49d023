/* Stand-in for kernel32.dll: the functions the tree P/Invokes. FormatMessage knows the system
   messages of the Win32 error codes the service host and its control stand-in return; CloseHandle
   closes advapi32's logon handles; GetProfileIntW and WriteProfileStringW keep the user's profile,
   win.ini, in $WINDIR, else in ~/.config. */
#include <stdio.h>
#include <stdlib.h>
#include <errno.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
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

static void profile_path(char *path, size_t size)
{
    const char *windir = getenv("WINDIR");
    if (windir)
        snprintf(path, size, "%s/win.ini", windir);
    else
    {
        snprintf(path, size, "%s/.config", getenv("HOME"));
        mkdir(path, 0700);
        strncat(path, "/win.ini", size - strlen(path) - 1);
    }
}

/* The profile's text (to be freed), "" when there is none. */
static char *read_profile(void)
{
    char path[4096];
    profile_path(path, sizeof path);
    FILE *f = fopen(path, "rb");
    long size = 0;
    if (f && fseek(f, 0, SEEK_END) == 0) { size = ftell(f); rewind(f); }
    char *text = calloc(1, size + 1);
    if (f) { size = fread(text, 1, size, f); text[size] = 0; fclose(f); }
    return text;
}

/* Finds key in [section] of text, case ignored. Returns where its line starts, or NULL with *insert
   where a new line of the section would go (NULL: no such section); *value: what follows '='. */
static char *find_key(char *text, const char *section, const char *key, char **insert, char **value)
{
    int in_section = 0;
    *insert = NULL;
    for (char *line = text; *line; )
    {
        char *end = line + strcspn(line, "\n");
        char *next = *end ? end + 1 : end;
        size_t key_length = strlen(key);
        if (*line == '[')
        {
            in_section = strncasecmp(line + 1, section, strlen(section)) == 0 && line[1 + strlen(section)] == ']';
            if (in_section) *insert = next;
        }
        else if (in_section && strncasecmp(line, key, key_length) == 0 && line[key_length] == '=')
        {
            *value = line + key_length + 1;
            return line;
        }
        else if (in_section && end > line && *line != '\r')
            *insert = next;
        line = next;
    }
    return NULL;
}

/* The key's number (what its digits say), or the default when the key is missing. */
unsigned GetProfileIntW(const uint16_t *app_name, const uint16_t *key_name, int default_value)
{
    char *section = utf8_of(app_name), *key = utf8_of(key_name), *insert, *value;
    char *text = read_profile();
    unsigned result = find_key(text, section, key, &insert, &value) ? (unsigned)strtol(value, NULL, 10) : (unsigned)default_value;
    free(text);
    free(section);
    free(key);
    return result;
}

/* Sets the key of the section to the value, adding the key and the section where they are missing. */
int WriteProfileStringW(const uint16_t *app_name, const uint16_t *key_name, const uint16_t *string)
{
    char *section = utf8_of(app_name), *key = utf8_of(key_name), *value = utf8_of(string);
    char path[4096], *insert, *old_value;
    char *text = read_profile();
    char *line = find_key(text, section, key, &insert, &old_value);
    char *before_end = line ? line : insert ? insert : text + strlen(text);
    char *after = line ? line + strcspn(line, "\n") + (line[strcspn(line, "\n")] ? 1 : 0) : before_end;
    profile_path(path, sizeof path);
    FILE *f = fopen(path, "wb");
    int written = f != NULL;
    if (f)
    {
        fwrite(text, 1, before_end - text, f);
        const char *newline = before_end > text && before_end[-1] != '\n' ? "\n" : "";
        if (!line && !insert)
        {
            fprintf(f, "%s[%s]\n", newline, section);
            newline = "";
        }
        fprintf(f, "%s%s=%s\n%s", newline, key, value, after);
        fclose(f);
    }
    free(text);
    free(section);
    free(key);
    free(value);
    return written;
}
