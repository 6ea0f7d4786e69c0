using System;

namespace Wasp.Util
{
    /// <summary>
    /// The Tm service's logger (errors into the app's crash log, RenleVia.LogUtil) and the web
    /// link's (information lines).
    /// </summary>
    public class LogHelper
    {
        private static readonly LogHelper _logger = new LogHelper();

        public static LogHelper GetLogger()
        {
            return _logger;
        }

        /// <summary>
        /// An information line (isDetail: a detail such as a message's text) to the trace listeners.
        /// </summary>
        public static void Info(string message, bool isDetail)
        {
            System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + message);
        }

        public void _Debug(string message, Exception ex)
        {
            RenleVia.LogUtil.GetCrashLogger().Error(message);
            RenleVia.LogUtil.GetCrashLogger().Error(ex);
        }
    }
}
