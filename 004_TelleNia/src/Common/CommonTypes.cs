namespace TelleNia.CommonTypes
{
    /// <summary>
    /// The library's own delegate types; its files name them as CommonTypes.Action and
    /// CommonTypes.Func so they never clash with System.Action and System.Func.
    /// </summary>
    public delegate void Action();

    public delegate void Action<T1, T2>(T1 arg1, T2 arg2);

    public delegate TResult Func<TResult>();
}

namespace CommonTypes
{
    /// <summary>
    /// Log levels, lowest first: Log writes a message when its level is at least Log.Level.
    /// </summary>
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warning,
        Error,
        Off
    }

    public enum DebugFlag
    {
        None
    }
}
