/*
 * Converts a presentation file to PDF by driving the presentation application over COM, and offers
 * helpers that detect the application and run COM calls while tolerating failures. WppToPdf
 * resolves the COM type through IsWppV9Installed, starts an instance with late binding, opens the
 * source and exports it. It reports the outcome as a MethodResult status plus a localized message.
 * Its finally block closes and releases each COM object it obtained, wrapping every step in
 * RunWithOutHangs so that one failure does not stop the rest. RunWithOutRejected retries a call
 * for as long as it fails with one specific COM error code.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using TelleNia.Common;
using PowerPoint;
using WpsHelper.WPS;

namespace WpsHelper.WPS
{
    public class WppUtils
    {
        /// <summary>
        /// WPP presentation 支持的文件扩展名
        /// </summary>
        public static string[] WPP_FILE_EXTS = { ".dps", ".ppt", ".pptx", ".pps" ,".ppsx",".pptm" };

        /// <summary>
        /// 将WPP转成PDF
        /// </summary>
        /// <param name="srcFileName"></param>
        /// <param name="targetFileName"></param>
        public static MethodResult WppToPdf(string srcFileName, string targetFileName)
        {
            //Status
            //999: 未知错误
            //0: 成功
            //1: WPP未安装
            //2: WPP启动失败
            //3：打开文件失败

            MethodResult ret = new MethodResult();
            // Holds the number of presentations already open in the instance before the
            // conversion. The application is quit afterwards only when this is zero.
            int presentationQuan = 0;

            // Declared dynamic so that property and method calls are resolved at run time against
            // whatever type the ProgID lookup returned.
            dynamic wps = null;
            PowerPoint.Presentations presentations = null;
            PowerPoint.Presentation presentation = null;

            try
            {
                Type type = null;
                if (!WppUtils.IsWppV9Installed(out type))
                {
                    ret.Status = 1;
                    ret.Message = Locales.SR.GetString("Doc_WppNotInstall");
                    return ret;
                }

                try
                {
                    wps = Activator.CreateInstance(type);
                    // Forcing automation security off keeps macros in the opened file from
                    // running. Suppressing alerts keeps dialogs from blocking the unattended
                    // conversion.
                    wps.AutomationSecurity = MsoAutomationSecurity.msoAutomationSecurityForceDisable;
                    wps.DisplayAlerts = PpAlertLevel.ppAlertsNone;

                }
                catch (Exception exc)
                {
                    ret.Status = 2;
                    ret.Message = Locales.SR.GetString("Doc_WppStartFailed") + exc.Message;
                    return ret;
                }



                // Get presentations
                presentations = wps.Presentations;
                // Read before the source is opened, so the count covers only presentations that
                // were open beforehand.
                presentationQuan = presentations.Count;

                // The Open arguments are ReadOnly false, Untitled false and WithWindow true, so
                // the file opens editable, under its own name, in a window. A failure here gives
                // status 3.
                try
                {
                    // Open source file. 
                    presentation = presentations.Open(
                        srcFileName,
                        MsoTriState.msoFalse,
                        MsoTriState.msoFalse,
                        MsoTriState.msoTrue);
                }
                catch (Exception exc)
                {
                    ret.Status = 3;
                    ret.Message = Locales.SR.GetString("Doc_WppOpenFailed") + exc.Message;
                    return ret;
                }


                // Save document into PDF Format
                string outputFolder = Path.GetDirectoryName(targetFileName);

                // Creates the target directory before exporting, so the PDF is written into a
                // folder that exists.
                Utils.CreateFolderIfNotExistSafe(outputFolder);

                // Exports every slide to PDF at screen quality, without slide frames or hidden
                // slides and not as PDF/A. The output keeps document structure tags and renders
                // missing fonts as bitmaps.
                presentation.ExportAsFixedFormat(targetFileName,
                    PpFixedFormatType.ppFixedFormatTypePDF,
                    PpFixedFormatIntent.ppFixedFormatIntentScreen,
                    MsoTriState.msoFalse,
                    PpPrintHandoutOrder.ppPrintHandoutVerticalFirst,
                    PpPrintOutputType.ppPrintOutputSlides,
                    MsoTriState.msoFalse, null,
                    PpPrintRangeType.ppPrintAll, string.Empty,
                    false,
                    true,
                    true,
                    true,
                    false, Type.Missing);

                ret.Status = 0;
                ret.Message = Locales.SR.GetString("Doc_WppConvertSuccess");


            }
            catch (Exception exc)
            {
                // Any failure the inner blocks do not catch, such as the export throwing, gives
                // status 999.
                ret.Status = 999;
                ret.Message = Locales.SR.GetString("Doc_WppConvertException") + exc.Message;
            }
            finally
            {
                // Close and release the Presentation object.
                if (presentations != null)
                {
                    //release com objects
                    RunWithOutHangs(() =>
                    {
                        Marshal.ReleaseComObject(presentations);
                    });

                }

                // Close and release the Presentation object.
                if (presentation != null && ret.Status != 3)
                {
                    RunWithOutHangs(() =>
                    {
                        presentation.Close();
                    });

                    RunWithOutHangs(() =>
                    {
                        Marshal.ReleaseComObject(presentation);
                    });
                }

                // Quit PowerPoint and release.
                if (wps != null && presentationQuan == 0)
                {
                    RunWithOutHangs(() =>
                    {
                        wps.Quit();
                    });

                    RunWithOutHangs(() =>
                    {
                        Marshal.ReleaseComObject(wps);
                    });
                }
            }

            return ret;
        }


        /// <summary>
        /// 是否安装了WPS Spresentation V8
        /// </summary>
        /// <returns></returns>
        public static bool IsWppV8Installed(out Type type)
        {
            // Looks up a different ProgID from the V9 check. WppToPdf relies only on the V9
            // lookup.
            type = Type.GetTypeFromProgID("Wpp.Application");
            if (type == null)
                return false;

            return true;
        }


        public static bool IsWppV8Installed()
        {
            Type type = null;
            return IsWppV8Installed(out type);
        }


        /// <summary>
        /// 是否安装了WPS Spresentation V9
        /// </summary>
        /// <returns></returns>
        public static bool IsWppV9Installed(out Type type)
        {
            // Where COM activation is missing (Mono) the lookup throws instead of returning null.
            try
            {
                type = Type.GetTypeFromProgID("Kwpp.Application");
            }
            catch (NotImplementedException)
            {
                type = null;
            }
            if (type == null)
                return false;

            return true;
        }


        public static bool IsWppV9Installed()
        {
            Type type = null;
            return IsWppV9Installed(out type);
        }

        //挂起异常

        public static void RunWithOutHangs(Action func)
        {
            // Any exception from func is discarded, so cleanup code can run several teardown steps
            // in a row whatever happened in the earlier ones.
            try
            {
                func();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Excel Application 可能会因为发生异常而拒绝接受所有消息
        /// </summary>
        /// <param name="func"></param>
        public static void RunWithOutRejected(Action func)
        {
            while (true)
            {
                try
                {
                    func();

                    break;
                }
                catch (COMException e)
                {
                    // This overload retries only when the inner exception carries code
                    // -2147418111, and it rethrows any other COM error. The retry is immediate and
                    // repeats until the call succeeds.
                    if (e.InnerException is COMException inner && inner.ErrorCode == -2147418111)
                    {
                        continue;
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
            }
        }

        public static T RunWithOutRejected<T>(Func<T> func)
        {
            T val = default(T);
            while (true)
            {
                try
                {
                    val = func();

                    break;
                }
                catch (COMException e)
                {
                    // Unlike the Action overload, this one tests the error code of the COM
                    // exception itself, not of its inner exception.
                    if (e.ErrorCode == -2147418111)
                    {
                        continue;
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
            }

            return val;
        }


    }

}
