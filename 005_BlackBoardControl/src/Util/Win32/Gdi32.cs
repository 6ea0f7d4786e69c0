using System;
using System.Runtime.InteropServices;

namespace BlackBoardControl.Util.Win32
{
    /// <summary>
    /// gdi32 pixel access on a device context (Eraser2D.GetPixel/SetPixel).
    /// </summary>
    internal static class Gdi32
    {
        [DllImport("gdi32.dll")]
        internal static extern uint GetPixel(IntPtr hdc, int x, int y);

        [DllImport("gdi32.dll")]
        internal static extern uint SetPixel(IntPtr hdc, int x, int y, uint color);
    }
}
