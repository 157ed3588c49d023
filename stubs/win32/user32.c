/* Stand-in for user32.dll: the functions the tree P/Invokes. There are no native windows under
   Mono: messages are answered for the window kinds the callers address (edit boxes' cue banners,
   the browse dialog of shell32.c); registered message names get numbers as Windows gives them. */
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include "win32.h"

#define EM_SETCUEBANNER 0x1501
#define EM_GETCUEBANNER 0x1502
#define WM_USER 0x400

/* Cue banners set on edit boxes, by window handle (UTF-16, as EM_SETCUEBANNER passes them). */
static struct cue { void *hwnd; uint16_t *text; struct cue *next; } *cues;

static struct cue *find_cue(void *hwnd)
{
    for (struct cue *c = cues; c; c = c->next)
        if (c->hwnd == hwnd) return c;
    return NULL;
}

static size_t wide_length(const uint16_t *s) { size_t n = 0; while (s[n]) n++; return n; }

intptr_t SendMessage(void *hwnd, unsigned msg, int wparam, intptr_t lparam)
{
    struct cue *c = find_cue(hwnd);
    switch (msg)
    {
    case EM_SETCUEBANNER:
        if (!c) { c = calloc(1, sizeof *c); c->hwnd = hwnd; c->next = cues; cues = c; }
        free(c->text);
        c->text = NULL;
        if (lparam)
        {
            size_t n = wide_length((const uint16_t *)lparam) + 1;
            c->text = memcpy(malloc(n * 2), (const void *)lparam, n * 2);
        }
        return 1;
    case EM_GETCUEBANNER: /* copies the banner into the buffer lParam of wParam characters */
        if (!c || !c->text || !lparam || wparam <= 0) return 0;
        {
            size_t n = wide_length(c->text);
            if (n >= (size_t)wparam) n = wparam - 1;
            memcpy((void *)lparam, c->text, n * 2);
            ((uint16_t *)lparam)[n] = 0;
        }
        return 1;
    }
    if (msg >= WM_USER + 100 && msg <= WM_USER + 106)
        return browse_dialog_message(hwnd, msg, wparam, lparam);
    return 0;
}

/* No other process's windows exist here to receive a posted message: it is accepted and dropped. */
int PostMessage(void *hwnd, int msg, void *wparam, void *lparam) { return 1; }

/* One number from 0xC000 up per message name, the same for the same name (case ignored). */
static struct name { char *text; struct name *next; } *names;

int RegisterWindowMessage(const char *message)
{
    int n = 0;
    struct name **p = &names;
    for (; *p; p = &(*p)->next, n++)
        if (strcasecmp((*p)->text, message) == 0) return 0xC000 + n;
    *p = calloc(1, sizeof **p);
    (*p)->text = strdup(message);
    return 0xC000 + n;
}
