using System;
using System.Runtime.InteropServices;

namespace RenleVia
{
    /// <summary>
    /// user32 calls for the mouse and keyboard.
    /// </summary>
    public static class Win32
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;
        }

        [DllImport("user32.dll")]
        public static extern short GetAsyncKeyState(int vKey);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern bool ClientToScreen(IntPtr hWnd, ref POINT point);

        [DllImport("user32.dll")]
        public static extern bool SetCursorPos(int x, int y);

        [DllImport("user32.dll")]
        public static extern int mouse_event(int flags, int dx, int dy, int data, int extraInfo);

        /// <summary>
        /// Counts the cursor's display down (false) or up (true); it shows while the count is 0 or more.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int ShowCursor(bool show);
    }
}
