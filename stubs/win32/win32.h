/* Stand-in for the Windows DLLs the tree P/Invokes: what the C files share. */
#ifndef WIN32_STANDIN_H
#define WIN32_STANDIN_H
#include <stdint.h>

/* Messages that shell32's browse dialog stand-in answers, sent to it through user32's SendMessage. */
intptr_t browse_dialog_message(void *hwnd, unsigned msg, int wparam, intptr_t lparam);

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
