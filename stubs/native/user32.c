/* Plain stand-in for the few Windows user32.dll window functions WebM calls (FormWebM's message-only
   window and Program's second-launch message). It records the registered window class and its
   window procedure, gives each created window a handle, finds windows by class name, and delivers
   SendMessage to that window's procedure; DefWindowProc answers 0. Mapped in WebM.exe.config. */
#include <string.h>
#include <stdint.h>

typedef intptr_t (*wndproc)(intptr_t, int, intptr_t, intptr_t);

/* Win32 WNDCLASSEX field order, as FormWebM declares it (ANSI). */
typedef struct {
    unsigned cbSize, style;
    wndproc lpfnWndProc;
    int cbClsExtra, cbWndExtra;
    intptr_t hInstance, hIcon, hCursor, hbrBackground;
    const char *lpszMenuName, *lpszClassName;
    intptr_t hIconSm;
} WNDCLASSEX;

#define MAX 16
static char class_names[MAX][256];
static wndproc class_procs[MAX];
static int classes;
static int window_class[MAX];
static int windows;

unsigned short RegisterClassEx(WNDCLASSEX *wc)
{
    if (classes == MAX || !wc->lpszClassName) return 0;
    strncpy(class_names[classes], wc->lpszClassName, 255);
    class_procs[classes] = wc->lpfnWndProc;
    return (unsigned short)(0xC000 + classes++);
}

intptr_t CreateWindowEx(int exStyle, const char *className, const char *windowName, int style,
                        int x, int y, int w, int h, intptr_t parent, intptr_t menu, intptr_t instance, intptr_t param)
{
    int i;
    for (i = 0; i < classes && windows < MAX; i++)
        if (strcmp(class_names[i], className) == 0) {
            window_class[windows] = i;
            return 0x100 + windows++;
        }
    return 0;
}

intptr_t DefWindowProc(intptr_t hWnd, int msg, intptr_t wParam, intptr_t lParam)
{
    return 0;
}

/* Program.cs imports FindWindowEx with CharSet.Auto, which Mono marshals as UTF-16 on Linux. */
static int same_class(const void *name, const char *ascii)
{
    const unsigned short *w = name;
    for (; *ascii; ascii++, w++)
        if (*w != (unsigned char)*ascii) return 0;
    return *w == 0;
}

intptr_t FindWindowEx(intptr_t parent, intptr_t after, const void *className, const void *title)
{
    int i;
    for (i = 0; i < windows; i++)
        if (className && (same_class(className, class_names[window_class[i]])
                          || strcmp(className, class_names[window_class[i]]) == 0))
            return 0x100 + i;
    return 0;
}

intptr_t SendMessage(intptr_t hWnd, int msg, intptr_t wParam, intptr_t lParam)
{
    int i = (int)hWnd - 0x100;
    if (i < 0 || i >= windows) return 0;
    return class_procs[window_class[i]](hWnd, msg, wParam, lParam);
}
