namespace BlackBoardControl.Ocr
{
    /// <summary>
    /// Result codes are int: zero is success and every failure is negative, so callers can test for
    /// a value below zero; Failed is -8 and Outtime is -100, not part of the -1 to -5 run.
    /// </summary>
    public enum OcrResultType : int
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 0,
        /// <summary>
        /// 失败
        /// </summary>
        Failed = -8,
        /// <summary>
        /// 参数为空
        /// </summary>
        InvalidFunction = -1,
        /// <summary>
        /// 内存溢出
        /// </summary>
        NotEnoughMemory = -2,
        /// <summary>
        /// 数据为空
        /// </summary>
        InvalidData = -3,
        /// <summary>
        /// 方案已存在
        /// </summary>
        DataExist = -4,
        /// <summary>
        /// 无效语言
        /// </summary>
        InvalidLanguage = -5,
        /// <summary>
        /// 超时
        /// </summary>
        Outtime = -100
    }
}
