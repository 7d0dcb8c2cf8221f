/*
 * Stand-in for the Windows window functions (user32.dll) that PrefUI imports, for running
 * under Mono on Linux, where Mono finds it as libuser32.dll.so on LD_LIBRARY_PATH.
 * A plain stand-in: every window reports 96 DPI, nothing is reparented, SetWindowPos
 * succeeds, and every window's rectangle is a fixed viewer-sized rectangle.
 */
#include <stdint.h>
#include <stdio.h>

typedef struct { int32_t left, top, right, bottom; } RECT;

uint32_t GetDpiForWindow(void *hwnd)
{
    (void)hwnd;
    return 96;
}

void *SetParent(void *child, void *parent)
{
    fprintf(stderr, "user32: SetParent(%p, %p) ignored\n", child, parent);
    return NULL;
}

int32_t GetWindowRect(void *hwnd, RECT *rect)
{
    (void)hwnd;
    rect->left = 100;
    rect->top = 80;
    rect->right = 100 + 1024;
    rect->bottom = 80 + 768;
    return 1;
}

int32_t SetWindowPos(void *hwnd, void *after, int32_t x, int32_t y, int32_t cx, int32_t cy, uint32_t flags)
{
    (void)hwnd; (void)after; (void)x; (void)y; (void)cx; (void)cy; (void)flags;
    return 1;
}
