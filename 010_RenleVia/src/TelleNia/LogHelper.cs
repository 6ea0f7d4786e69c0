using System;
using System.Diagnostics;

namespace TelleNia
{
    /// <summary>
    /// 日志(isDetail为详细日志, 如收发的报文)
    /// </summary>
    public static class LogHelper
    {
        public static void Info(string message, bool isDetail)
        {
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message);
        }

        public static void Info(string message)
        {
            Info(message, false);
        }
    }
}
