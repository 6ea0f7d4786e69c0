/*
 * Converts word-processing documents to PDF by driving a WPS application over COM automation, and
 * offers helpers to find that automation server and to run COM calls with failure handling.
 * WpsToPdf resolves the Kwps.Application type, starts an instance with alerts, macros and screen
 * updates turned off, opens the source hidden, exports it as PDF and reports the outcome as a
 * MethodResult status and localized message. Cleanup goes through RunWithOutHangs so a failing
 * close or release cannot replace that result, while RunWithOutRejected repeats a call as long as
 * it fails with one specific COM error code.
 */
using TelleNia.Common;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Locales;

namespace WpsHelper.WPS
{
    public class WpsUtils
    {

        /// <summary>
        /// Extensions treated as WPS documents; WpsToPdf does not check the source against this
        /// list itself.
        /// </summary>
        public static string[] WPS_FILE_EXTS = new string[]
        {
            ".wps", ".doc", ".docx", ".docm"
        };

        /// <summary>
        /// Status codes in the result: 0 success, 1 automation server not registered, 2 instance
        /// could not be created or configured, 3 source could not be opened, 999 any other
        /// exception such as a failed export; messages for 2, 3 and 999 append the exception text.
        /// </summary>
        public static MethodResult WpsToPdf(string srcFileName, string targetFileName)
        {
            MethodResult result = new MethodResult();
            dynamic wpsApp = null;
            Word.Documents documents = null;
            Word.Document document = null;
            // Number of documents the instance already held before this conversion, used in the
            // finally block to decide whether the application may be quit.
            int docCount = 0;

            try
            {
                Type wpsApplicationType;
                if (!IsWpsV9Installed(out wpsApplicationType))
                {
                    result.Status = 1;
                    result.Message = SR.GetString("Doc_WpsNotInstall");
                    return result;
                }

                try
                {
                    wpsApp = Activator.CreateInstance(wpsApplicationType);
                    // Macros are force-disabled and alerts, conversion confirmation and feature
                    // installs suppressed so that no dialog can stall the hidden, unattended
                    // session.
                    wpsApp.AutomationSecurity = Office.MsoAutomationSecurity.msoAutomationSecurityForceDisable;
                    wpsApp.DisplayAlerts = Word.WdAlertLevel.wdAlertsNone;
                    wpsApp.ScreenUpdating = false;
                    wpsApp.FeatureInstall = Office.MsoFeatureInstall.msoFeatureInstallNone;
                    wpsApp.Options.ConfirmConversions = false;
                }
                catch (Exception ex)
                {
                    result.Status = 2;
                    result.Message = SR.GetString("Doc_WpsStartFailed") + ex.Message;
                    return result;
                }

                documents = (Word.Documents)wpsApp.Documents;
                // Read before Open, so a fresh instance gives 0 and one already holding two
                // documents gives 2, which keeps that instance running afterwards.
                docCount = documents.Count;
                try
                {
                    document = documents.Open(srcFileName, Visible: false);
                }
                catch (Exception ex)
                {
                    result.Status = 3;
                    result.Message = SR.GetString("Doc_WpsOpenFailed") + ex.Message;
                    return result;
                }

                var targetFilePath = Path.GetDirectoryName(targetFileName);
                // Ensures the target directory exists so the export has a folder to write into.
                Utils.CreateFolderIfNotExistSafe(targetFilePath);
                // Positional Word-model arguments: do not open after export, optimize for print,
                // whole document (the 1, 1 page range only applies to page ranges), content only,
                // no document properties, keep IRM, no bookmarks, structure tags on, bitmap
                // missing fonts, not PDF/A.
                document.ExportAsFixedFormat(
                    targetFileName,
                    Word.WdExportFormat.wdExportFormatPDF,
                    false,
                    Word.WdExportOptimizeFor.wdExportOptimizeForPrint,
                    Word.WdExportRange.wdExportAllDocument,
                    1,
                    1,
                    Word.WdExportItem.wdExportDocumentContent,
                    false,
                    true,
                    Word.WdExportCreateBookmarks.wdExportCreateNoBookmarks,
                    true,
                    true,
                    false);

                result.Status = 0;
                result.Message = SR.GetString("Doc_WpsConvertSuccess");
            }
            catch (Exception ex)
            {
                result.Status = 999;
                result.Message = SR.GetString("Doc_WpsConvertException") + ex.Message;
            }
            finally
            {
                if (documents != null)
                {
                    RunWithOutHangs(() => Marshal.ReleaseComObject(documents));
                }
                // Status 3 means Open threw, so document is still null and there is nothing to
                // close.
                if (document != null && result.Status != 3)
                {
                    RunWithOutHangs(() => document.Close(Type.Missing, Type.Missing, Type.Missing));
                    RunWithOutHangs(() => Marshal.ReleaseComObject(document));
                }

                // Quits only when the instance had no documents before this call, leaving
                // documents another user of the same instance had open untouched.
                if (wpsApp != null && docCount == 0)
                {
                    RunWithOutHangs(() => wpsApp.Quit());
                    RunWithOutHangs(() => Marshal.ReleaseComObject(wpsApp));
                }
            }

            return result;
        }

