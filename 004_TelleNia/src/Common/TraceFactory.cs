using System.Diagnostics;

namespace TelleNia.Common
{
    /// <summary>
    /// Hands out the library's logger; verbose lines go to the trace listeners.
    /// </summary>
    public static class TraceFactory
    {
        public static readonly TraceLogger Logger = new TraceLogger();

        public class TraceLogger
        {
            public void Verbose(string message)
            {
                Trace.WriteLine(message, "Verbose");
            }
        }
    }
}
