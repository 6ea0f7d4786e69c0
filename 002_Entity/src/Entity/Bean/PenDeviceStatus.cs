namespace Entity.Bean
{
    /// <summary>
    /// 数码笔设备状态
    /// </summary>
    public enum PenDeviceStatus
    {
        /// <summary>
        /// 未识别到Bluetooth Key
        /// </summary>
        NoDongle = 1,
        /// <summary>
        /// 搜索中
        /// </summary>
        Searching = 2,
        /// <summary>
        /// 已连接
        /// </summary>
        Connected = 3,
        /// <summary>
        /// 未连接
        /// </summary>
        Disconnected = 4
    }
}
