using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using TelleNia.Common;
using TelleNia.Plugin.Shared;

namespace PptTools
{
    /// <summary>
    /// Runs the WPS→PDF helper program (PluginUtils.KSOHelperFileNameS in the application folder) and
    /// turns the result file it writes ("code:payload", where a conversion's payload is
    /// "status/message") into a MethodResult.
    /// </summary>
    public static class LocalCodeService
    {
        // The helper's own separator between the result code and its payload (003 Program).
        private const char ResultSeparator = ':';

        public static bool TryToPerformAsNonAdmin;

        public static MethodResult KingsoftOfficeToPdf(string commandType, string srcFileName, string targetFileName)
        {
            var resultFileName = Path.Combine(PptDocumentStructure.PluginUtils.TempPath, Guid.NewGuid().ToString("N") + ".txt");
            try
            {
                return KingsoftOfficeToPdfWorkingInWebWindow(commandType, srcFileName, targetFileName, resultFileName);
            }
            finally
            {
                Utils.DeleteFileSafe(resultFileName);
            }
        }

        /// <summary>
        /// logFileName is the file the helper writes its result to.
        /// </summary>
        public static MethodResult KingsoftOfficeToPdfWorkingInWebWindow(string commandType, string srcFileName, string targetFileName, string logFileName)
        {
            var output = PluginUtils.StartConvertProcess(PluginUtils.GetWpsHelperFullFileName(), new[] { commandType, logFileName, srcFileName, targetFileName });
            TelleNia.VbaLibrary.VbaLibrary.AddToLog("LocalCodeService.KingsoftOfficeToPdf " + output);
            return ReadResult(logFileName);
        }

        internal static MethodResult ReadResult(string resultFileName)
        {
            var text = File.Exists(resultFileName) ? File.ReadAllText(resultFileName) : string.Empty;
            var sep = text.IndexOf(ResultSeparator);
            int code;
            if (sep < 0 || !int.TryParse(text.Substring(0, sep), out code))
                return new MethodResult(false, -1, text);

            var payload = text.Substring(sep + 1);
            var slash = payload.IndexOf('/');
            int status;
            // "0" only says the command ran: a conversion's own status and message follow it.
            if (code == 0 && slash > 0 && int.TryParse(payload.Substring(0, slash), out status))
                return new MethodResult(status == 0, status, payload.Substring(slash + 1));
            return new MethodResult(code == 0, code, payload);
        }

        /// <summary>
        /// Starts a program with its output redirected, for RunAsLimitedPrivilege and
        /// UserAccountControlHelper.
        /// </summary>
        internal static Process Launch(string fileName, string arguments)
        {
            var info = new ProcessStartInfo(fileName, arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(fileName)
            };
            return Process.Start(info);
        }

        internal static string ReadToExit(Process process)
        {
            using (process)
            {
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// Launches the helper for a web window. Windows raises the token through UAC; here the
        /// current user's rights are used, and the process handle is a handle to the started
        /// Process until ReadPipe has read its output.
        /// </summary>
        public static class UserAccountControlHelper
        {
            public class LaunchOptions
            {
                public enum LaunchOptionCreationFlags
                {
                    CREATE_DEFAULT_ERROR_MODE = 0x04000000
                }

                public LaunchOptionCreationFlags CreationFlags { get; set; }
            }

            public static IntPtr AllowUacAccess()
            {
                return IntPtr.Zero;
            }

            public static bool CreateProcessWithTokenW(IntPtr token, string fileName, string arguments, LaunchOptions options, out IntPtr process)
            {
                process = GCHandle.ToIntPtr(GCHandle.Alloc(Launch(fileName, arguments)));
                return true;
            }

            public static void ReadPipe(out string output, ref IntPtr process)
            {
                var handle = GCHandle.FromIntPtr(process);
                output = ReadToExit((Process)handle.Target);
                handle.Free();
                process = IntPtr.Zero;
            }
        }
    }
}
