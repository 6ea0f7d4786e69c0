// Stand-in for the shell-hook, window-style and global mouse-hook calls (user32) that the spotlight
// makes: this machine has no Windows shell or global hooks, so a shell hook is not registered, the
// hook reports no clicks, and a window's extended style is kept here as set.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ScreenCapture
{
    public static class User32
    {
        private static readonly Dictionary<IntPtr, int> _exStyles = new Dictionary<IntPtr, int>();

        public static bool RegisterShellHookWindow(IntPtr hWnd)
        {
            return false;
        }

        public static int GetWindowLong(IntPtr hWnd, int index)
        {
            lock (_exStyles)
            {
                int value;
                return _exStyles.TryGetValue(hWnd, out value) ? value : 0;
            }
        }

        public static int SetWindowLong(IntPtr hWnd, int index, int value)
        {
            lock (_exStyles)
            {
                int old = GetWindowLong(hWnd, index);
                _exStyles[hWnd] = value;
                return old;
            }
        }
    }

    public class MHookEventArgs : EventArgs
    {
        public MouseButtons Button { get; set; }
    }

    /// <summary>
    /// A global mouse hook for the given buttons; it reports no clicks here.
    /// </summary>
    public class MouseHook
    {
        public MouseHook(MouseButtons buttons)
        {
        }

        public event EventHandler<MHookEventArgs> MHookEvent;

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }
}
