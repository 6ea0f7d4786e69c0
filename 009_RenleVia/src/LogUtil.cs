using System;
using System.Collections.Generic;
using System.IO;
using CommonTypes;

namespace RenleVia
{
    /// <summary>
    /// 日志: Init之后, 崩溃日志写入 Crash.log, 警告写入 Warn.log, 调试信息写入 Debug.log (只写已注册的DebugFlag)
    /// </summary>
    public class LogUtil
    {
        private static readonly object locker = new object();
        private static readonly HashSet<DebugFlag> _debugFlags = new HashSet<DebugFlag>();
        private static string _path;

        /// <summary>
        /// 为true时什么也不写
        /// </summary>
        public static bool Disable { get; set; }

        /// <summary>
        /// 调试时解析源文件的根目录
        /// </summary>
        public static string DebugParsePath { get; set; }

        public static void Init(string path)
        {
            _path = path;
            Disable = false;
        }

        public static void RegistDebugFlag(DebugFlag debugFlag)
        {
            lock (locker)
            {
                _debugFlags.Add(debugFlag);
            }
        }

        public static void Debug(DebugFlag debugFlag, string message)
        {
            lock (locker)
            {
                if (_debugFlags.Contains(debugFlag))
                {
                    Write("Debug.log", debugFlag + " " + message);
                }
            }
        }

        public static Logger GetCrashLogger()
        {
            return new Logger("Crash.log");
        }

        public static Logger GetWarnLogger()
        {
            return new Logger("Warn.log");
        }

        private static void Write(string fileName, string message)
        {
            if (Disable || _path == null)
            {
                return;
            }

            lock (locker)
            {
                File.AppendAllText(_path + fileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + message + Environment.NewLine);
            }
        }

        public class Logger
        {
            private readonly string _fileName;

            internal Logger(string fileName)
            {
                _fileName = fileName;
            }

            public void Error(string message)
            {
                Write(_fileName, "ERROR " + message);
            }

            public void Error(string format, params object[] args)
            {
                Error(string.Format(format, args));
            }

            public void Error(Exception ex)
            {
                Error(ex.ToString());
            }

            public void Warn(string message)
            {
                Write(_fileName, "WARN " + message);
            }
        }
    }
}
