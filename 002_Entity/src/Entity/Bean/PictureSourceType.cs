namespace Entity.Bean
{
    /// <summary>
    /// Where a picture came from. RecordExamsContext carries this value.
    /// </summary>
    public enum PictureSourceType
    {
        /// <summary>
        /// 本地文件
        /// </summary>
        Local = 0,
        /// <summary>
        /// 剪贴图片
        /// </summary>
        Clipboard = 1,
        /// <summary>
        /// 屏幕捕捉
        /// </summary>
        ScreenCapture = 2,
        /// <summary>
        /// 服务器
        /// </summary>
        Server = 3,
        /// <summary>
        /// 摄像头
        /// </summary>
        Camera = 4
    }
}
