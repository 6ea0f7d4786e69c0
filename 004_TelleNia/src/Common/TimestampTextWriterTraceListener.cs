using System;
using System.Diagnostics;

namespace TelleNia.Common
{
    internal class TimestampTextWriterTraceListener : TextWriterTraceListener
    {
        /// <summary>
        /// Each line written through the trace system passes through this override, where the
        /// timestamp is added.
        /// </summary>
        public override void WriteLine(string message)
        {
            base.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message);
        }
    }
}
