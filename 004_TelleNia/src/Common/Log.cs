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
            lock (locker)
            {
                foreach (TraceListener l in Trace.Listeners)
                    if (l is DefaultTraceListener)
                        return;
                Trace.Listeners.Add(new DefaultTraceListener());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddTraceListener(string logFile)
        {
            lock (locker)
            {
                RemoveTraceListener();
                Utils.CreateFolderIfNotExistSafe(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(logFile)));
                listener = new TimestampTextWriterTraceListener();
                listener.Writer = new System.IO.StreamWriter(logFile, true) { AutoFlush = true };
                Trace.Listeners.Add(listener);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveTraceListener()
        {
            lock (locker)
            {
                if (listener == null)
                    return;
                Trace.Listeners.Remove(listener);
                listener.Close();
                listener = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Indent()
        {
            lock (locker)
            {
                tabCount++;
                SetTabString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Unindent()
        {
            lock (locker)
            {
                if (tabCount > 0)
                    tabCount--;
                SetTabString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(LogLevel level, object obj)
        {
            if (level >= Level)
                WriteString(level + ": " + ToDisplay(obj));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(string format, params object[] args)
        {
            Write(LogLevel.Info, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(LogLevel level, string format, params object[] args)
        {
            if (level >= Level)
                WriteString(level + ": " + ToDisplay(format, args));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(string description, Exception ex)
        {
            Write(LogLevel.Error, description, ex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(LogLevel level, string description, Exception ex)
        {
            if (level >= Level)
                WriteString(level + ": " + description + ": " + ex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(Exception ex)
        {
            Write(LogLevel.Error, ex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(LogLevel level, Exception ex)
        {
            if (level >= Level)
                WriteString(level + ": " + ex);
        }

        /// <summary>
        /// Written out in full because System also defines Func&lt;T&gt;. With both namespaces
        /// imported, a plain Func&lt;object&gt; would be ambiguous.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(LogLevel level, CommonTypes.Func<object> action)
        {
            // The value is only made when the level is logged.
            if (level >= Level)
                Write(level, action());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Assert(bool condition)
        {
            if (!condition)
                Fail(1, "Assertion failed");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Assert(bool condition, string format, params object[] args)
        {
            if (!condition)
                Fail(1, format, args);
        }

        /// <summary>
        /// skipStackFrames counts frames above this method. NoInlining keeps each Log method as a
        /// real frame, so the JIT cannot shift the count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Assert(bool condition, int skipStackFrames, string format, params object[] args)
        {
            if (!condition)
                Fail(skipStackFrames + 1, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fail(string format, params object[] args)
        {
            Fail(1, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fail(int skipStackFrames, string format, params object[] args)
        {
            WriteString("FAIL: " + ToDisplay(format, args) + Environment.NewLine + new StackTrace(skipStackFrames + 1, true));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Test(string description, long elapsedMilliseconds)
        {
            WriteString("TEST: " + description + ": " + elapsedMilliseconds + " ms");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteString(string str)
        {
            lock (locker)
            {
                Trace.WriteLine(tabString + str);
                if (window != null && !window.IsDisposed)
                    window.WriteLine(tabString + str);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object ToDisplay(object obj)
        {
            if (obj == null)
                return "(null)";
            // Types marked with PrintToStringAttribute are shown with their public properties.
            return obj.GetType().IsDefined(typeof(PrintToStringAttribute), true) ? ToString(obj) : obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ToDisplay(string format, params object[] args)
        {
            if (args == null || args.Length == 0)
                return format;
            var display = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
                display[i] = ToDisplay(args[i]);
            return string.Format(format, display);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ToString(object obj)
        {
            var text = new System.Text.StringBuilder(obj.GetType().Name).Append(" {");
            foreach (var property in obj.GetType().GetProperties())
            {
                if (property.GetIndexParameters().Length == 0)
                    text.Append(' ').Append(property.Name).Append(" = ").Append(property.GetValue(obj, null)).Append(';');
            }
            return text.Append(" }").ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetTabString()
        {
            tabString = new string('\t', tabCount);
        }

        #endregion

        #region LogWindow

        private static int tabCount;
        private static LogWindow window;
        private static string tabString = "";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LogWindow GetLogWindow()
        {
            lock (locker)
            {
                if (window == null || window.IsDisposed)
                    window = new LogWindow();
                return window;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CloseLogWindow()
        {
            lock (locker)
            {
                if (window != null)
                    window.Dispose();
                window = null;
            }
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
