/* Stand-in for shell32.dll: the functions the tree P/Invokes. There is no Windows shell here:
   the browse dialog shows nothing and picks the one computer its network holds, this machine,
   running the caller's callback as the dialog would; shell change notices have no shell to tell. */
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include "win32.h"

#define BFFM_INITIALIZED 1
#define BFFM_SELCHANGED 2
#define BFFM_SETSELECTIONW (0x400 + 103)
#define BFFM_SETSTATUSTEXTW (0x400 + 104)

typedef int (*browse_callback)(void *hwnd, int msg, void *lp, void *data);

typedef struct
{
    void *hwndOwner;
    int pidlRoot;
    char *pszDisplayName;
    char *lpszTitle;
    unsigned ulFlags;
    browse_callback lpfn;
    void *lParam;
    int iImage;
} BROWSEINFO;

/* The dialog's state: the selection and status text its callback set. */
static struct { char selection[256]; uint16_t status[260]; } dialog;

intptr_t browse_dialog_message(void *hwnd, unsigned msg, int wparam, intptr_t lparam)
{
    if (hwnd != &dialog) return 0;
    if (msg == BFFM_SETSELECTIONW && wparam && lparam)
        strncpy(dialog.selection, (const char *)lparam, sizeof dialog.selection - 1);
    else if (msg == BFFM_SETSTATUSTEXTW && lparam)
        memcpy(dialog.status, (const void *)lparam, sizeof dialog.status - 2);
    return 1;
}

/* An item ID list of this stand-in: the computer's name. */
void *SHBrowseForFolder(BROWSEINFO *bi)
{
    char host[256] = "";
    gethostname(host, sizeof host - 1);
    memset(&dialog, 0, sizeof dialog);
    if (bi->lpfn) bi->lpfn(&dialog, BFFM_INITIALIZED, NULL, bi->lParam);
    char *pidl = strdup(host);
    if (bi->lpfn) bi->lpfn(&dialog, BFFM_SELCHANGED, pidl, bi->lParam);
    strcpy(bi->pszDisplayName, host); /* into the caller's MAX_PATH buffer */
    return pidl;
}

/* A computer has no file system path. */
int SHGetPathFromIDList(void *pidl, uint16_t *path) { return 0; }

void SHChangeNotify(int eventId, unsigned flags, void *item1, void *item2) { }
