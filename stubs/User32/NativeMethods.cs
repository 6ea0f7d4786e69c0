// Stand-in for the Windows shell and window calls (user32) of RenleVia.NativeMethods: this machine has
// no Windows shell, so the shell's windows (Progman, WorkerW, SHELLDLL_DefView) are not found and a window
// cannot be put into the desktop; the foreground window is the program's active form.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RenleVia
{
    public static class NativeMethods
    {
        public const int WM_GETMINMAXINFO = 0x24;

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MINMAXINFO
        {
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;

            /// <summary>
            /// Makes the maximised window cover the rectangle: writes it into the message's MINMAXINFO.
            /// </summary>
            public static MINMAXINFO FromMessage(Message m, Rectangle rect)
            {
                MINMAXINFO info = (MINMAXINFO)Marshal.PtrToStructure(m.LParam, typeof(MINMAXINFO));
                info.ptMaxPosition = new POINT { x = rect.X, y = rect.Y };
                info.ptMaxSize = new POINT { x = rect.Width, y = rect.Height };
                Marshal.StructureToPtr(info, m.LParam, false);
                return info;
            }
        }

        public static IntPtr FindWindow(string className, string windowName)
        {
            return IntPtr.Zero;
        }

        public static IntPtr FindWindowEx(IntPtr parent, IntPtr childAfter, string className, string windowName)
        {
            return IntPtr.Zero;
        }

        public static IntPtr SetParent(IntPtr child, IntPtr newParent)
        {
            return IntPtr.Zero;
        }

        public static IntPtr GetForegroundWindow()
        {
            Form form = Form.ActiveForm;
            return form == null ? IntPtr.Zero : form.Handle;
        }

        /// <summary>
        /// Brings the window forward without activating it.
        /// </summary>
        public static void SetForegroundWindowNoneActivate(IntPtr hWnd, IntPtr hWndForeground, IntPtr hWndInsertAfter)
        {
            Control control = Control.FromHandle(hWnd);
            if (control != null)
                control.BringToFront();
        }

        public static IntPtr SendMessageTimeout(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam, int flags, int timeout, out IntPtr result)
        {
            result = IntPtr.Zero;
            return IntPtr.Zero;
        }
    }
}
