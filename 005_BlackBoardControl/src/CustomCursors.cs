/*
 * Loads every cursor the board uses once, in static field initializers that run when the class is
 * first touched. Plain cursors come from .cur files embedded as manifest resources and are looked
 * up through Cursor(Type, string). Colour cursors come from Win32 resource ids 101 to 114 through
 * ColorCursor.LoadCursor. If any single load throws, the first access to the class fails with
 * TypeInitializationException, and none of the cursors can be used.
 */
using System.Windows.Forms;
using System.Resources;

namespace BlackBoardControl
{
    /// <summary>
    /// 自定义光标资源类
    /// </summary>
    internal class CustomCursors
    {
        #region 鼠标光标资源

        /// <summary>
        /// The full manifest name is the namespace of CustomCursors followed by the given name, so
        /// a file must be embedded under that exact name to be found.
        /// </summary>
        public static readonly Cursor CurtainBottom = new Cursor(typeof(CustomCursors), "Cursor.CurtainBottom.cur"); //幕布下方
        public static readonly Cursor CurtainLeft = new Cursor(typeof(CustomCursors), "Cursor.CurtainLeft.cur"); //幕布左侧
        public static readonly Cursor CurtainRight = new Cursor(typeof(CustomCursors), "Cursor.CurtainRight.cur");//幕布右侧
        public static readonly Cursor CurtainTop = new Cursor(typeof(CustomCursors), "Cursor.CurtainTop.cur");//幕布上方
        public static readonly Cursor Eraser = new Cursor(typeof(CustomCursors), "Cursor.Eraser.cur");//橡皮擦
        public static readonly Cursor Fill = new Cursor(typeof(CustomCursors), "Cursor.Fill.cur");//颜料桶
        public static readonly Cursor GarbageBin = new Cursor(typeof(CustomCursors), "Cursor.GarbageBin.cur");//垃圾桶
        public static readonly Cursor Highlighter = new Cursor(typeof(CustomCursors), "Cursor.Highlighter.cur");//荧光笔
        public static readonly Cursor PageNote = new Cursor(typeof(CustomCursors), "Cursor.PageNote.cur");//备注
        public static readonly Cursor Pen = new Cursor(typeof(CustomCursors), "Cursor.Pen.cur");//笔
        /// <summary>
        /// Eight pen colour cursors at ids 101 to 108, each at the fixed 32 by 32 size.
        /// </summary>
        public static readonly Cursor PenColor1 = ColorCursor.LoadCursor(101);//彩色笔
        public static readonly Cursor PenColor2 = ColorCursor.LoadCursor(102);
        public static readonly Cursor PenColor3 = ColorCursor.LoadCursor(103);
        public static readonly Cursor PenColor4 = ColorCursor.LoadCursor(104);
        public static readonly Cursor PenColor5 = ColorCursor.LoadCursor(105);
        public static readonly Cursor PenColor6 = ColorCursor.LoadCursor(106);
        public static readonly Cursor PenColor7 = ColorCursor.LoadCursor(107);
        public static readonly Cursor PenColor8 = ColorCursor.LoadCursor(108);
        /// <summary>
        /// Eraser1 to Eraser6 are paired in order with the widths 10, 30, 60, 120, 240 and 360 in
        /// EraserWidthFactory. The first two stay at 32 by 32, and the rest get a size near their
        /// width, such as 64 for 60 and 384 for 360.
        /// </summary>
        public static readonly Cursor Eraser1 = ColorCursor.LoadCursor(109);//动态橡皮擦
        public static readonly Cursor Eraser2 = ColorCursor.LoadCursor(110);
        public static readonly Cursor Eraser3 = ColorCursor.LoadCursor(111, 64, 64);//1.2倍
        public static readonly Cursor Eraser4 = ColorCursor.LoadCursor(112, 130, 130);//2.4倍
        public static readonly Cursor Eraser5 = ColorCursor.LoadCursor(113, 256, 256);//4.8倍
        public static readonly Cursor Eraser6 = ColorCursor.LoadCursor(114, 384, 384);//7.2倍
        public static readonly Cursor PenLine = new Cursor(typeof(CustomCursors), "Cursor.PenLine.cur");//直线
        public static readonly Cursor Select = new Cursor(typeof(CustomCursors), "Cursor.Select.cur");//选择移动
        public static readonly Cursor SelectRotate = new Cursor(typeof(CustomCursors), "Cursor.SelectRotate.cur");//选择旋转
        public static readonly Cursor SelectScale = new Cursor(typeof(CustomCursors), "Cursor.SelectScale.cur");//选择缩放
        public static readonly Cursor Spotlight = new Cursor(typeof(CustomCursors), "Cursor.Spotlight.cur");//聚光灯
        public static readonly Cursor Text = new Cursor(typeof(CustomCursors), "Cursor.Text.cur");//文本
        public static readonly Cursor Zoom = new Cursor(typeof(CustomCursors), "Cursor.Zoom.cur");
        public static readonly Cursor ZoomIn = new Cursor(typeof(CustomCursors), "Cursor.ZoomIn.cur");
        public static readonly Cursor ZoomOut = new Cursor(typeof(CustomCursors), "Cursor.ZoomOut.cur");
        #endregion

    }
}
