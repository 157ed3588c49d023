/* Stand-in for the Windows DLLs the tree P/Invokes: what the C files share. */
#ifndef WIN32_STANDIN_H
#define WIN32_STANDIN_H
#include <stdint.h>

/* A UTF-16 string as UTF-8 (a new string, to be freed; NULL stays NULL). Defined in advapi32.c. */
char *utf8_of(const uint16_t *s);

/* Messages that shell32's browse dialog stand-in answers, sent to it through user32's SendMessage. */
intptr_t browse_dialog_message(void *hwnd, unsigned msg, int wparam, intptr_t lparam);

/* advapi32's logons: the calling thread's impersonated account ("DOMAIN\NAME", NULL for the
   process's own) and the closing of a logon handle (kernel32's CloseHandle). */
extern __thread const char *thread_account;
int close_logon(intptr_t token);

/* crypt32's certificate context, which cryptui's view shows. */
typedef struct
{
    uint32_t dwCertEncodingType;
    uint8_t *pbCertEncoded;
    uint32_t cbCertEncoded;
    void *pCertInfo;
    void *hCertStore;
} CERT_CONTEXT;

#endif
