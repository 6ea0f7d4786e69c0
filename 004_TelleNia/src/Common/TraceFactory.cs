using CommonTypes;

namespace TelleNia.Common
{
    /// <summary>
    /// Hands out the library's logger; verbose lines go to Log at its lowest level.
    /// </summary>
    public static class TraceFactory
    {
        public static readonly TraceLogger Logger = new TraceLogger();

        public class TraceLogger
        {
            public void Verbose(string message)
            {
                Log.Write(LogLevel.Trace, (object)message);
            }
        }
    }
}
