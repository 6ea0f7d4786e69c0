/*
 * Turns Win32 cursor resources embedded in the executing assembly into WinForms cursors. Each
 * loader wraps the resource id in ColorCursorFromResourceHelper, sets InerWidth and InerHeight,
 * then builds the Cursor from the bytes in Data through a MemoryStream.
 */
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace BlackBoardControl {
    /// <summary>
    /// 自定义光标类，支持32位真彩颜色
    /// </summary>
    public partial class ColorCursor {
        /// <summary>
        /// 获取当前应用程序的窗口句柄
        /// </summary>
        /// <returns></returns>
        public static int GetHWndForCurrentApplication()
        {
            return GetForegroundWindow();
        }

        /// <summary>
        /// Always asks for 32 by 32; CustomCursors uses this form for the pen colour cursors and
        /// the two smallest eraser cursors.
        /// </summary>
        public static Cursor LoadCursor(int embeddedWin32ResourceID)
        {
            var imageResource = new ColorCursorFromResourceHelper(Assembly.GetExecutingAssembly(),
                embeddedWin32ResourceID);
            imageResource.InerWidth = 32;
            imageResource.InerHeight = 32;
            var cursor = new Cursor(new MemoryStream(imageResource.Data));
            return cursor;
        }

        public static Cursor LoadCursor(int embeddedWin32ResourceID, int width, int height) {
            var imageResource = new ColorCursorFromResourceHelper(Assembly.GetExecutingAssembly(),
                embeddedWin32ResourceID);
            imageResource.InerWidth = width;
            imageResource.InerHeight = height;
            var cursor = new Cursor(new MemoryStream(imageResource.Data));
            return cursor;
        }

        /// <summary>
        /// Returns null when Data is null instead of passing it on, since new MemoryStream(null)
        /// throws ArgumentNullException, as it would in the two LoadCursor forms.
        /// </summary>
        public static Cursor TryLoadCursor(int embeddedWin32ResourceID, int width, int height) {
            var imageResource = new ColorCursorFromResourceHelper(Assembly.GetExecutingAssembly(),
                embeddedWin32ResourceID);
            imageResource.InerWidth = width;
            imageResource.InerHeight = height;
            if (imageResource.Data != null) {
                var cursor = new Cursor(new MemoryStream(imageResource.Data));
                return cursor;
            }
            else {
                return null;
            }
        }
    }
}
