using System;

namespace TelleNia.Common
{
    /// <summary>
    /// Logs an exception caught in a helper, with the name of the place that caught it.
    /// </summary>
    public static class AppLogger
    {
        public static void LogException(Exception ex, string source)
        {
            Log.Write(source, ex);
        }
    }
}
