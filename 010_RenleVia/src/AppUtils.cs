/*
 * Builds the application's folder layout under the Data folder of the app root, shows localized
 * message boxes, sets up logging and the socket URL from the config file, and wraps clipboard,
 * process and thread helpers. Most path getters come in pairs: the plain one only builds the
 * string, and the GetAndCreate one also creates the folder through AppPathUtils. The work,
 * pen-data, upload-note and exam-resource folders end in a DateTime.Now tick stamp. That stamp is
 * chosen on the first request and kept in static state for the rest of the process, so later calls
 * reuse the same folder.
 */
using Basic.Common;
using Locales;
using Microsoft.Win32;
using TelleNia.Common;
using TelleNia.Engine.ApiHelper;
using Newtonsoft.Json;
using RenleVia.Bean;
using RenleVia.Wacom.PendoBtap;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace RenleVia
{
    public class AppUtils
    {
        /// <summary>
        /// Flags for SetWindowPos: NOSIZE keeps the current size and NOMOVE keeps the current
        /// position, so a call can change only the z-order.
        /// </summary>
        public const uint SWP_NOSIZE = 1;
        public const uint SWP_NOMOVE = 2;
        private static readonly object locker = new object();
        /// <summary>
        /// Caches one work folder per instance id, so every later call for the same id returns the
        /// same tick-stamped path.
        /// </summary>
        private static Dictionary<string, string> _appWorkTempPathDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Set lazily on the first call of the matching getter and never reset, so one run keeps
        /// one pen-data folder.
        /// </summary>
        private static string _apPenDataTempPath = null;
        private static string _apUploadNoteTempPath = null;
        private static string _apExamResourceTempPath = null;
        /// <summary>
        /// Insert-after handles for SetWindowPos: 0 is top, 1 is bottom, -1 is topmost and -2
        /// clears topmost.
        /// </summary>
        public static IntPtr HWND_TOP = new IntPtr(0);
        public static IntPtr HWND_BOTTOM = new IntPtr(1);
        public static IntPtr HWND_TOPMOST = new IntPtr(-1);
        public static IntPtr HWND_NOTOPMOST = new IntPtr(-2);
        private static string _taRootPath;

        private static string GetTARootPath()
        {
            string path = AppUtils.GetAppPath();
            int length = path.IndexOf(AppConfig.AppName);
            CynoNix.Common.App.Log.AppLog.Debug("GetAppPath:" + path);
            return path.Substring(0, Math.Max(length, path.Length));
        }

        /// <summary>
        /// 缩放比例 绝对尺寸 scaled
        /// </summary>
        /// <param name="absoluteWidth"></param>
        /// <param name="absoluteHeight"></param>
        /// <param name="relativeWidth"></param>
        /// <param name="relativeHeight"></param>
        /// <returns></returns>
        public static int[] GetScaledSize(int absoluteWidth, int absoluteHeight, int relativeWidth, int relativeHeight)
        {
            // If both sizes have the same orientation (both portrait, or both landscape or
            // square), the absolute size is returned unchanged. For example, 800x600 against
            // 400x300 gives 800x600.
            if ((absoluteWidth < absoluteHeight && relativeWidth < relativeHeight) || (absoluteWidth >= absoluteHeight && relativeWidth >= relativeHeight))
            {
                return new int[] { absoluteWidth, absoluteHeight };
            }
            else if (absoluteWidth < absoluteHeight && relativeWidth >= relativeHeight)
            {
                // Portrait absolute with landscape relative: the width is scaled by
                // relativeHeight/relativeWidth. For example, 600x800 with 400x300 gives
                // 600*300/400 = 450, so the result is 450x800. Integer division truncates, and a
                // relativeWidth of 0 throws DivideByZeroException.
                int width = absoluteWidth * relativeHeight / relativeWidth;
                return new int[] { width, absoluteHeight };
            }

            // The only case left is landscape absolute with portrait relative. For example,
            // 800x600 with 300x400 gives 600*400/300 = 800, so the result is 800x800.
            int height = absoluteHeight * relativeHeight / relativeWidth;
            return new int[] { absoluteWidth, height };
        }

        public static string GetAppWorkTempRootPath()
        {
            string path = PathUtils.AppendPath(AppUtils.GetAppDataTempPath(), "Work");
            return path;
        }

        public static string GetAndCreateAppWorkTempRootPath()
        {
            string path = PathUtils.AppendPath(AppUtils.GetAppDataTempPath(), "Work");
            AppPathUtils.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Gives &lt;Data&gt;\Temp\Work\&lt;instanceId&gt;\&lt;ticks&gt;. The tick stamp comes from
        /// the first call for that id. A null instanceId makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public static string GetAppWorkTempPath(string instanceId)
        {
            string rootPath = GetAppWorkTempRootPath();
            string path = null;
            if (_appWorkTempPathDictionary.ContainsKey(instanceId))
            {
                path = _appWorkTempPathDictionary[instanceId];
            }

            // An empty string stored for the id is treated like a missing entry and is replaced
            // with a new stamped path.
            if (string.IsNullOrEmpty(path))
            {
                path = PathUtils.AppendPath(rootPath, instanceId);
                path = PathUtils.AppendPath(path, GetTimestamp().ToString());
                _appWorkTempPathDictionary[instanceId] = path;
            }
            return path;
        }

        public static string GetAndCreateAppWorkTempPath(string instanceId)
        {
            string path = AppUtils.GetAppWorkTempPath(instanceId);
            AppPathUtils.CreateDirectory(path);
            return path;
        }

        public static string GetAppWorkTempDataPath(string instanceId)
        {
            string path = PathUtils.AppendPath(GetAppWorkTempPath(instanceId), "Data");

            return path;
        }

        public static string GetAndCreateAppWorkTempDataPath(string instanceId)
        {
            string path = AppUtils.GetAppWorkTempDataPath(instanceId);
            AppPathUtils.CreateDirectory(path);
            return path;
        }

        public static string GetAppWorkTempDataExamPath(string instanceId)
        {
            string path = PathUtils.AppendPath(GetAppWorkTempDataPath(instanceId), "Exam");
            return path;
        }

        public static string GetAndCreateAppWorkTempDataExamPath(string instanceId)
        {
            string path = AppUtils.GetAppWorkTempDataExamPath(instanceId);
            AppPathUtils.CreateDirectory(path);
            return path;
        }


        public static string GetAppWorkTempDataExamPaperPath(string instanceId)
        {
            string path = PathUtils.AppendPath(GetAppWorkTempDataExamPath(instanceId), "Paper");
            return path;
        }

        public static string GetAndCreateAppWorkTempDataExamPaperPath(string instanceId)
        {
            string path = AppUtils.GetAppWorkTempDataExamPaperPath(instanceId);
            AppPathUtils.CreateDirectory(path);
            return path;
        }

        public static string GetAppWorkTempDataHomeworkPath(string instanceId)
        {
            string path = PathUtils.AppendPath(GetAppWorkTempDataPath(instanceId), "Homework");
            return path;
        }

        public static string GetAndCreateAppWorkTempDataHomeworkPath(string instanceId)
        {
            string path = AppUtils.GetAppWorkTempDataHomeworkPath(instanceId);
            AppPathUtils.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Gives ...\&lt;instanceId&gt;\&lt;ticks&gt;\Data\Exam\Paper\&lt;resourceId&gt;. It builds
        /// the name only and creates no folder.
        /// </summary>
        public static string GetAppWorkTempDataExamFileName(string resourceId, string instanceId)
        {
            string path = PathUtils.AppendPath(GetAppWorkTempDataExamPaperPath(instanceId), resourceId);
            return path;
        }

        public static string GetAndCreateAppWorkTempApPendDataPath()
        {
            string path = PathUtils.AppendPath(AppUtils.GetAppDataTempPath(), "PendData");
            AppPathUtils.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The first call creates the parent PendData folder and picks the tick subfolder. The
        /// subfolder itself is not created here, and later calls return the cached string.
        /// </summary>
        public static string GetAppWorkTempApPendDataPath()
        {
            if (_apPenDataTempPath == null)
            {
                // The parent is created before the stamp is appended, so a caller only has to
                // create the final tick folder.
                _apPenDataTempPath = PathUtils.AppendPath(GetAndCreateAppWorkTempApPendDataPath(), GetTimestamp().ToString());
            }
            return _apPenDataTempPath;
        }

        public static string GetAndCreateAppWorkTempApUploadNotePath()
        {
            string path = PathUtils.AppendPath(AppUtils.GetAppDataTempPath(), "UploadNote");
            AppPathUtils.CreateDirectory(path);
            return path;
        }

        public static string GetAppWorkTempApUploadNotePath()
        {
            if (_apUploadNoteTempPath == null)
            {
                _apUploadNoteTempPath = PathUtils.AppendPath(GetAndCreateAppWorkTempApUploadNotePath(), GetTimestamp().ToString());
            }
            return _apUploadNoteTempPath;
        }

        public static string GetAndCreateAppWorkTempApExamResourcePath()
        {
            string path = PathUtils.AppendPath(AppUtils.GetAppDataTempPath(), "ExamResource");
            AppPathUtils.CreateDirectory(path);
            return path;
        }

        public static string GetAppWorkTempApExamResourcePath()
        {
            if (_apExamResourceTempPath == null)
            {
                _apExamResourceTempPath = PathUtils.AppendPath(GetAndCreateAppWorkTempApExamResourcePath(), GetTimestamp().ToString());
            }
            return _apExamResourceTempPath;
        }

        /// <summary>
        /// Every Data path is built on this: the root path from PathUtils with a trailing
        /// backslash.
        /// </summary>
        public static string GetAppPath() 
        {
            string path = PathUtils.GetRootPath();
            return path + "\\";
        }

        public static string GetAppDataPath()
        {
            string path = PathUtils.AppendPath(AppUtils.GetAppPath(), "Data");
            return path;
        }

        public static string GetAndCreateAppDataPath()
        {
            string path = AppUtils.GetAppDataPath();
            AppPathUtils.CreateDirectory(path);
            return path;
        }

        public static string GetAppCrashPath()
        {
            string path = PathUtils.AppendPath(AppUtils.GetAppDataPath(), _taRootPath+"CrashLog");
            return path;
        }

        public static string GetAndCreateAppCrashPath()
        {
            string path = AppUtils.GetAppCrashPath();
            AppPathUtils.CreateDirectory(path);
            return path;
        }

        public static string GetAppDataTempPath()
        {
            string path = PathUtils.AppendPath(AppUtils.GetAppDataPath(), "Temp");
            return path;
        }

        public static string GetAndCreateAppDataTempPath()
        {
            string path = AppUtils.GetAppDataTempPath();
            AppPathUtils.CreateDirectory(path);
            return path;
        }

        public static string GetAppDataUpgradePath()
        {
            // Gives <Data>\<AppName>Update\Upgrade. Until AppConfig.AppName is set, the folder is
            // just "Update\Upgrade".
            string path = PathUtils.AppendPath(AppUtils.GetAppDataPath(), AppConfig.AppName + "Update\\Upgrade");
            return path;
        }

        public static string GetAndCreateAppDataUpradePath()
        {
            string path =  AppUtils.GetAppDataUpgradePath();
            AppPathUtils.CreateDirectory(path);
            return path;
        }

        public static string GetAppDataUpradeFullFileName()
        {
            string path = AppUtils.GetAppDataUpgradePath();
            string fileName = PathUtils.AppendPath(path, "Upgrade.exe");
            return fileName;
        }

        /// <summary>
        /// 获取应用程序日志目录
        /// </summary>
        /// <returns></returns>
        public static string GetAppLogPath()
        {
            string path = PathUtils.AppendPath(AppUtils.GetAppDataPath(), "Logs");
            return path;
        }


        /// <summary>
        /// 获取应用程序日志目录并创建目录
        /// </summary>
        /// <returns></returns>
        public static string GetAndCreateAppLogPath()
        {
            string path = AppUtils.GetAppLogPath();
            AppPathUtils.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Reports the driver as installed on every call; it does not look at the system.
        /// </summary>
        public static bool IsWacomDriverInstalled()
        {
            return true;
        }

        public static void UpdateWacomDriverInstalled() 
        { 
        }

        public static string GetDriverRootPath()
        {
            // There is only one suffix, the empty one, so the loop checks a single candidate
            // folder named WacomTablet_x32.
            string[] profixs = new string[] { "" };

            for (int i = 0, count = profixs.Length; i < count; i++)
            {
                string path = string.Format("{0}WacomTablet_x32{1}", AppUtils.GetAppDataPath(), profixs[i]);
                if (AppPathUtils.IsExisted(path))
                {
                    return path;
                }
            }
            // Returns null when the candidate folder does not exist. GetWacomDriverFullFileName
            // then passes that null on to PathUtils.AppendPath.
            return null;
        }

        /// <summary>
        /// 获取wacom驱动程序名称
        /// </summary>
        /// <returns></returns>
        public static string GetWacomDriverFullFileName()
        {
            string path = AppUtils.GetDriverRootPath();
            string fileName = PathUtils.AppendPath(path, @"Driver\Setup.exe");
            return fileName;
        }

        /// <summary>
        /// 获取wacom驱动下载地址
        /// </summary>
        /// <returns></returns>
        public static string GetWacomDriverDownloadUrl()
        {
            string url = string.Empty;
            // Picks the installer by pen driver type. WIN7 types get a WIN7 build, and both WIN8
            // types get the same x64 build.
            switch (MachineUtils.GetPenDriverType())
            {
                case PenDriverType.WIN8_32:
                    url = "https://downloads.example/update/pen/wacom/WacomTablet_x64.1.0.13_Setup.exe";
                    break;
                case PenDriverType.WIN8_64:
                    url = "https://downloads.example/update/pen/wacom/WacomTablet_x64.1.0.13_Setup.exe";
                    break;
                case PenDriverType.WIN7_32:
                    url = "https://downloads.example/update/pen/wacom/WacomTablet_x32_WIN7.6.3.6-4_Setup.exe";
                    break;
                case PenDriverType.WIN7_64:
                    url = "https://downloads.example/update/pen/wacom/WacomTablet_x64_WIN7.6.3.6-4_Setup.exe";
                    break;
            }
            // Any type without a case leaves url empty, and it falls back to the same installer
            // that the WIN8 cases use.
            if (url == string.Empty)
            {
                url = "https://downloads.example/update/pen/wacom/WacomTablet_x64.1.0.13_Setup.exe";
            }
            return url;
        }

        /// <summary>
        /// 获取程序运行日志文件名称
        /// </summary>
        /// <returns></returns>
        public static string GetAppLogFullFileName()
        {
            string path = AppUtils.GetAppLogPath();
            string fileName = PathUtils.AppendPath(path, "APLog.txt");
            return fileName;
        }

        public static string GetDatabaseFullFileName()
        {
            string path = PathUtils.AppendPath(GetAppDataPath(), "Storage.fsdb");
            return path;
        }
        /// <summary>
        /// 获取我的文档完整路径
        /// </summary>
        /// <returns>我的文档完整路径</returns>
        public static string GetMyDocumentsPath()
        {
            string result;
            try
            {
                // Reads the "Personal" value under User Shell Folders for the current user.
                // RegistryKey.GetValue expands environment variables in it by default.
                string registryPath = @"Software\Microsoft\Windows\CurrentVersion\Explorer\User Shell Folders";
                RegistryKey keyCurrentUser = Registry.CurrentUser;
                RegistryKey key2 = keyCurrentUser.OpenSubKey(registryPath);
                string key3 = "";
                // A missing key leaves the result empty, as an exception does. Callers such as
                // GetMyDocumentsFlagPath then build a path on an empty root.
                if (key2 != null)
                {
                    key3 = (string)key2.GetValue("Personal", "");
                    key2.Close();
                }
                result = key3;
            }
            catch
            {
                result = "";
            }
            return result;
        }

        public static string GetMyDocumentsFlagPath()
        {
            string path = PathUtils.AppendPath(AppUtils.GetMyDocumentsPath(), "MyeBookFlag");
            return path;
        }

        public static string GetAndCreateMyDocumentsFlagPath()
        {
            string path = AppUtils.GetMyDocumentsFlagPath();
            AppPathUtils.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// 获取应用程序temp目录
        /// </summary>
        /// <returns></returns>
        public static string GetAppTempPath()
        {
            // Unlike GetAppDataTempPath, this depends on the process's current directory and not
            // on the app root, so it moves if the working directory changes.
            return PathUtils.AppendPath(System.Environment.CurrentDirectory, "Temp");
        }

        public static string GetTempFileName() 
        {
            // The name is the MD5 of the local time to a ten-thousandth of a second, so two calls
            // in that same span return the same name. The Temp folder is not created here.
            return PathUtils.AppendPath(GetAppTempPath(), MD5Utils.Encrypt(DateTime.Now.ToString("yyyyMMddHHmmssffff")));
        }

        public static string GetAppCrashLogFullFileName()
        {
            string path = AppUtils.GetAppLogPath();
            string fileName = PathUtils.AppendPath(path, "crashlog.txt");
            return fileName;
        }
        /// <summary>
        /// 复制内容到剪切板
        /// </summary>
        /// <param name="copyString"></param>
        public static Boolean ClipboardSetData(string copyString)
        {
            // The clipboard is opened and emptied before allocation. This is because
            // SetClipboardData needs the clipboard open, and it places the new text in place of
            // what was there.
            NativeMethods.OpenClipboard(IntPtr.Zero);
            NativeMethods.EmptyClipboard();
            IntPtr pointer = IntPtr.Zero;
            try
            {
                // Counts UTF-16 bytes including the terminating null. For example, "ab" needs
                // (2+1)*2 = 6 bytes.
                var bytes = (copyString.Length + 1) * 2;
                pointer = NativeMethods.GlobalAlloc(NativeMethods.GMEM_MOVEABLE, (UIntPtr)bytes);

                if (pointer == IntPtr.Zero)
                    throw NativeError.CreateInvalidNativeCallException<string>();

                IntPtr lockAddr = NativeMethods.GlobalLock(pointer);
                if (lockAddr == IntPtr.Zero)
                    throw NativeError.CreateInvalidNativeCallException<string>();
                try
                {
                    // Copies the characters plus the added "\0" into the locked block, so the text
                    // handed over as CF_UNICODETEXT is null-terminated.
                    Marshal.Copy((copyString + "\0").ToCharArray(), 0, lockAddr, copyString.Length + 1);
                }
                finally
                {
                    NativeMethods.GlobalUnlock(pointer);
                }
                // A non-zero result means the system took the memory handle; a zero result is
                // turned into an exception and logged below.
                IntPtr result = NativeMethods.SetClipboardData(NativeMethods.CF_UNICODETEXT, pointer);
                if (result == IntPtr.Zero) throw NativeError.CreateInvalidNativeCallException<string>();
                return true;
            }
            catch (ExternalException ex)
            {
                CynoNix.Common.App.Log.AppLog.Error("AppUtils.ClipboardSetData 1:" + ex.ErrorCode + "--" + ex.StackTrace);
            }
            catch (Exception ex)
            {
                CynoNix.Common.App.Log.AppLog.Error("AppUtils.ClipboardSetData 2:" + ex.StackTrace);
            }
            finally
            {
                if (pointer == IntPtr.Zero) NativeMethods.GlobalFree(pointer);
                NativeMethods.CloseClipboard();
            }
            // Reached only after an exception has been logged; a successful copy returns true from
            // inside the try.
            return false;
        }

        /// <summary>
        /// 获取主版本号
        /// </summary>
        /// <returns></returns>
        public static string GetAppMainVersion()
        {
            return CommonUtils.GetAppMainVersion();
        }

        /// <summary>
        /// 获取更新版本
        /// </summary>
        /// <returns></returns>
        public static string GetAppUpdateVersion()
        {
            return CommonUtils.GetAppUpdateVersion();
        }

        /// <summary>
        /// 获取完整Exe版本(eg v3.6.12.23543)
        /// </summary>
        /// <returns></returns>
        public static string GetAppFullVersion()
        {
            return CommonUtils.GetAppFullVersion();
        }

        /// <summary>
        /// 弹出错误提示框(包含错误代码)
        /// </summary>
        /// <param name="status"></param>
        /// <param name="message"></param>
        public static void ShowErrorMessage(int status, string message)
        {
            MessageBoxIcon icon = MessageBoxIcon.Error;
            // Status 600 picks the Stop icon, and any other status uses Error. The one-argument
            // overload always passes 600.
            if (status == 600) icon = MessageBoxIcon.Stop;
            string result = string.Format(SR.GetString("IDS_MESSAGE_BOX_CODE_MESSAGE"), status, message);
            // Reloads the localized strings before showing the box. AppConfig.MessageBoxTitle
            // falls back to AppConstants.MESSAGE_BOX_TITLE while no title is set, so the box
            // follows the current language.
            AppConstants.APP_NAME = SR.GetString("IDS_APP_NAME");
            AppConstants.MESSAGE_BOX_TITLE = SR.GetString("IDS_MESSAGE_BOX_TITLE");
            MessageBox.Show(result, RenleVia.AppConfig.MessageBoxTitle, MessageBoxButtons.OK, icon);
        }

        public static void ShowErrorMessage(string message)
        {
            ShowErrorMessage(600, message);
        }

        public static void ShowMessage(string msg, MessageBoxIcon icon)
        {
            switch (icon)
            {
                // Error messages go through ShowErrorMessage, so they get the code-600 format and
                // the Stop icon.
                case MessageBoxIcon.Error:
                    ShowErrorMessage(msg);
                    break;
                default:
                    MessageBoxIcon newIcon = icon;

                    // The box only has an OK button, so a Question icon is shown as Information.
                    if (icon == MessageBoxIcon.Question) {
                        newIcon = MessageBoxIcon.Information;
                    }
                    AppConstants.APP_NAME = SR.GetString("IDS_APP_NAME");
                    AppConstants.MESSAGE_BOX_TITLE = SR.GetString("IDS_MESSAGE_BOX_TITLE");
                    MessageBox.Show(msg, RenleVia.AppConfig.MessageBoxTitle, MessageBoxButtons.OK, newIcon);
                    break;
            }

        }

        public static void ShowMessage(string msg)
        {
            MessageBoxIcon icon = MessageBoxIcon.Information;
            
            AppConstants.APP_NAME = SR.GetString("IDS_APP_NAME");
            AppConstants.MESSAGE_BOX_TITLE = SR.GetString("IDS_MESSAGE_BOX_TITLE");
            MessageBox.Show(msg, RenleVia.AppConfig.MessageBoxTitle, MessageBoxButtons.OK, icon);
        }

        public static void ShowMessage(string format, MessageBoxIcon icon, params object[] args)
        {
            // string.Format throws FormatException if the format refers to more arguments than
            // were passed, and no box is shown then.
            string msg = string.Format(format, args);
            ShowMessage(msg,icon);
        }

        public static void ShowMessage(string format, params object[] args)
        {
            string msg = string.Format(format, args);
            ShowMessage(msg);
        }

        public static void ShowErrorMessage(string format, params object[] args)
        {
            string msg = string.Format(format, args);
            ShowErrorMessage(msg);
        }


        private static void LogSet()
        {
        }


        /// <summary>
        /// 重置日志目录
        /// </summary>
        /// <param name="debugFlag"></param>
        public static void LogReset(DebugFlag debugFlag)
        {
            
            try
            {
                // A LogPath entry in the config file overrides the default Logs folder. The flag
                // name is then added as a subfolder, for example ...\Logs\ON.
                string rootPath = CommonUtils.GetValueFromConfigFile("LogPath");
                if (string.IsNullOrEmpty(rootPath))
                {
                    rootPath = AppUtils.GetAppLogPath();
                }

                string path = PathUtils.AppendPath(rootPath, debugFlag.ToString());
                CynoNix.Common.App.Log.AppLog.SetLogFileDirPath(path);
            }
            catch (Exception ex)
            {
                CynoNix.Common.App.Log.AppLog.Error("AppUtils.LogReset:" + ex.StackTrace);
            }
        }

        public static void LogSetting()
        {
            // ON turns on all three switches. ON_OFF turns on logging and writing but not
            // Save_App_Log. OFF_ON turns on writing only. Any other value leaves all three off.
            DebugFlag debugFlag = (DebugFlag)CommonUtils.GetValueFromConfigFile("DebugFlag", typeof(DebugFlag));
            CynoNix.Common.App.Log.AppLog.OnOff = debugFlag == DebugFlag.ON || debugFlag == DebugFlag.ON_OFF;
            CynoNix.Common.App.Log.AppLog.WriteOnOff = debugFlag == DebugFlag.ON || debugFlag == DebugFlag.ON_OFF || debugFlag == DebugFlag.OFF_ON;
            CynoNix.Common.App.Log.AppLog.Save_App_Log = debugFlag == DebugFlag.ON;
            // The log folder is only moved when logging is on, so with writing alone (OFF_ON) the
            // log keeps its default folder.
            if (CynoNix.Common.App.Log.AppLog.OnOff)
            {
                LogReset(debugFlag);
            }
        }

        public static void ConnectingSetting()
        {
            // Copies the WebSocketUrl config entry into the shared Session, so it has to run
            // before anything reads Session.WSUrl.
            Session.WSUrl = CommonUtils.GetValueFromConfigFile("WebSocketUrl");
            CynoNix.Common.App.Log.AppLog.Debug(string.Format("WSUrl:[{0}]", Session.WSUrl));
        }

        /// <summary>
        /// 判断网络是否可用
        /// </summary>
        /// <returns></returns>
        public static bool IsNetworkAvailable()
        {
            System.Net.NetworkInformation.NetworkInterface[] interfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            // A machine that lists zero or one interface is reported as offline, so a lone
            // loopback adapter counts as no network.
            if (interfaces == null || interfaces.Length <= 1)
            {
                return false;
            }

            bool result = false;
            for (int i = 0, count = interfaces.Length; i < count; i++)
            {
                System.Net.NetworkInformation.NetworkInterface card = interfaces[i];
                if (card.NetworkInterfaceType != NetworkInterfaceType.Loopback && card.NetworkInterfaceType != NetworkInterfaceType.Tunnel && card.NetworkInterfaceType != NetworkInterfaceType.Unknown)
                {
                    if (card.OperationalStatus == OperationalStatus.Up)
                    {
                        // A wired-type interface that is up returns at once. An interface that is
                        // up but wireless or a modem only sets the result, and the loop keeps
                        // looking for a wired one.
                        if (card.NetworkInterfaceType != NetworkInterfaceType.Wireless80211 && card.NetworkInterfaceType != NetworkInterfaceType.GenericModem)
                        {
                            return true;
                        }

                        result = true;
                    }

                }
            }
            return result;
        }

        public static void DeleteAppDataTempPath()
        {
            // The folder is created before it is deleted, so Delete always gets a folder that
            // exists.
            AppPathUtils.Delete(AppUtils.GetAndCreateAppDataTempPath());
        }

        public static void DeleteAppTempPath()
        {
            AppPathUtils.Delete(GetAppTempPath());
        }

        public static void DeleteAppWorkTempApUploadNotePath()
        {
            // If no upload-note path was cached yet, this call picks a new stamp. That folder has
            // not been created, so the method returns at the existence check.
            string path = GetAppWorkTempApUploadNotePath();

            if (!AppPathUtils.IsExisted(path))
            {
                return;
            }

            CynoNix.Common.App.Log.AppLog.Info(string.Format(@"DeleteAppWorkTempApUploadNotePath:[{0}]", path));

            // Only the files directly in the folder are deleted. Subfolders stay, and a file that
            // fails to delete is logged and skipped.
            string[] filenames = Directory.GetFiles(path);
            foreach (string filename in filenames)
            {
                try
                {
                    AppPathUtils.DeleteFile(filename);
                }
                catch (Exception ex)
                {
                    CynoNix.Common.App.Log.AppLog.Error(string.Format(@"DeleteAppWorkTempApUploadNotePath:[{0}]
                    {1}", filename, ex.StackTrace));
                }
            }
        }

        public static string GetDateTimeString(DateTime dateTime)
        {
            // Uses the 24-hour clock, so 2:05:09 PM is written as 14:05:09.
            string str = dateTime.ToString("yyyy-MM-dd HH:mm:ss");

            return str;
        }

        public static string GetEscapeJavascriptJson(string jsonString)
        {
            // Escapes only newlines and double quotes for a JavaScript string literal. For
            // example, a newline becomes backslash-n and a quote becomes backslash-quote; existing
            // backslashes are left as they are.
            return jsonString.Replace("\n", "\\n").Replace("\"", "\\\"");
        }

        public static string GetEscapeJavascriptJson2(string jsonString)
        {
            // Escapes one level deeper than GetEscapeJavascriptJson: a newline becomes two
            // backslashes and n, and a quote becomes three backslashes and a quote.
            return jsonString.Replace("\n", "\\\\n").Replace("\"", "\\\\\\\"");
        }

        public static long GetTimestamp()
        {
            // Ticks are 100-nanosecond units of local time, so two calls within one tick return
            // the same value, and so the same folder stamp.
            long result = DateTime.Now.Ticks;
            return result;
        }

        /// <summary>
        /// 执行应用程序
        /// </summary>
        /// <param name="excuteFileName">执行文件名称</param>
        /// <param name="arguments">参数</param>
        public static void StartProcess(string excuteFileName, string[] arguments)
        {
            string args = string.Empty;

            for (int i = 0, count = arguments.Length; i < count; i++)
            {
                // Each argument is wrapped in quotes, with its inner quotes escaped and null
                // treated as empty. For example, {"a b", null} becomes "a b" "". A null array
                // throws NullReferenceException.
                string value = "\"" + (arguments[i] ?? string.Empty).Replace("\"", "\\\"") + "\"";
                if (i == 0)
                {
                    args += value;
                }
                else
                {
                    args += " " + value;
                }
            }

            StartProcess(excuteFileName, args);
        }

        /// <summary>
        /// 执行应用程序
        /// </summary>
        /// <param name="excuteFileName">执行文件名称</param>
        /// <param name="arguments">参数</param>
        public static void StartProcess(string excuteFileName, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo();
            // Shell execute lets the file be started through its association, and the working
            // directory is set to the file's own folder.
            info.UseShellExecute = true;
            info.FileName = excuteFileName;
            info.WorkingDirectory = System.IO.Path.GetDirectoryName(excuteFileName);
            info.Arguments = arguments;
            try
            {
                System.Diagnostics.Process.Start(info);
            }
            catch (Exception ex)
            {
                // A failed start is only logged at Debug level and the call returns normally, so
                // callers cannot tell that it failed.
                CynoNix.Common.App.Log.AppLog.Debug("StartProcess##excuteFileName=[" + excuteFileName + "]##args=[" + arguments + "], error:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 执行应用程序并等待
        /// </summary>
        /// <param name="excuteFileName">执行文件名称</param>
        /// <param name="arguments">参数</param>
        public static void StartProcessWaitForExit(string excuteFileName, string arguments)
        {
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
            info.FileName = excuteFileName;
            info.WorkingDirectory = System.IO.Path.GetDirectoryName(excuteFileName);
            info.Arguments = arguments;
            // Blocks the calling thread until the process exits. Start failures are not caught
            // here and reach the caller.
            System.Diagnostics.Process p = System.Diagnostics.Process.Start(info);
            p.WaitForExit();
            CynoNix.Common.App.Log.AppLog.Error("exitcode:" + p.ExitCode);
            p.Close();
        }

        /// <summary>
        /// 判断URL是否以http开头
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool IsHttpUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            if (url.IndexOf("http") == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 安装Wacom驱动
        /// </summary>
        public static void InstallWacomDriver()
        {
            // Shows both notices first. The installer is launched only after the user has closed
            // them.
            AppUtils.ShowMessage(SR.GetString("IDS_NOTICE_PEN_DEVICE_NOTEXIST_INSTALL_PEN_DEVICE_DRIVER_1"));
            AppUtils.ShowMessage(SR.GetString("IDS_NOTICE_PEN_DEVICE_NOTEXIST_INSTALL_PEN_DEVICE_DRIVER_2"));
            string fileName = AppUtils.GetWacomDriverFullFileName();
            try
            {
                // StartProcess catches its own failures, so the third notice below still appears
                // if the installer did not launch.
                AppUtils.StartProcess(fileName, "");
                AppUtils.ShowMessage(SR.GetString("IDS_NOTICE_PEN_DEVICE_NOTEXIST_INSTALL_PEN_DEVICE_DRIVER_3"));
                // The value passed to Util.ExternalTimeControl depends on the platform: 1 for
                // Windows 7, 3 for Windows 8, and 2 for anything else.
                if (MachineUtils.GetOSPlatform() == MachineOSPlatform.WIN7_32 || MachineUtils.GetOSPlatform() == MachineOSPlatform.WIN7_64)
                {
                    Util.ExternalTimeControl(1);
                }
                else if (MachineUtils.GetOSPlatform() == MachineOSPlatform.WIN8_32 || MachineUtils.GetOSPlatform() == MachineOSPlatform.WIN8_64)
                {
                    Util.ExternalTimeControl(3);
                }
                else
                {
                    Util.ExternalTimeControl(2);
                }
            }
            catch (Exception ex)
            {
                CynoNix.Common.App.Log.AppLog.Debug("StartProcess##excuteFileName=[" + fileName + "]##args=[" + "" + "], error:" + ex.Message);
            }
        }

        public static bool IsLogPendoClientDeviceStatusChanged()
        {
            return false;
        }

        /// <summary>
        /// 启动线程运行事件
        /// </summary>
        /// <param name="action"></param>
        public static void RunThread(Action action)
        {
            // The lock only covers creating and starting the thread. The action itself runs
            // outside it, in parallel with other actions.
            lock (locker)
            {
                Thread thread = new Thread(delegate () {
                    action();
                });
                // As a background thread it does not keep the process alive at exit. An exception
                // thrown by the action is unhandled on this thread and ends the process.
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }
}
