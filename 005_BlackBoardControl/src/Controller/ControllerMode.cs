namespace BlackBoardControl.Controller
{
    /// <summary>
    /// Values are explicit and start at zero, so Select is the default of an unset field; keep the
    /// numbers fixed if modes are stored or compared as integers.
    /// </summary>
    public enum ControllerMode : int
    {
        /// <summary>
        /// 选择对象
        /// </summary>
        Select = 0x0000,
        /// <summary>
        /// 画笔
        /// </summary>
        DrawPen = 0x0001,
        /// <summary>
        /// 橡皮
        /// </summary>
        DrawEraser = 0x0002,
        /// <summary>
        /// 图片
        /// </summary>
        DrawImage = 0x0003,
        /// <summary>
        /// 箭头
        /// </summary>
        DrawArrow = 0x0004,
        /// <summary>
        /// 光标
        /// </summary>
        DrawCursor = 0x0005,
        /// <summary>
        /// 智能标注
        /// </summary>
        SmartTag = 0x0006
    }
}
