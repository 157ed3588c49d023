/* Stand-in for cryptui.dll: the functions the tree P/Invokes. There are no native windows under
   Mono: the certificate view shows the certificate on standard output instead, under the dialog's
   title, in PEM (the base64 of its encoded bytes, which `openssl x509 -text` reads), and returns as
   the dialog does when its user closes it, with no property changed. */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include "win32.h"

#define ERROR_INVALID_PARAMETER 87

typedef struct
{
    uint32_t dwSize;
    void *hwndParent;
    uint32_t dwFlags;
    const uint16_t *szTitle;
    const CERT_CONTEXT *pCertContext;
    void *rgszPurposes;
    uint32_t cPurposes;
    void *pCryptProviderData;
    int32_t fpCryptProviderDataTrustedUsage;
    uint32_t idxSigner, idxCert;
    int32_t fCounterSigner;
    uint32_t idxCounterSigner, cStores;
    void *rghStores;
    uint32_t cPropSheetPages;
    void *rgPropSheetPages;
    uint32_t nStartPage;
} CRYPTUI_VIEWCERTIFICATE_STRUCTW;

int CryptUIDlgViewCertificateW(const CRYPTUI_VIEWCERTIFICATE_STRUCTW *info, int *propertiesChanged)
{
    static const char digits[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    if (!info || info->dwSize != sizeof *info || !info->pCertContext)
    {
        errno = ERROR_INVALID_PARAMETER; /* read back as the last Win32 error */
        return 0;
    }
    const uint8_t *p = info->pCertContext->pbCertEncoded;
    uint32_t n = info->pCertContext->cbCertEncoded;
    char *title = utf8_of(info->szTitle);
    fputs(title ? title : "Certificate", stdout);
    free(title);
    fputs("\n-----BEGIN CERTIFICATE-----\n", stdout);
    for (uint32_t i = 0; i < n; i += 3)
    {
        uint32_t v = p[i] << 16 | (i + 1 < n ? p[i + 1] << 8 : 0) | (i + 2 < n ? p[i + 2] : 0);
        fputc(digits[v >> 18], stdout);
        fputc(digits[v >> 12 & 63], stdout);
        fputc(i + 1 < n ? digits[v >> 6 & 63] : '=', stdout);
        fputc(i + 2 < n ? digits[v & 63] : '=', stdout);
        if ((i / 3 + 1) % 16 == 0 || i + 3 >= n) fputc('\n', stdout);
    }
    fputs("-----END CERTIFICATE-----\n", stdout);
    fflush(stdout);
    if (propertiesChanged) *propertiesChanged = 0;
    return 1;
}
