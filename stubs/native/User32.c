/*
 * Stand-in for the two Windows user32 functions that TelleNia.Common's MessageHelper
 * imports as "User32.dll": FindWindow and SendMessage (WM_COPYDATA).
 * Built by stubs/native/Native.csproj into libUser32.so beside the assemblies.
 * This machine has no Win32 windows, so FindWindow finds none (returns NULL) and
 * SendMessage reaches no window procedure (returns 0, as for an unhandled message).
 *
 * Also the pointer functions that WeiKe's CursorHelper and Win32 import as "user32.dll" (the build
 * copies this library to libuser32.so for that name): one simulated pointer with a position and a
 * show counter. The cursor shows while the counter is 0 or more (ShowCursor counts it up and down),
 * positions are screen pixels, and windows are taken at the screen origin (ClientToScreen leaves the
 * point as is). No key is ever down, and the foreground window is none.
 */
#include <stddef.h>

void *FindWindow(const char *className, const char *windowName)
{
    (void)className;
    (void)windowName;
    return NULL;
}

long SendMessage(void *hWnd, int msg, int wParam, void *lParam)
{
    (void)hWnd;
    (void)msg;
    (void)wParam;
    (void)lParam;
    return 0;
}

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
