/*
 * Helpers for running an external PDF conversion: deploying a helper script, starting a converter
 * process and clearing leftover processes. KingsoftOfficeToPdf and StartConvertProcess both branch
 * on IsWorkingInWebWindow. When it is true they take an elevated path; otherwise they run under a
 * standard-user token. The command strings are public static fields that the static constructor
 * fills once, before any member of the class is first used. The two kill helpers find processes by
 * name. One then filters them by install folder; the other filters them by process ids recorded
 * before the work started.
 */
using System;
using System.Text;
using System.IO;
using System.Management;
using System.Diagnostics;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Security.Permissions;
using PptDocumentStructure;
using PptTools;
using TelleNia.Common;

namespace TelleNia.Plugin.Shared
{
    public partial class PluginUtils
    {
        /// <summary>
        /// The runtime runs the static constructor before the class is first used, so outside code
        /// always sees these fields set. They are not readonly, so an assignment anywhere changes
        /// them for every caller.
        /// </summary>
        public static string COMMAND_RESULT_SUCCESS;
        public static string COMMAND_RESULT_EXCEPTION;

        public static string COMMAND_INVALID_PARAMETER;
        public static string COMMAND_SEPRATOR;

        public static string COMMAND_TYPE_IS_WPS_V9_INSTALLED;
        public static string COMMAND_TYPE_IS_WPP_V9_INSTALLED;
        public static string COMMAND_TYPE_WPS_TO_PDF;
        public static string COMMAND_TYPE_WPP_TO_PDF;

        static PluginUtils()
        {
            COMMAND_RESULT_SUCCESS = Bootstrap2.AssemblyBootstrap.GetString(14378);
            COMMAND_RESULT_EXCEPTION = Bootstrap2.AssemblyBootstrap.GetString(26194);
            COMMAND_INVALID_PARAMETER = Bootstrap2.AssemblyBootstrap.GetString(8666);
            COMMAND_SEPRATOR = Bootstrap2.AssemblyBootstrap.GetString(26202);
            COMMAND_TYPE_IS_WPS_V9_INSTALLED = Bootstrap2.AssemblyBootstrap.GetString(8666);
            COMMAND_TYPE_IS_WPP_V9_INSTALLED = Bootstrap2.AssemblyBootstrap.GetString(26208);
            COMMAND_TYPE_WPS_TO_PDF = Bootstrap2.AssemblyBootstrap.GetString(26214);
            COMMAND_TYPE_WPP_TO_PDF = Bootstrap2.AssemblyBootstrap.GetString(26220);
        }

        public static string GetAppPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Returns the helper's path under the application base directory. The bundled script is
        /// copied there only when no file exists at that path, so an existing file is kept as it is
        /// and not refreshed.
        /// </summary>
        public static string GetWpsHelperFullFileName() 
        {
            string executeFileName = Path.Combine(GetAppPath(), KSOHelperFileNameS);

            if (!File.Exists(executeFileName))
            {
                string ScriptFileName = GetResourceFile("KSOHelperS.wsf");
                File.Copy(ScriptFileName, executeFileName);
            }
            // KSOHelperV is assigned to KSOHelperVersionV on every call, whether or not a copy was
            // made.
            KSOHelperVersionV = KSOHelperV;
            return executeFileName;
        }

