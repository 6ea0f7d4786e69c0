using System.Diagnostics;
using TelleNia.Common;

namespace TelleNia.VbaLibrary
{
    /// <summary>
    /// The plugin's log.
    /// </summary>
    public static class VbaLibrary
    {
        public static void AddToLog(string message)
        {
            Log.Write(message);
        }
    }

    /// <summary>
    /// Internal consistency checks of the plugin.
    /// </summary>
    public class Debugger
    {
        public static readonly Debugger Instance = new Debugger();

        /// <summary>
        /// When set, AssertCOMCallOnUiThread records the stack of each checked call.
        /// </summary>
        public static bool IsGetCompareInfo;

        public void AssertInternal(bool condition)
        {
            Log.Assert(condition);
        }
    }
}
