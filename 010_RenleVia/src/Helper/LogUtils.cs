using System;
using Wasp.Util;

namespace RenleVia
{
    /// <summary>
    /// 错误日志
    /// </summary>
    public static class LogUtils
    {
        public static void WriteError(Exception ex)
        {
            LogHelper.Info(ex.ToString(), false);
        }

        public static void WriteError(byte[] data)
        {
            LogHelper.Info(BitConverter.ToString(data ?? new byte[0]), true);
        }
    }
}
