/*
 * Stand-in for the user32.dll pointer functions that WeiKe's CursorHelper calls (Win32 and its own
 * GetCursorInfo), a Windows host library: one simulated pointer with a position and a show counter.
 * The cursor shows while the counter is 0 or more (ShowCursor counts it up and down), positions are
 * screen pixels, and windows are taken at the screen origin (ClientToScreen leaves the point as is).
 * No key is ever down.
 */
#include <stdint.h>

typedef struct { int32_t x, y; } POINT;
typedef struct { int32_t cbSize; int32_t flags; void *hCursor; POINT ptScreenPos; } CURSORINFO;

static int show_count = 0;
static POINT position = { 0, 0 };

int GetCursorInfo(CURSORINFO *info)
{
    if (info == 0 || info->cbSize != (int32_t)sizeof(CURSORINFO))
        return 0;
    info->flags = show_count >= 0 ? 1 : 0; /* CURSOR_SHOWING */
    info->hCursor = 0;
    info->ptScreenPos = position;
    return 1;
}

int ShowCursor(int show)
{
    show_count += show ? 1 : -1;
    return show_count;
}

short GetAsyncKeyState(int key)
{
    (void)key;
    return 0;
}

void *GetForegroundWindow(void)
{
    return 0;
}

int ClientToScreen(void *hwnd, POINT *point)
{
    (void)hwnd;
    return point != 0;
}

int SetCursorPos(int x, int y)
{
    position.x = x;
    position.y = y;
    return 1;
}

/* MOUSEEVENTF_MOVE (1) moves the pointer by dx, dy. */
int mouse_event(int flags, int dx, int dy, int data, int extra)
{
    (void)data;
    (void)extra;
    if (flags & 1) {
        position.x += dx;
        position.y += dy;
    }
    return 1;
}
