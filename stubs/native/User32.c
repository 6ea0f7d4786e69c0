/*
 * Stand-in for the two Windows user32 functions that TelleNia.Common's MessageHelper
 * imports as "User32.dll": FindWindow and SendMessage (WM_COPYDATA).
 * Built by stubs/native/Native.csproj into libUser32.so beside the assemblies.
 * This machine has no Win32 windows, so FindWindow finds none (returns NULL) and
 * SendMessage reaches no window procedure (returns 0, as for an unhandled message).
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
