namespace Entity.Bean
{
    /// <summary>
    /// Mode of the floating toolbar. None means no tool is active.
    /// </summary>
    public enum FloatToolbarMode
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 对焦
        /// </summary>
        ScreenFocus = 1,
        /// <summary>
        /// 截图
        /// </summary>
        ScreenCapture = 2,
        /// <summary>
        /// 批注
        /// </summary>
        Annotation = 3,
        /// <summary>
        /// 白板
        /// </summary>
        Board = 4
    }
}
