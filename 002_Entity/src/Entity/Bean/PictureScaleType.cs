namespace Entity.Bean
{
    /// <summary>
    /// How a picture is fitted when it is shown.
    /// </summary>
    public enum PictureScaleType
    {
        /// <summary>
        /// 限制大小
        /// </summary>
        LimitSize = 0,
        /// <summary>
        /// 限制全屏幕
        /// </summary>
        LimitFullScreen = 1,
        /// <summary>
        /// 限制最大化
        /// </summary>
        LimitMaximize = 2
    }
}