        public static bool IsWpsV8Installed(out Type type)
        {
            type = Type.GetTypeFromProgID("Wps.Application");
            return type != null;
        }

        public static bool IsWpsV8Installed()
        {
            Type wpsApplicationType;
            return IsWpsV8Installed(out wpsApplicationType);
        }

        public static bool IsWpsV9Installed(out Type type)
        {
            // Where COM activation is missing (Mono) the lookup throws instead of returning null.
            try
            {
                // Returns null when the ProgID is not registered, which is how a missing
                // installation is detected.
                type = Type.GetTypeFromProgID("Kwps.Application");
            }
            catch (NotImplementedException)
            {
                type = null;
            }
            return type != null;
        }

        public static bool IsWpsV9Installed()
        {
            Type wpsApplicationType;
            return IsWpsV9Installed(out wpsApplicationType);
        }

        #region 失败处理帮助
        /// <summary>
        ///  执行指定的操作，不会因抛出类似服务端操作正在执行中的异常/错误终止程序运行
        /// </summary>
        /// <param name="func"></param>
        public static void RunWithOutHangs(Action func)
        {
            try
            {
                // Every exception is swallowed, so cleanup steps run one after another even when
                // an earlier one fails.
                func();
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// 执行指定的操作，忽略因 WPS 正忙等原因操作被拒绝异常，但其他操作异常将重新抛出
        /// </summary>
        /// <param name="func"></param>
        /// <exception cref="Exception"></exception>
        public static void RunWithOutRejected(Action func)
        {
            bool running;
            do
            {
                try
                {
                    func();
                    running = false;
                }
                catch (COMException ex)
                {
                    var inner = ex.InnerException as COMException;
                    // Retries immediately and without a limit while this code appears on the
                    // exception or on a COMException wrapped inside it; any other COM error
                    // propagates.
                    if (ex.ErrorCode == -2147418111 || (inner != null && inner.ErrorCode == -2147418111))
                    {
                        running = true;
                    }
                    else
                    {
                        throw;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            } while (running);
        }

        public static T RunWithOutRejected<T>(Func<T> func)
        {
            T result = default(T);
            bool running;
            do
            {
                try
                {
                    result = func();
                    running = false;
                }
                catch (COMException ex)
                {
                    // Only the outer exception's code is checked here, so a matching code wrapped
                    // inside another COMException propagates instead of being retried.
                    if (ex.ErrorCode == -2147418111)
                    {
                        running = true;
                    }
                    else
                    {
                        throw;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            } while (running);
            return result;
        }
        #endregion
    }
}