        /// <summary>
        /// Kills only wps processes whose executable path contains the WPS folder under TempPath,
        /// so other running copies are left alone. Any exception, including one raised while
        /// reading a process's MainModule, is logged and ends the sweep for the processes that
        /// remain.
        /// </summary>
        public static void KillWpsHelper()
        {
            try
            {
                string mainProcessName = "wps";
                VbaLibrary.VbaLibrary.AddToLog("PptDocumentStructure.PluginUtils.KillWpsHelper() " + mainProcessName);
                if (!string.IsNullOrEmpty(mainProcessName))
                {
                    Process[] _processs = System.Diagnostics.Process.GetProcessesByName(mainProcessName);
                    VbaLibrary.VbaLibrary.AddToLog("PptDocumentStructure.PluginUtils.KillWpsHelper() donw!" + _processs.Length);
                    if (_processs.Length > 0)
                    {
                        foreach (Process p in _processs)
                        {
                            string WPSDIR = Path.Combine(PptDocumentStructure.PluginUtils.TempPath, "WPS");
                            VbaLibrary.VbaLibrary.AddToLog("PptDocumentStructure.PluginUtils.KillWpsHelper() Path.Combine " + WPSDIR);
                            if (p.MainModule.FileName.Contains(WPSDIR))
                            {
                                VbaLibrary.VbaLibrary.AddToLog("PptDocumentStructure.PluginUtils.KillWpsHelper p.Kill()!" + p.Id.ToString());
                                p.Kill();
                                p.Close();
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                VbaLibrary.VbaLibrary.AddToLog("PptDocumentStructure.PluginUtils.KillWpsHelper() Exception!" + e.ToString());
            }
        }

        /// <summary>
        /// In a web window, logFileName is passed on; otherwise it is not used. Both calls take
        /// commandType first, then the source and target names.
        /// </summary>
        public static MethodResult KingsoftOfficeToPdf(string srcFileName, string targetFileName, string commandType, string logFileName)
        {
            if (PluginUtils.IsWorkingInWebWindow())
                return LocalCodeService.KingsoftOfficeToPdfWorkingInWebWindow(commandType, srcFileName, targetFileName, logFileName);

            return LocalCodeService.KingsoftOfficeToPdf(commandType, srcFileName, targetFileName);

        }

        public static string StartConvertProcess(string excuteFileName, string[] arguments)
        {
            // Each argument is quoted, so one that contains a space reaches the child process whole.
            string commandLine = "\"" + string.Join("\" \"", arguments) + "\"";
            // Either path returns the child process's captured output as a string.
            if (PluginUtils.IsWorkingInWebWindow())
                return StartConvertProcessAsElevatedUser(excuteFileName, commandLine);
            return StartConvertProcessAsStandardUser(excuteFileName, commandLine);
        }

        /// <summary>
        /// Runs the converter with a limited-privilege token and returns the output that Execute
        /// reports. The asserts require a machine that is not an AD server, a non-null file name
        /// and TryToPerformAsNonAdmin turned off. The using block disposes RunAsLimitedPrivilege
        /// even if Execute throws.
        /// </summary>
        public static string StartConvertProcessAsStandardUser(string excuteFileName, string arguments)
        {
            TelleNia.VbaLibrary.Debugger.Instance.AssertInternal(!PluginUtils.IsADServer());
            System.Diagnostics.Trace.Assert(excuteFileName != null);
            System.Diagnostics.Trace.Assert(!LocalCodeService.TryToPerformAsNonAdmin);

            using (RunAsLimitedPrivilege limitedPrivilege = new RunAsLimitedPrivilege())
            {
                string output;
                IntPtr handle = limitedPrivilege.AcquirePrimaryTokenHandle;
                limitedPrivilege.Execute(excuteFileName, arguments, out output);

                return output;
            }
        }

        public static string StartConvertProcessAsElevatedUser(string excuteFileName, string arguments)
        {
            TelleNia.VbaLibrary.Debugger.Instance.AssertInternal(!PluginUtils.IsADServer());
            System.Diagnostics.Trace.Assert(excuteFileName != null);
            IntPtr proc = IntPtr.Zero;

            // CREATE_DEFAULT_ERROR_MODE starts the new process with the default error mode instead
            // of inheriting this process's mode.
            LocalCodeService.UserAccountControlHelper.LaunchOptions launchOptions = new LocalCodeService.UserAccountControlHelper.LaunchOptions()
            {
                CreationFlags = LocalCodeService.UserAccountControlHelper.LaunchOptions.LaunchOptionCreationFlags.CREATE_DEFAULT_ERROR_MODE
            };

            string output;
            // The child process is created with the handle that AllowUacAccess returns. ReadPipe
            // then fills output using the process handle that CreateProcessWithTokenW put into
            // proc.
            IntPtr handle = LocalCodeService.UserAccountControlHelper.AllowUacAccess();

            LocalCodeService.UserAccountControlHelper.CreateProcessWithTokenW(handle, excuteFileName, arguments, launchOptions, out proc);

            LocalCodeService.UserAccountControlHelper.ReadPipe(out output, ref proc);
            return output;
        }


        /// <summary>
        /// Kills each process named processName whose id is not a key in beforeProcessIds, which
        /// means copies started after the ids were recorded. An empty name or a null map does
        /// nothing. Example: recorded {100}, running 100 and 204, so 204 is killed and 100 is kept.
        /// </summary>
        public static void KillNotQuitApp(string processName, Dictionary<int, object> beforeProcessIds)
        {
            if (string.IsNullOrEmpty(processName))
            {
                return;
            }

            if (beforeProcessIds == null)
            {
                return;
            }

            Action kill = () =>
            {
                // The pause comes before the process list is read, so a process that exits during
                // that half second is not killed.
                Thread.Sleep(500);
                Process[] _processs = System.Diagnostics.Process.GetProcessesByName(processName);
                foreach (Process p in _processs)
                {
                    // With no recorded processes, clean up all of them: PPTPlayXXFilter.exe may stay resident in the system.
                    if (0 == beforeProcessIds.Count || !beforeProcessIds.ContainsKey(p.Id))
                    {
                        p.Kill();
                        p.Close();
                    }
                }
            };

            // The lambda runs at once on the calling thread, so the method blocks for the pause
            // and for every kill.
            kill();
        }
    }
}
