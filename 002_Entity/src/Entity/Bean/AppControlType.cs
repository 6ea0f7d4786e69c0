namespace Entity.Bean
{
    /// <summary>
    /// 应用程序
    /// </summary>
    public enum AppControlType
    {
        /// <summary>
        /// 用户
        /// </summary>
        User = 1,
        /// <summary>
        /// 移动设备
        /// </summary>
        TaMoible = 2
    }
}
