namespace Entity.Bean
{
    /// <summary>
    /// 转换状态
    /// </summary>
    public enum ConvertStatus
    {
        /// <summary>
        /// 等待转换
        /// </summary>
        WaitConvert = 0,
        /// <summary>
        /// 转换成功
        /// </summary>
        ConvertSuccess = 1,
        /// <summary>
        /// 转换失败
        /// </summary>
        ConvertFail = -1,
    }
}
