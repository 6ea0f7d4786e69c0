using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using CommonTypes;
using TelleNia.Plugin.Shared.Properties;

#pragma warning disable 169

namespace TelleNia.Common
{
    public class Log
    {
        #region Constants

        /// <summary>
        /// Static, so one lock object is shared by every caller and thread using this class.
        /// </summary>
        private static readonly object locker = new object();

        #endregion

        #region Properties

        public static bool Logging
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        public static bool IsNeedLogging
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Read from the application settings once, when the Log type is first initialised.
        /// Changing the setting afterwards does not update this field.
        /// </summary>
        public static LogLevel LevelSettings = Settings.Default.Tracing;
        /// <summary>
        /// Independent of LevelSettings; it starts at Trace whatever the saved setting is.
        /// </summary>
        public static LogLevel Level = LogLevel.Trace;
        public static bool ShowLoggingWindow = false;
        /// <summary>
        /// The field has the same name as its type. Inside this class, DebugFlag.None still
        /// resolves to the enum member.
        /// </summary>
        public static DebugFlag DebugFlag = DebugFlag.None;
        /// <summary>
        /// A TextWriterTraceListener keeps its file open until the listener is closed or disposed.
        /// </summary>
        private static TextWriterTraceListener listener;

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddDefaultTraceListener()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddTraceListener(string logFile)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveTraceListener()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Indent()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Unindent()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(LogLevel level, object obj)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(string format, params object[] args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(LogLevel level, string format, params object[] args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(string description, Exception ex)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(LogLevel level, string description, Exception ex)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(Exception ex)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(LogLevel level, Exception ex)
        {
        }

        /// <summary>
        /// Written out in full because System also defines Func&lt;T&gt;. With both namespaces
        /// imported, a plain Func&lt;object&gt; would be ambiguous.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(LogLevel level, CommonTypes.Func<object> action)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Assert(bool condition)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Assert(bool condition, string format, params object[] args)
        {
        }

        /// <summary>
        /// skipStackFrames counts frames above this method. NoInlining keeps each Log method as a
        /// real frame, so the JIT cannot shift the count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Assert(bool condition, int skipStackFrames, string format, params object[] args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fail(string format, params object[] args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fail(int skipStackFrames, string format, params object[] args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Test(string description, long elapsedMilliseconds)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteString(string str)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object ToDisplay(object obj)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ToDisplay(string format, params object[] args)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ToString(object obj)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetTabString()
        {
        }

        #endregion

        #region LogWindow

        private static int tabCount;
        private static LogWindow window;
        private static string tabString = "";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LogWindow GetLogWindow()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CloseLogWindow()
        {
        }

        #endregion

        #region Nested type: PrintToStringAttribute

        /// <summary>
        /// No AttributeUsage is given, so the defaults apply: any target, one use per target, and
        /// it is inherited.
        /// </summary>
        public class PrintToStringAttribute : Attribute
        {
            #region Methods

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PrintToStringAttribute()
            {
            }

            #endregion
        }

        #endregion
    }
}
