/* Stand-in for crypt32.dll: the functions the tree P/Invokes. A certificate context holds its own
   copy of the certificate's encoded bytes, as Windows's does; the bytes must be one DER SEQUENCE,
   the outer shape of every X.509 certificate, and nothing more of them is decoded (pCertInfo stays
   NULL). */
#include <errno.h>
#include <stdlib.h>
#include <string.h>
#include "win32.h"

#define ERROR_INVALID_PARAMETER 87

/* The whole length of the DER SEQUENCE that starts at p, or 0 when p holds none. */
static size_t sequence_length(const uint8_t *p, size_t n)
{
    if (n < 2 || p[0] != 0x30) return 0;
    if (p[1] < 0x80) return 2 + p[1];
    size_t k = p[1] & 0x7f, length = 0;
    if (k == 0 || k > 4 || n < 2 + k) return 0;
    for (size_t i = 0; i < k; i++) length = length << 8 | p[2 + i];
    return 2 + k + length;
}

const CERT_CONTEXT *CertCreateCertificateContext(uint32_t encodingType, const uint8_t *encoded, uint32_t size)
{
    if (!encoded || sequence_length(encoded, size) != size)
    {
        errno = ERROR_INVALID_PARAMETER; /* read back as the last Win32 error */
        return NULL;
    }
    CERT_CONTEXT *context = calloc(1, sizeof *context);
    context->dwCertEncodingType = encodingType;
    context->pbCertEncoded = memcpy(malloc(size), encoded, size);
    context->cbCertEncoded = size;
    return context;
}

int CertFreeCertificateContext(const CERT_CONTEXT *context)
{
    if (context)
    {
        free(context->pbCertEncoded);
        free((void *)context);
    }
    return 1;
}
