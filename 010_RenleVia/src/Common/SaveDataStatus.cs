namespace RenleVia.Common
{
    /// <summary>
    /// 保存作答数据的状态码
    /// </summary>
    public static class SaveDataStatus
    {
        public const int Suc_OK_AndMergeSuc = 0;
        public const int Err_Unknown = -1;
        public const int Err_NoData = -2;
    }
}
