using System;

namespace Wasp.Util
{
    /// <summary>
    /// The Tm service's logger: writes into the app's crash log (RenleVia.LogUtil).
    /// </summary>
    public class LogHelper
    {
        private static readonly LogHelper _logger = new LogHelper();

        public static LogHelper GetLogger()
        {
            return _logger;
        }

        public void _Debug(string message, Exception ex)
        {
            RenleVia.LogUtil.GetCrashLogger().Error(message);
            RenleVia.LogUtil.GetCrashLogger().Error(ex);
        }
    }
}
