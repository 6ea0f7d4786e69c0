using System;
using BlackBoardControl.Model.Object;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Security.Principal;
using System.Drawing;
using System.ServiceProcess;
using Entity.Bean;
using J0NoteNet;
using CommonTypes;
using TelleNia.Common;
using TelleNia.Media;
using System.Web;
using Newtonsoft.Json;
using RenleVia.Bean;
using RenleVia.Constant;
using RenleVia.Properties;

namespace RenleVia
{
    public partial class AppUtils
    {
        public const uint SWP_NOSIZE = 0x0001;

        public const uint SWP_NOMOVE = 0x0002;

        public static IntPtr HWND_TOP = new IntPtr(0);

        public static IntPtr HWND_BOTTOM = new IntPtr(1);

        public static IntPtr HWND_TOPMOST = new IntPtr(-1);

        public static IntPtr HWND_NOTOPMOST = new IntPtr(-2);

        private static readonly object locker = new object();

        private static Dictionary<string, string> _appWorkTempPathDictionary = new Dictionary<string, string>();
        private static string _apPenDataTempPath = null;
        private static string _appWorkTempFilesPath = null;
        private static string _taRootPath;
       
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetTARootPath()
        {
            if (_taRootPath != null)
            {
                return _taRootPath;
            }

            _taRootPath = GetMilefenAppDataPath() + "\\TA";
            if (!Directory.Exists(_taRootPath))
            {
                Directory.CreateDirectory(_taRootPath);
            }

            return _taRootPath;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteLastTextBookInfo(string textbookId, string chapterId)
        {
            string path = AppUtils.GetTARootPath() + "/LastTextBook";
            Directory.CreateDirectory(path);
            File.WriteAllText(path+"/LatestBookOfChapter" , chapterId);
            File.WriteAllText(path + "/LatestTextbookofLearningStage", textbookId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFFLockFile()
        {
            try
            {
                File.Create(FFLockFilePath).Close();
            }
            catch
            {
                LogUtil.GetCrashLogger().Error("FFLockFilePath write error");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteFFLockFile()
        {
            try
            {
                if (File.Exists(FFLockFilePath))
                {
                    File.Delete(FFLockFilePath);
                }
            }
            catch
            {
                LogUtil.GetCrashLogger().Error("FFLockFilePath delete error");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteToolbarHasKtslFile()
        {
            try
            {
                File.Create(ToolbarHasKtslFilePath).Close();
            }
            catch
            {
                LogUtil.GetCrashLogger().Error("ToolbarHasKtslFile write error");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteToolbarHasKtslFile()
        {
            try
            {
                if (File.Exists(ToolbarHasKtslFilePath))
                {
                    File.Delete(ToolbarHasKtslFilePath);
                }
            }
            catch
            {
                LogUtil.GetCrashLogger().Error("ToolbarHasKtslFile write error");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetMilefenAppDataPath()
        {
            string commonAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            return String.Concat(commonAppDataPath, "\\milefen");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetKtslDbPath()
        {
            return GetMilefenAppDataPath() + "\\ktsl.db";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetCysavanRootPath()
        {
            return GetMilefenAppDataPath() + "\\Cysavan";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetCysavanDbPath()
        {
            return GetCysavanRootPath() + "\\cysavan.db";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetCysavanLocusPath()
        {
            return GetCysavanRootPath() + "\\Locus";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateCysavanLocusPath()
        {
            string path = GetCysavanLocusPath();
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetCysavanLocusIdPath(int localLocusId)
        {
            string path = String.Format(@"{0}\{1}",
                GetCysavanLocusPath(), localLocusId);

            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateCysavanLocusIdPath(int localLocusId)
        {
            string path = GetCysavanLocusIdPath(localLocusId);
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetCardToolExePath()
        {
            return AppData + @"\AppUpdate\editKT\w_book\CardTool.exe";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetCameraExePath()
        {
            return AppData + @"\AppFile\Camera.exe";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetResourceSearchExePath()
        {
            return AppData + @"\ResourceSearch.exe";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetResourcePreviewExePath()
        {
            return AppData + @"\SyncConvertFileWorker\App\client.exe";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetIcwPlayerExePath()
        {
            return AppData + @"\IcwPlayer.exe";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetFlashToImageFullFileName()
        {
            return AppPath + @"\flash_image\flash_image.exe";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetFfmegToImageFullFileName()
        {
            return AppPath + @"\flash_image\ffmpeg.exe";
        }

        /// <summary>
        /// 执行卡片命令
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool RunCardCmd(string excuteFileName, string arguments)
        {
            AppUtils.StartProcess(excuteFileName, arguments);
            return true;
        }

        /// <summary>
        /// 获取缩放比
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int[] GetScaledSize(int absoluteWidth, int absoluteHeight,
            int relativeWidth, int relativeHeight)
        {
            // 使用这种方式来获得等比的size一定是准确的
            double ratio = absoluteHeight * 1.0 / relativeHeight;

            int round1 = (int)Math.Round(ratio * relativeWidth, 0, MidpointRounding.AwayFromZero);
            int floor1 = (int)Math.Floor(ratio * relativeWidth);
            int ceil1 = (int)Math.Ceiling(ratio * relativeWidth);

            int scaleWidth = -1;
            int scaleHeight = -1;

            if (round1 != absoluteWidth)
            {
                if (floor1 != absoluteWidth)
                {
                    if (ceil1 != absoluteWidth)
                    {
                        if (relativeWidth < 20)
                        {
                            // 此处为剧集课上专用
                            double ratio2 = 600.0 / 330.0;
                            int round2 = (int)Math.Round(ratio2 * relativeWidth, 0, MidpointRounding.AwayFromZero);
                            int floor2 = (int)Math.Floor(ratio2 * relativeWidth);
                            int ceil2 = (int)Math.Ceiling(ratio2 * relativeWidth);

                            if (round2 != absoluteWidth)
                            {
                                if (floor2 != absoluteWidth)
                                {
                                    if (ceil2 != absoluteWidth)
                                    {
                                        LogUtil.GetCrashLogger().Error("GetScaledSize round{0} floor{1} ceil{2} absW{3}",
                                            round2, floor2, ceil2, absoluteWidth);
                                    }
                                    else
                                    {
                                        scaleWidth = ceil2;
                                        scaleHeight = 330;
                                    }
                                }
                                else
                                {
                                    scaleWidth = floor2;
                                    scaleHeight = 330;
                                }
                            }
                            else
                            {
                                scaleWidth = round2;
                                scaleHeight = 330;
                            }
                        }
                        else
                        {
                            LogUtil.GetCrashLogger().Error("GetScaledSize round{0} floor{1} ceil{2} absW{3}",
                                round1, floor1, ceil1, absoluteWidth);
                        }
                    }
                    else
                    {
                        scaleWidth = ceil1;
                        scaleHeight = 600;
                    }
                }
                else
                {
                    scaleWidth = floor1;
                    scaleHeight = 600;
                } 
            }
            else
            {
                scaleWidth = round1;
                scaleHeight = 600;
            }

            return new int[] { scaleWidth, scaleHeight };
        }

        /// <summary>
        /// 获取官网书籍筛选地址
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteBookFilterUrl()
        {
            return AppConfig.BaseUrl + "/website/list";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsitePickCardUrl()
        {
            return AppConfig.BaseUrl + "/website/kq_detail";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteRootPath()
        {
            return AppConfig.BaseUrl + "/home/localtasks";
        }

        /// <summary>
        /// 获取白板备课页网址
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsitePrepareLessonUrl()
        {
            return AppConfig.BaseUrl + "/home/new_edit2";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsitePrepareLessonResourceUrl()
        {
            return AppConfig.BaseUrl + "/website/create";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteStartLessonUrl()
        {
            return AppConfig.BaseUrl + "/home/new_presentation3";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteRollFullFileName()
        {
            return AppConfig.BaseUrl + "/board/roll";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteExamFullFileName()
        {
            return AppConfig.BaseUrl + "/board/exam_manage";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteSelectExamFullFileName()
        {
            return AppConfig.BaseUrl + "/board/doexam_select";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsitePrepareExamFullFileNameForLesson()
        {
            return AppConfig.BaseUrl + "/board/prepareexam";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsitePrepareExamFullFileNameForPrepareLesson()
        {
            return AppConfig.BaseUrl + "/board/prepareexam_create";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsitePrepareExamHistoryFullFileName()
        {
            return AppConfig.BaseUrl + "/board/prepareexam_history";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsitePrepareExamOnlineHistoryFullFileName()
        {
            return AppConfig.BaseUrl + "/board/prepareexam_onlinehistory";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteRaiseHandFullFileName()
        {
            return AppConfig.BaseUrl + "/board/raisehand";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteHomeworkFullFileNameForLesson()
        {
            return AppConfig.BaseUrl + "/board/homework";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteHomeworkFullFileNameForPrepareLesson()
        {
            return AppConfig.BaseUrl + "/board/homework_create";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteSavePrepareLessonUrl()
        {
            return AppConfig.BaseUrl + "/work/submit";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteSaveLessonUrl()
        {
            return AppConfig.BaseUrl + "/home/host_save";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteStudentsFullFileName()
        {
            return AppConfig.BaseUrl + "/board/students";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsitePreviewPptFullFileName()
        {
            return AppConfig.BaseUrl + "/board/preview_ppt";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteWorkbookListExamFullFileNameForLesson()
        {
            return AppConfig.BaseUrl + "/board/exam_list";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteWorkbookListExamFullFileNameForPrepareLesson()
        {
            return AppConfig.BaseUrl + "/board/exam_create_list";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteWorkbookListResourceFullFileName()
        {
            return AppConfig.BaseUrl + "/board/ppt_list";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteTextEditorFullFileName(string from)
        {
            return AppConfig.BaseUrl + "/board/TextEditor?from=" + HttpUtility.UrlEncode(from);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetSaveMicroCourseUrl()
        {
            return AppConfig.BaseUrl + "/micro_course/save";
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetMicroCourseUrl(string instanceId)
        {
            var url = AppConfig.BaseUrl + "/micro_course/get_content_for_new?id={0}";
            return string.Format(url, instanceId);
        }
        
        /// <summary>
        /// 白板缺省页面的地址
        /// 缺省页面包括：一键上网的空白页，发送课件的空白页等
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteEmptyUrl()
        {
            return AppData + @"\empty.htm";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteTextEditorFullFileName(string id, string from)
        {
            return AppConfig.BaseUrl + "/board/TextEditor?id=" + id + "&from=" + from;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteErrorFullFileName()
        {
            return AppConfig.BaseUrl + "/website/error";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsitePreviewPrepareLessonResourceFullFileName(string tagId)
        {
            return AppConfig.BaseUrl + "/website/preview?tagId=" + tagId;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteDoPrepareLessonResourceFullFileName(string tagId)
        {
            return AppConfig.BaseUrl + "/website/do?tagId=" + tagId;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteWarmUpUrl()
        {
            return "http://problemsolving.example/";
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteUserLoginUrl()
        {
            return AppConfig.BaseUrl + "/api_login";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteResourceDownloadUrl()
        {
            return AppConfig.BaseUrl + "/work/down";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteResourceDownloadCountUrl(string resId)
        {
            return String.Format(AppConfig.BaseUrl + "/work/incre?id={0}", resId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetEventLogUrl()
        {
            return AppConfig.BaseUrl + "/report/submit";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteSyncDataUrl(string md5UserId)
        {
            return String.Format(AppConfig.BaseUrl + "/api_sync/{0}", md5UserId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteUploadLocusUrl(int fileSize, string md5UserId)
        {
            return String.Format(AppConfig.BaseUrl + "/upload_location?file_size={0}&user_id={1}", fileSize, md5UserId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteUploadMicroCourseUrl(int fileSize, string md5UserId)
        {
            return String.Format(AppConfig.BaseUrl + "/upload_zip?file_size={0}&user_id={1}", fileSize, md5UserId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteUploadPrepareLessonUrl(int fileSize, string md5UserId)
        {
            return String.Format(AppConfig.BaseUrl + "/upload?file_size={0}&user_id={1}", fileSize, md5UserId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteOnlineResource(AppMode appMode)
        {
            if (appMode == AppMode.StartLesson)
            {
                return AppConfig.BaseUrl + "/board/ppt_listonline";
            }

            return AppConfig.BaseUrl + "/board/ppt_listonline_create";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteExam()
        {
            return AppConfig.BaseUrl + "/board/exam_manage";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteCamera()
        {
            return AppConfig.BaseUrl + "/camera/camera";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteOnlineResourceExamForLesson(string md5UserId)
        {
            return String.Format(AppConfig.BaseUrl + "/board/exam_listonline?user_id={0}", md5UserId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteOnlineResourceExamForPrepareLesson(string md5UserId)
        {
            return String.Format(AppConfig.BaseUrl + "/board/examonline_create?user_id={0}", md5UserId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteOnlineHomework(string md5UserId)
        {
            return AppConfig.BaseUrl + "/board/ppt_listonline";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteOnlineExamPaper()
        {
            return AppConfig.BaseUrl + "/board/exam_paperlist";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteUserPrepareLessonListUrl(string md5UserId)
        {
            return String.Format(AppConfig.BaseUrl + "/home/{0}", md5UserId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteUserWookbookListUrl(string md5UserId)
        {
            return String.Format(AppConfig.BaseUrl + "/ip/{0}", md5UserId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteDocPdf()
        {
            return AppConfig.BaseUrl + "/board/pdf/web/viewer.html";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWebsiteFlash()
        {
            return AppConfig.BaseUrl + "/flash/index.html";
        }

        /// <summary>
        /// 获取课程包数据路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetLessonDataFullFileName(string instanceId)
        {
            return GetAppWorkTempPath(instanceId) + @"\" + Constants.LESSON_DATA_FILE_NAME;
        }

        /// <summary>
        /// 获取工作目录临时文件夹根路径 在C:\Users[用户名]\AppData\Local\[应用名]目录之下
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppWorkTempRootPath()
        {
            return Application.LocalUserAppDataPath + @"\Work";
        }

        /// <summary>
        /// 获取并创建工作目录临时文件夹根路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppWorkTempRootPath()
        {
            string path = GetAppWorkTempRootPath();

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取工作目录临时文件夹路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppWorkTempPath(string instanceId)
        {
            if (_appWorkTempPathDictionary.ContainsKey(instanceId))
            {
                return _appWorkTempPathDictionary[instanceId];
            }

            lock (locker)
            {
                if (_appWorkTempPathDictionary.ContainsKey(instanceId))
                {
                    return _appWorkTempPathDictionary[instanceId];
                }
                else
                {
                    string appWorkTempPath = GetAppWorkTempRootPath() + @"\" + instanceId;
                    _appWorkTempPathDictionary.Add(instanceId, appWorkTempPath);
                }
            }

            return _appWorkTempPathDictionary[instanceId];
        }

        /// <summary>
        /// 获取工作目录临时文件夹路径
        /// </summary>
        /// <returns>RemoveTempLessonPath的时候删除掉了，所以如果这个方法的时候，如果不存在，避免空指针的情况，所以加如此个判断，临时性解决办法为合适方案</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppWorkTempPath(string instanceId)
        {
            string path = GetAppWorkTempPath(instanceId);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取工作目录静态文件夹路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppWorkTempDataPath(string instanceId)
        {
            return GetAppWorkTempPath(instanceId) + @"\Data";
        }

        /// <summary>
        /// 获取并创建工作目录静态文件夹路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppWorkTempDataPath(string instanceId)
        {
            string path = GetAppWorkTempDataPath(instanceId);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取工作目录临时文件夹路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppWorkTempDataExamPath(string instanceId)
        {
            return GetAppWorkTempDataPath(instanceId) + @"\Exam";
        }

        /// <summary>
        /// 获取并创建工作目录静态文件夹路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppWorkTempDataExamPath(string instanceId)
        {
            string path = GetAppWorkTempDataExamPath(instanceId);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取工作目录临时文件夹路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppWorkTempDataExamPaperPath(string instanceId)
        {
            return GetAppWorkTempDataPath(instanceId) + @"\Paper";
        }

        /// <summary>
        /// 获取并创建工作目录静态文件夹路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppWorkTempDataExamPaperPath(string instanceId)
        {
            string path = GetAppWorkTempDataExamPaperPath(instanceId);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取工作目录临时文件夹路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppWorkTempDataHomeworkPath(string instanceId)
        {
            return GetAppWorkTempDataPath(instanceId) + @"\Homework";
        }

        /// <summary>
        /// 获取并创建工作目录静态文件夹路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppWorkTempDataHomeworkPath(string instanceId)
        {
            string path = GetAppWorkTempDataHomeworkPath(instanceId);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取工作目录试卷的文件名,后面加.json是试卷的原始数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppWorkTempDataExamFileName(string resourceId, string instanceId)
        {
            if (instanceId == null)
            {
                var todoInstanceId = "1d019740d52c4508a2c6dafa73a0fb76";
                return GetAndCreateAppWorkTempDataExamPaperPath(todoInstanceId) + @"\" + resourceId;
            }

            return GetAndCreateAppWorkTempDataExamPaperPath(instanceId) + @"\" + resourceId;
        }

        /// <summary>
        /// 获取工作目录apPend数据路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppWorkTempApPendDataPath()
        {
            if (_apPenDataTempPath == null)
            {
                _apPenDataTempPath = GetAppDataPath() + @"\APenData";
                if (!Directory.Exists(_apPenDataTempPath))
                {
                    Directory.CreateDirectory(_apPenDataTempPath);
                }
            }

            return _apPenDataTempPath;
        }

        /// <summary>
        /// 获取工作目录apPend数据路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppWorkTempApPendDataPath()
        {
            return GetAndCreateAppWorkTempApPendDataPath();
        }

        /// <summary>
        /// 获取工作目录静态文件夹路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppWorkTempFilesPath()
        {
            if (_appWorkTempFilesPath == null)
            {
                _appWorkTempFilesPath = GetAppWorkTempRootPath() + @"\Files";
                if (!Directory.Exists(_appWorkTempFilesPath))
                {
                    Directory.CreateDirectory(_appWorkTempFilesPath);
                }
            }

            return _appWorkTempFilesPath;
        }

        /// <summary>
        /// 获取工作目录静态文件夹路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppWorkTempFilesPath()
        {
            return GetAndCreateAppWorkTempFilesPath();
        }

        /// <summary>
        /// 获取应用程序根目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppPath()
        {
            // 注意：如果输出路径有变化，这里也需要变化
            return Directory.GetCurrentDirectory();
        }

        /// <summary>
        /// 获取应用数据路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppDataPath()
        {
            // 注意：如果输出路径有变化，这里也需要变化
            return GetAppPath() + @"\uXhCLQtDUr";
        }

        /// <summary>
        /// 获取本机ID
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetLocalhostPath()
        {
            string path = GetAppDataPath() + @"\Localhost\User";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppCacheCefFolderName()
        {
            return "Cache-CEF";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppCacheCefPath()
        {
            return GetMilefenAppDataPath() + @"\Robot\" + GetAppCacheCefFolderName();
        }

        /// <summary>
        /// 获取并创建应用数据路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppDataPath()
        {
            string path = GetAppDataPath();
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取应用文件目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppFilePath()
        {
            return GetAppPath() + @"\AppFile";
        }

        /// <summary>
        /// 获取应用崩溃路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppCrashPath()
        {
            return GetAppDataPath() + @"\Crash";
        }

        /// <summary>
        /// 获取并创建应用崩溃路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppCrashPath()
        {
            string path = GetAppCrashPath();
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取并创建轨迹路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppLocusPath()
        {
            string path = GetAppLocusPath();
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取并创建轨迹文件路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppLocusIdPath(int localLocusId)
        {
            string path = GetAppLocusIdPath(localLocusId);
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取备课数据根目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppPrepareLessonPath()
        {
            return GetAppDataPath() + @"\PrepareLesson";
        }

        /// <summary>
        /// 获取并创建备课数据根目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppPrepareLessonPath()
        {
            string path = GetAppPrepareLessonPath();
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取备课数据路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppPrepareLessonIdPath(string localPrepareLessonId)
        {
            string path = GetAppPrepareLessonPath() + @"\" + localPrepareLessonId;
            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppPrepareLessonIdCover1Path(string localPrepareLessonId)
        {
            string path = GetAppPrepareLessonIdPath(localPrepareLessonId) + @"\cover1.jpg";
            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppPrepareLessonIdCover2Path(string localPrepareLessonId)
        {
            string path = GetAppPrepareLessonIdPath(localPrepareLessonId) + @"\cover2.jpg";
            return path;
        }

        /// <summary>
        /// 获取并创建备课数据路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppPrepareLessonIdPath(string localPrepareLessonId)
        {
            string path = GetAppPrepareLessonIdPath(localPrepareLessonId);
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取备课数据白板课件全路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppPrepareLessonFileFullName(string localPrepareLessonId)
        {
            string path = GetAppPrepareLessonIdPath(localPrepareLessonId) + @"\Prepare.icw";

            return path;
        }

        /// <summary>
        /// 获取轨迹课件根目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppLocusPath()
        {
            return GetAppDataPath() + @"\Locus";
        }
        
        /// <summary>
        /// 获取轨迹课件id对应的封面下载id
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetLocusCoverDownloadId(int localLocusId)
        {
            return String.Format(@"Locus_{0}_Cover", localLocusId);
        }
        
        /// <summary>
        /// 获取轨迹课件Id封面路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetApppLocusIdCoverPath(int localLocusId)
        {
            string path = String.Format(@"{0}\{1}\Cover.jpg",
                GetAppLocusPath(), localLocusId);
            return path;
        }

        /// <summary>
        /// 获取轨迹课件Id轨迹路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppLocusIdPath(int localLocusId)
        {
            string path = String.Format(@"{0}\{1}",
                GetAppLocusPath(), localLocusId);
            return path;
        }

        /// <summary>
        /// 获取并创建轨迹课件路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateApppLocusIdPath(int localLocusId)
        {
            string path = GetAppLocusIdPath(localLocusId);
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }
        
        /// <summary>
        /// 轨迹课件白板课件的路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppLocusFileFullName(int localLocusId)
        {
            string path = String.Format(@"{0}\{1}\Locus.icw",
                GetAppLocusPath(), localLocusId);

            return path;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetLocusFullFileName(Entity.Bean.Locus microCourse)
        {
            return GetLocusFullFileName(microCourse.LocalLocusId, microCourse.FileName);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetLocusFullFileName(int localLocusId, string fileName)
        {
            return AppUtils.GetAppLocusIdPath(localLocusId) + @"\" + fileName;
        }

        /// <summary>
        /// 获取白板课件根目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppWorkbookPath()
        {
            return GetAppDataPath() + @"\Workbook";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppWorkbookPath()
        {
            string path = GetAppWorkbookPath();
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppWorkbookIdPath(long serverWorkbookId)
        {
            string path = String.Format(@"{0}\{1}",
                GetAppWorkbookPath(), serverWorkbookId);

            return path;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppWorkbookIdCoverPath(long serverWorkbookId)
        {
            string path = String.Format(@"{0}\{1}\Cover.jpg",
                GetAppWorkbookPath(), serverWorkbookId);

            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppWorkbookIdPath(long serverWorkbookId)
        {
            string path = GetAppWorkbookIdPath(serverWorkbookId);
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppWorkbookIdDataPath(long serverWorkbookId)
        {
            string path = String.Format(@"{0}\{1}\Data",
                GetAppWorkbookPath(), serverWorkbookId);

            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppWorkbookIdDataPath(int serverWorkbookId)
        {
            string path = GetAppWorkbookIdDataPath(serverWorkbookId);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWorkbookCoverDownloadId(string localWorkbookId)
        {
            return "Workbook_Cover_" + localWorkbookId;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWorkbookFileDownloadId(string localWorkbookId)
        {
            return "Workbook_" + localWorkbookId;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppWorkbookFileFullName(long serverWorkbookId)
        {
            string path = String.Format(@"{0}\{1}\Workbook.icw",
                GetAppWorkbookPath(), serverWorkbookId);

            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWorkbookFullFileName(Entity.Bean.Workbook workbook)
        {
            return GetWorkbookFullFileName(workbook.ServerWorkbookId, workbook.FileName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWorkbookFullFileName(long serverWorkbookId, string fileName)
        {
            return AppUtils.GetAppWorkbookIdPath(serverWorkbookId) + @"\" + fileName;
        }

        /// <summary>
        /// 获取应用用户目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppUserPath()
        {
            return GetAppDataPath() + @"\User";
        }

        /// <summary>
        /// 获取并创建应用用户目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppUserPath()
        {
            string path = GetAppUserPath();
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取应用程序资源根目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppResourcePath()
        {
            return GetAppDataPath() + @"\Resource";
        }

        /// <summary>
        /// 获取并创建应用程序资源根目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppResourcePath()
        {
            string path = GetAppResourcePath();
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取应用程序资源文件全路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppResourceFullFileName(string relativeFileName)
        {
            return GetAppResourcePath() + @"\" + relativeFileName;
        }

        /// <summary>
        /// 获取临时目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetEmbedDocPath(string instanceId)
        {
            return GetAppWorkTempPath(instanceId) + @"\EmbedDoc";
        }

        /// <summary>
        /// 获取临时目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetEmbedDocFullFileName(string relativeFileName, string instanceId)
        {
            return GetEmbedDocPath(instanceId) + @"\" + relativeFileName;
        }

        /// <summary>
        /// 获取应用data临时目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppDataTempPath()
        {
            return GetAppDataPath() + @"\Temp";
        }

        /// <summary>
        /// 获取并创建应用data临时目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppDataTempPath()
        {
            string path = GetAppDataTempPath();
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取应用data临时目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppDataTempExamPath()
        {
            return GetAppDataTempPath() + @"\Exam";
        }

        /// <summary>
        /// 获取并创建应用data临时目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppDataTempExamPath()
        {
            string path = GetAppDataTempExamPath();
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取应用data临时试卷目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppDataTempExamPaperPath()
        {
            return GetAppDataTempPath() + @"\Paper";
        }

        /// <summary>
        /// 获取并创建应用data临时试卷目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppDataTempExamPaperPath()
        {
            string path = GetAppDataTempExamPaperPath();
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取应用data临时目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppDataTempHomeworkPath()
        {
            return GetAppDataTempPath() + @"\Homework";
        }

        /// <summary>
        /// 获取并创建应用data临时目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppDataTempHomeworkPath()
        {
            string path = GetAppDataTempHomeworkPath();
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取应用data临时目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppDataTempPaperImagePath()
        {
            return GetAppDataTempPath() + @"\PaperImage";
        }

        /// <summary>
        /// 获取并创建应用data试卷图片加载目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppDataTempPaperImagePath()
        {
            string path = GetAppDataTempPaperImagePath();
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取系统内置课件目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppDataTempKtslPath()
        {
            return GetAppDataTempPath() + @"\ktsl";
        }

        /// <summary>
        /// 获取并创建系统预置课件目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppDataTempKtslPath()
        {
            string path = GetAppDataTempKtslPath();
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取本地网站目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppDataTempWebsitePath()
        {
            return GetAppDataTempPath()+ @"\Website"; 
        }

        /// <summary>
        /// 获取并创建本地网站解压文件目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppDataTempWebsitePath()
        {
            string path = GetAppDataTempWebsitePath();
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取本地网站的相对根目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppDataTempWebsiteRelativePath()
        {
            return @"\Temp\Website";
        }

        /// <summary>
        /// 获取本地网站静态主目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppDataTempWebsiteStaticPath()
        {
            return GetAppDataTempWebsitePath() + @"\static";
        }

        /// <summary>
        /// 获取并创建本地网站静态主目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppDataTempWebsiteStaticPath()
        {
            string path = GetAppDataTempWebsiteStaticPath();
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取网站board目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppDataTempWebsiteBoardPath()
        {
            return GetAppDataTempWebsitePath() + @"\board";
        }

        /// <summary>
        /// 获取并创建网站board目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppDataTempWebsiteBoardPath()
        {
            string path = GetAppDataTempWebsiteBoardPath();
            
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取升级路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppDataUpgradePath()
        {
            return GetAppDataPath() + @"\Upgrade";
        }

        /// <summary>
        /// 获取并创建升级路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppDataUpradePath()
        {
            string path = GetAppDataUpgradePath();
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取升级全路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppDataUpradeFullFileName()
        {
            return GetAndCreateAppDataUpradePath() + @"\Upgrade.exe";
        }

        /// <summary>
        /// 获取应用日志路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppLogPath()
        {
            return GetAppDataPath() + @"\Log";
        }

        /// <summary>
        /// 获取并创建应用日志路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateAppLogPath()
        {
            string path = GetAppLogPath();
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetLocalhostIdPath()
        {
            // the folder of the localhost.id file (GetLocalhostIdFullFileName)
            return GetAppDataPath();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateLocalhostIdPath()
        {
            string path = GetLocalhostIdPath();

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsWacomDriverInstalled()
        {
            return File.Exists(WacomDriverInstalledFilePath);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateWacomDriverInstalled()
        {
            System.String version = Define.WACOM_DRIVER_VERSION;
            System.IO.File.WriteAllText(WacomDriverInstalledFilePath, version);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetDriverRootPath()
        {
            return @"Driver";
        }

        /// <summary>
        /// 获取数位板驱动安装程序的完整路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWacomDriverFullFileName()
        {
            return AppPath + @"\Driver\Tablet_Install_Win_6.3.14-10.exe";
        }

        /// <summary>
        /// 获取数位板驱动下载网址
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWacomDriverDownloadUrl()
        {
            return "http://app.example/download/Tablet_Install_Win_6.3.14-10.exe";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateOffice2007SaveAsPdfAndXpsPluginInstalled()
        {
            System.String version = Office2007SaveAsPdfAndXpsPluginVersion;
            System.IO.File.WriteAllText(Office2007SaveAsPdfAndXpsPluginVersionFilePath, version);
        }

        /// <summary>
        /// 是否已经安装office2007加载pdf和xps文档的外挂程序
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsOffice2007SaveAsPdfAndXpsPluginInstalled()
        {
            return File.Exists(Office2007SaveAsPdfAndXpsPluginVersionFilePath);
        }

        /// <summary>
        /// 获取office2007加载pdf和xps文档的外挂程序的完整路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetOffice2007SaveAsPdfAndXpsPluginFullFileName()
        {
            return GetAndCreateAppFilePath() + @"\PDFXPSAddin.zip";
        }

        /// <summary>
        /// 插入文件 -- PDF转图片地址
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPdfToImageFullFileName()
        {
            return AppPath + @"\pdf2image.exe";
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPdfToImageFiexedFullFileName()
        {
            return AppPath + @"\pdf2image_new.exe";
        }

        /// <summary>
        /// 获取应用日志全路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppLogFullFileName()
        {
            return GetAndCreateAppLogPath() + @"\Log.txt";
        }

        /// <summary>
        /// 获取应用数据库全路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetDatabaseFullFileName()
        {
            return GetAndCreateAppDataPath() + @"\Board.db";
        }

        /// <summary>
        /// 获取本地ID全路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetLocalhostIdFullFileName()
        {
            return GetAndCreateLocalhostIdPath() + @"\localhost.id";
        }

        /// <summary>
        /// 获取用户 我的文档文件夹的路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetMyDocumentsPath()
        {
            return GetMyDocumentsFlagPath();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetMyDocumentsFlagPath()
        {
            string path = String.Format(@"{0}\我的文档", GetMilefenAppDataPath());
            return path;
        }

        /// <summary>
        /// 创建用户 我的文档文件夹的路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateMyDocumentsFlagPath()
        {
            string path = GetMyDocumentsFlagPath();

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取我的文档中的手机路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetMyDocumentsMobilePath()
        {
            return GetAndCreateMyDocumentsFlagPath() + @"\手机";
        }

        /// <summary>
        /// 创建我的文档中的手机路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateMyDocumentsMobilePath()
        {
            string path = GetMyDocumentsMobilePath();
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }


        /// <summary>
        /// 获取我的文档中的白板路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetMyDocumentsBoardPath()
        {
            return GetAndCreateMyDocumentsFlagPath() + @"\白板";
        }

        /// <summary>
        /// 创建我的文档中的白板路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAndCreateMyDocumentsBoardPath()
        {
            string path = GetMyDocumentsBoardPath();
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// 获取应用临时目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppTempPath()
        {
            return AppPath + @"\temp";
        }

        /// <summary>
        /// 获取临时文件名
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetTempFileName()
        {
            return "Window";
        }

        /// <summary>
        /// 获取应用崩溃日志全路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppCrashLogFullFileName()
        {
            return GetAndCreateAppCrashPath() + @"\UnhandledExceptionLog.txt";
        }

        /// <summary>
        /// 获取我的下载目录
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppUserDownloadPath(string md5UserId)
        {
            string path = String.Format(@"{0}\{1}",
                GetAndCreateAppUserPath(), md5UserId);

            return path;
        }

        /// <summary>
        /// 获取备课数据全路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPrepareLessonFullFileName(PrepareLesson prepareLesson)
        {
            return GetPrepareLessonFullFileName(prepareLesson.LocalPrepareLessonId, prepareLesson.FileName);
        }

        /// <summary>
        /// 获取备课数据全路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPrepareLessonFullFileName(string localPrepareLessonId, string fileName)
        {
            string path = AppUtils.GetAppPrepareLessonIdPath(localPrepareLessonId) + @"\" + fileName;
            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ClipboardSetData(string copyString)
        {
            bool flag = false;
            if (string.IsNullOrEmpty(copyString))
            {
                MessageBox.Show(@"鼠标悬停处元素值无效", @"提示");
                return flag;
            }
            StringCollection stringCollection = new StringCollection();
            stringCollection.Add(copyString);
            Clipboard.SetFileDropList(stringCollection);
            try
            {
                flag = Clipboard.ContainsFileDropList();
            }
            catch
            {
                flag = false;
            }
            int num = 0;
            while (num < 10 && !flag)
            {
                stringCollection = new StringCollection();
                stringCollection.Add(copyString);
                Clipboard.SetFileDropList(stringCollection);
                flag = Clipboard.ContainsFileDropList();
                Thread.Sleep(500);
                num++;
            }

            return flag;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteLocus(Entity.Bean.Locus locus)
        {
            try
            {
                DBManager.instance().DeleteLocus(locus);
                Directory.Delete(GetAppLocusIdPath(locus.LocalLocusId), true);
            }
            catch (Exception ex)
            {
                LogUtil.GetCrashLogger().Error("DeleteMicroCourse");
                LogUtil.GetCrashLogger().Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeletePrepareLesson(PrepareLesson prepareLesson)
        {
            try
            {
                DBManager.instance().DeletePrepareLesson(prepareLesson);
                Directory.Delete(GetAppPrepareLessonIdPath(prepareLesson.LocalPrepareLessonId), true);
            }
            catch (Exception ex)
            {
                LogUtil.GetCrashLogger().Error("DeletePrepareLesson");
                LogUtil.GetCrashLogger().Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteWorkbook(Entity.Bean.Workbook workbook)
        {
            try
            {
                DBManager.instance().DeleteWorkbook(workbook);
                Directory.Delete(GetAppWorkbookIdPath(workbook.ServerWorkbookId), true);
            }
            catch (Exception ex)
            {
                LogUtil.GetCrashLogger().Error("DeleteWorkbook");
                LogUtil.GetCrashLogger().Error(ex);
            }
        }

        /// <summary>
        /// 判断l路径是否存在 存在则需要创建新的备课了
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsCreatePrepareLesson(PrepareLesson prepareLesson)
        {
            string path = AppUtils.GetPrepareLessonFullFileName(prepareLesson);
            return File.Exists(path);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppSoftwareCode()
        {
            return AssemblyInfo.SoftwareCode;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppMainVersion()
        {
            return AssemblyInfo.MainVersion;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppUpdateVersion()
        {
            return AssemblyInfo.UpdateVersion;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetAppFullVersion()
        {
            return GetAppMainVersion() + "." + GetAppUpdateVersion();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPrepareLessonCoverDownloadId(string localPrepareLessonId)
        {
            return "PrepareLesson_Cover_" + localPrepareLessonId;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPrepareLessonFileDownloadId(string localPrepareLessonId)
        {
            return "PrepareLesson_" + localPrepareLessonId;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetLocusFileDownloadId(int localLocusId)
        {
            return "Locus_" + localLocusId;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPinYin(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();

            foreach (char unicode in text)
            {
                string chPinYin;

                if (unicode <= 127)
                {
                    chPinYin = unicode.ToString();
                    sb.Append(chPinYin);
                }
                else
                {
                    int num = unicode;

                    string chfirst = num.ToString("X");

                    sb.Append(Define.Pinyin[chfirst]);
                }
            }

            return sb.ToString().ToLower();
        }

        /// <summary>
        /// 加密
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string Encrypt(string plainText)
        {
            return Encrypt(plainText, Define.AESKEY);
        }

        /// <summary>
        /// 解密
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string Decrypt(string cipherText)
        {
            return Decrypt(cipherText, Define.AESKEY);
        }
        
        /// <summary>
        /// 显示一个错误的提示信息
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowErrorMessage(int status, string message)
        {
            string prompt = String.Format("错误码{0}, 如需帮助请联系服务人员。", status);

            if (message == null)
            {
                ShowMessage(prompt, MessageBoxIcon.Warning);
            }
            else
            {
                string content = @"错误码" + status + ", " + message + "。\n如需帮助请联系服务人员。";

                ShowMessage(content, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 显示一个错误的提示信息
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowErrorMessage(string message)
        {
            ShowMessage(message, MessageBoxIcon.Warning);
        }
        
        /// <summary>
        /// 显示一个消息对话框
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowMessage(string msg, MessageBoxIcon icon)
        {
            MessageBox.Show(msg, "课堂讲师助手", MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1);
        }
        
        /// <summary>
        /// 显示一个消息对话框
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowMessage(string msg)
        {
            ShowMessage(msg, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 显示一个消息对话框
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowMessage(string format, MessageBoxIcon icon, params object[] args)
        {
            string content = String.Format(format, args);
            ShowMessage(content, icon);
        }

        /// <summary>
        /// 显示一个消息对话框
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowMessage(string format, params object[] args)
        {
            ShowMessage(format, MessageBoxIcon.Information, args);
        }

        /// <summary>
        /// 显示一个错误消息对话框
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowErrorMessage(string format, params object[] args)
        {
            ShowMessage(format, MessageBoxIcon.Warning, args);
        }

        /// <summary>
        /// 设置日志
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void LogSet()
        {
            LogSetting();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LogReset(DebugFlag debugFlag)
        {
            LogSetting();
            LogUtil.Debug(debugFlag, "RenleVia");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LogSetting()
        {
            if (AppConfig.WithLog)
            {
                String path = AppUtils.GetAndCreateAppCrashPath();
                path = path + @"\";
                LogUtil.Init(path);
                LogUtil.DebugParsePath = System.IO.Directory.GetCurrentDirectory();

                DebugFlag debugFlag = Settings.Default.DebugFlags;
                LogUtil.RegistDebugFlag(debugFlag);
            }
            else
            {
                LogUtil.Disable = true;
            }
        }

        /**
         * 设置服务器连接参数
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ConnectingSetting()
        {
            HttpRequestUtil.setProxy(AppConfig.ProxyAddress, AppConfig.ProxyUserName, AppConfig.ProxyPassword);
            RobotApiService.setRootUrl(AppConfig.BaseUrl);
            RobotApiService.setOldRootUrl(AppConfig.OldBaseUrl);
        }

        /**
         * 判断网络是否可用
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsNetworkAvailable()
        {
            System.Net.NetworkInformation.Ping myPing = new System.Net.NetworkInformation.Ping();
            
            // the host alone, also for https and an address with a port or a path
            String host = new Uri(AppConfig.BaseUrl).Host;
            System.Net.NetworkInformation.PingReply reply = myPing.Send(host, 2000);//第一个参数为ip地址，第二个参数为ping的时间 
            if (reply.Status != System.Net.NetworkInformation.IPStatus.Success)
            {
                return false;
            }

            return true;
        }
        
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteAppWorkTempRootPath()
        {
            string path = GetAppWorkTempRootPath();
            DeletePath(path);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteAppDataTempPath()
        {
            var directoryInfo = new System.IO.DirectoryInfo(AppUtils.GetAppDataTempPath());
            if (!directoryInfo.Exists)
            {
                return;
            }
            var files = directoryInfo.GetFiles();
            var num = 0;

            for (int i = 0; i < files.Length; i++)
            {
                try
                {
                    files[i].Delete();
                }
                catch (Exception e)
                {
                    num++;
                }
            }

            if (num != 0)
            {
                //初始化的时候，是没有log文件的，所以此处会报错
                try
                {
                    LogUtil.GetWarnLogger().Warn($"无法清除{AppUtils.GetAppDataTempPath()}目录下的{num.ToString()}个文件");
                }
                catch (Exception e)
                {}
                
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteAppTempPath()
        {
            string path = GetAppTempPath();
            DeletePath(path);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteAppDataTempPaperImagePath()
        {
            var path = GetAppDataTempPaperImagePath();
            DeletePath(path);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteAppCacheCefPath()
        {
            var path = GetAppCacheCefPath();
            DeletePath(path);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetClearBrowserFlagFileName()
        {
            return GetAppDataPath() + "\\efc_clear_browser";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateClearBrowserFlagFile()
        {
            FileStream fs = System.IO.File.Create(AppUtils.GetClearBrowserFlagFileName());
            fs.Close();
        }

        // 生成时间字符串 格式：2018年01月01日16时59分09秒
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetDateTimeString(DateTime dateTime)
        {
            return string.Format(@"{0}年{1}月{2}日" + @"{3}时{4}分{5}秒", 
                dateTime.Year, dateTime.Month.ToString().PadLeft(2, '0'), dateTime.Day.ToString().PadLeft(2, '0'), 
                dateTime.Hour.ToString().PadLeft(2, '0'), dateTime.Minute.ToString().PadLeft(2, '0'), dateTime.Second.ToString().PadLeft(2, '0'));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetUniqueSafeFullFileName(string path, string fileNameFormat, string fileExt)
        {
            var fileCounter = 0;
            string fileName = null;

            while (true)
            {
                //flag账户的usb_new_time的值里面有英文的冒号，带有这种符号的文件是不能粗粒的，所以消除
                DateTime uzit=DateTime.Now;
                var newFileName=String.Copy(fileNameFormat);
                for (int i = 0; i < 10; i++)
                {
                    char[] myArray = newFileName.ToCharArray();
                    for (int y = 0; y < myArray.Length; y++)
                    {
                        if (myArray[y] == ':')
                        {
                            myArray[y]='_';
                        }
                    }
                    
                    newFileName = new string(myArray);
                    if (DateTime.Now == uzit)
                    {
                        break;
                    }
                    else
                    {
                        uzit = DateTime.Now;
                        newFileName=String.Copy(fileNameFormat);
                    }
                }
                
                fileName = fileCounter == 0
                    ? newFileName
                    : $"{newFileName}({fileCounter})";
                
                var fileFullName = $@"{path}\{fileName}{fileExt}";
            
                if (!File.Exists(fileFullName))
                {
                    return fileFullName;
                }

                fileCounter++;
            }
        }

        /// <summary>
        /// 转义为JavaScript字符串
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetEscapeJavascriptJson(string jsonString)
        {
            return HttpUtility.JavaScriptStringEncode(jsonString);

        }
        /// <summary>
        /// 转义为带双引号的JavaScript字符串
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetEscapeJavascriptJson2(string jsonString)
        {
            return HttpUtility.JavaScriptStringEncode(jsonString,true);

        }
        
        /// <summary>
        /// 获取学生的50 x 50 的绝对路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetStudentHeader50Url(Lesson lesson, Student student)
        {
            var path = lesson.ClassId + "/" + MD5Helper.GetMd5Str(student.LocalStudentId.ToString());
            return "qrc:///Header/" + path;
        }
        
        /// <summary>
        /// 获取学生的100 x 100 的绝对路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetStudentHeader100Url(Lesson lesson, Student student)
        {
            var path = lesson.ClassId + "/" + MD5Helper.GetMd5Str(student.LocalStudentId.ToString());
            return Directory.GetCurrentDirectory() + "/localhost/qrc/Header/100x100/" + path + ".jpg";
        }
        
        /// <summary>
        /// 获取用户的x x 的绝对路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetUserHeader50Url(User user)
        {
            var serial = user.Md5UserId + user.UserName;
            var path = AppConfig.HeaderXSavePath + "\\" + MD5Helper.GetMd5Str(serial);
            return path;
        }
        
        /// <summary>
        /// 获取用户的x x 的绝对路径
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetUserHeader100Url(User user)
        {
            var serial = user.Md5UserId + user.UserName;
            var path = AppConfig.HeaderXSavePath + "\\" + MD5Helper.GetMd5Str(serial);
            return path;
        }
        
        /// <summary>
        /// 将封装的Image对象转换成byte数组
        /// </summary>
        /// <param name="image">封装的Image对象</param>
        /// <param name="encoder">图像编码对象</param>
        /// <param name="encoderParams">编码参数</param>
        /// <returns>byte数组</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] ImageToByteArray(Image image, ImageCodecInfo encoder, EncoderParameters encoderParams)
        {
            byte[] bytes = null;
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, encoder, encoderParams);
                bytes = new byte[ms.Length];
                Buffer.BlockCopy(ms.GetBuffer(), 0, bytes, 0, bytes.Length);
            }
            return bytes;
        }

        /// <summary>
        /// 将封装的Image对象转换成byte数组
        /// </summary>
        /// <param name="image">封装的Image对象</param>
        /// <param name="format">图像编码格式</param>
        /// <returns>byte数组</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] ImageToByteArray(Image image, ImageFormat format)
        {
            byte[] bytes = null;
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, format);
                bytes = new byte[ms.Length];
                Buffer.BlockCopy(ms.GetBuffer(), 0, bytes, 0, bytes.Length);
            }
            return bytes;
        }
        
        /// <summary>
        /// 改变image的DPI
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] CompressJpeg(Image image, ImageCodecInfo encoder, EncoderParameters encoderParams)
        {
            byte[] bytes = null;
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, encoder, encoderParams);
                var newImage = Image.FromStream(ms);
                
                using (var nms = new MemoryStream())
                {
                    newImage.Save(nms, encoder, encoderParams);
                    
                    bytes = new byte[nms.Length];
                    Buffer.BlockCopy(nms.GetBuffer(), 0, bytes, 0, bytes.Length);
                }
            }


            return bytes;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] CompressJpeg(Image image)
        {
            return CompressJpeg(image, 50L, 98L);
        }
        
        /// <summary>
        /// 压缩图片质量
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] CompressJpeg(byte[] imageData)
        {
            return CompressJpeg(imageData, 50L);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SaveImageToRawFormatFile(Image image, string fullFileName)
        {
            image.Save(fullFileName, ImageFormat.Jpeg);
            return true;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SaveImageToPngFile(Image image, string fullFileName)
        {
            image.Save(fullFileName, ImageFormat.Png);
            return true;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SaveImageToJpegFile(Image image, string fullFileName)
        {
            image.Save(fullFileName, ImageFormat.Jpeg);
            return true;
        }
        
        /// <summary>
        /// 获取音频的时常，单位毫秒级
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetAudioDuration(string audioFileName)
        {
            var player = new AudioPlayer();
            player.Open(audioFileName);
            var audioLength = player.GetAudioLength();

            return audioLength;
        }
        
        /// <summary>
        /// 获取时间戳 使用的时候需要除以10000
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static long GetTimestamp()
        {
            return DateTime.Now.Ticks;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void StartProcess(string excuteFileName, string[] arguments)
        { 
            string argument = string.Empty;
            foreach (string temp in arguments)
            {
                argument += " \"" + temp + "\"";
            }
            System.Diagnostics.Process process = System.Diagnostics.Process.Start(excuteFileName, argument);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void StartProcess(string excuteFileName, string arguments)
        { 
            System.Diagnostics.Process process = System.Diagnostics.Process.Start(excuteFileName, arguments);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void StartProcessWaitForExit(string excuteFileName, string arguments)
        {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.CreateNoWindow = true;

            process.StartInfo.FileName = excuteFileName;
            process.StartInfo.Arguments = arguments;
            
            process.Start();
            process.WaitForExit();
        }

        /// <summary>
        /// 创建通用的OpenFileDialog
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static OpenFileDialog CreateOpenFileDialog(string title, string filter, int filterIndex, bool multiselect)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = title;
            dialog.Filter = filter;
            dialog.FilterIndex = filterIndex;
            dialog.Multiselect = multiselect;

            return dialog;
        }

        /// <summary>
        /// 是否是网址
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsHttpUrl(string url)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(url, @"http://([\w-]+\.)+[\w-]+(/[\w-./?%&=]*)?");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InstallWacomDriver()
        {
            string fileName = GetWacomDriverFullFileName();
            string parameters = "--optionfile " + AppFile + @"\" + AssemblyInfo.WacomDriverXmlFileName;

            StartProcess(fileName, parameters);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InstallOffice2007SaveAsPdfAndXpsPlugin()
        {
            string fileName = AppFile + @"\InstallOffice2007SaveAsPdfAndXpsPlugin.bat";
            StartProcess(fileName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InstallOfficeViewer()
        {
            string fileName = AppFile + @"\InstallOfficeViewer.bat";
            StartProcess(fileName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Regsvr32(string fileName)
        {
            string command = fileName;
            command = Define.QUOTE + command + Define.QUOTE;

            StartProcessWaitForExit("regsvr32", command);
        }

        /// <summary>
        /// 通过鼠标find对象
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IObject2D FindObject(List<IObject2D> foundObjects, ref IObject2D lastFoundObject2D)
        {
            IObject2D foundObject = null;
            if (foundObject == null)
            {
                if (lastFoundObject2D != null)
                {
                    Type objectType = lastFoundObject2D.GetType();

                    if (objectType == typeof(BlackBoardControl.Model.Object.Object2DPolyline))
                    {
                        foreach (var foundObject2D in foundObjects)
                        {
                            Type foundObjectType = foundObject2D.GetType();

                            if (foundObjectType == typeof(BlackBoardControl.Model.Object.Object2DPolyline))
                            {
                                BlackBoardControl.Model.Object.Object2DPolyline oldObject = (BlackBoardControl.Model.Object.Object2DPolyline)lastFoundObject2D;
                                BlackBoardControl.Model.Object.Object2DPolyline newObject = (BlackBoardControl.Model.Object.Object2DPolyline)foundObject2D;

                                if (oldObject.Equals(newObject))
                                {
                                    foundObject = foundObject2D;
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (var foundObject2D in foundObjects)
                        {
                            Type foundObjectType = foundObject2D.GetType();

                            if (objectType == foundObjectType)
                            {
                                if (lastFoundObject2D.Equals(foundObject2D))
                                {
                                    foundObject = foundObject2D;
                                }
                            }
                        }
                    }
                }
                else
                {
                    foreach (var foundObject2D in foundObjects)
                    {
                        Type foundObjectType = foundObject2D.GetType();

                        if (foundObjectType != typeof(BlackBoardControl.Model.Object.Object2DPolyline))
                        {
                            lastFoundObject2D = foundObject2D;
                        }
                    }

                    foundObject = lastFoundObject2D;
                }
            }

            return foundObject;
        }

        /// <summary>
        /// 显示窗个大小边界
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Rectangle GetScreenBound()
        {
            Rectangle bound = System.Windows.Forms.SystemInformation.VirtualScreen;

            return new Rectangle(bound.Left, bound.Top, bound.Right - bound.Left, bound.Bottom - bound.Top);
        }

        /// <summary>
        /// Sets the foreground.
        /// 
        /// 设置置顶窗口
        /// </summary>
        /// <param name="hWnd">H WND.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetForeground(IntPtr hWnd)
        {
            if (hWnd == IntPtr.Zero)
            {
                return;
            }

            InternalSetForeground(hWnd);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void VlcMediaPlayerPlay(string mediaFullPath, string mediaTitle)
        {
            // the player program (VlcMediaPlayer.exe <video> [title]) beside this one
            StartProcess(AppPath + @"\VlcMediaPlayer.exe", new[] { mediaFullPath, mediaTitle });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetClassWorkDataPath()
        {
            string path = GetAppCrashPath() + @"\classfiles";
            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWindowsCurrentUser()
        {
            WindowsIdentity current = WindowsIdentity.GetCurrent();

            if (current != null)
            {
                return current.Name;
            }

            return Environment.UserName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWindowsMachineName()
        {
            return Environment.MachineName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GCCollectThread()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GetDeviceVendorAndProductId(DEV_BROADCAST_DEVICEINTERFACE dvi, out int vendorId, out int productId)
        {
            vendorId = productId = 0;
            string DeviceID = dvi.dbcc_name;
            string[] deviceInfoArray = DeviceID.Split('#');
            // \\?\USB#VID_2047&PID_03E0#instance#{guid}: both ids are in the second part
            string[] idArray = deviceInfoArray[1].Split('&');
            string vendorStr = idArray[0];
            string productStr = idArray.Length > 1 ? idArray[1] : string.Empty;
            string[] vid = vendorStr.Split('_');
            string[] pid = productStr.Split('_');
            if (vid.Length > 1 && pid.Length > 1)
            {
                string id1 = vid[1];
                string id2 = pid[1];
                vendorId = Convert.ToInt32(id1, 16);
                productId = Convert.ToInt32(id2, 16);
            }
            else
            {
                return false;
            }
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsRobotDongle(DEV_BROADCAST_DEVICEINTERFACE dvi)
        {
            int vendorId;
            int productId;
            if (!GetDeviceVendorAndProductId(dvi, out vendorId, out productId))
            {
                return false;
            }
            else
            {
                return IsRobotDongle(vendorId, productId);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsRobotDongle(int vendorId, int productId)
        {
            if (vendorId == 0x2047 && productId == 0x03e0)
            {
                return true;
            }
            if (vendorId == 0x2047 && productId == 0xAA02)
            {
                return true;
            }
            if (vendorId == 0x2047 && productId == 0x03E3)
            {
                return true;
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static HashSet<string> GetTrustedLocations()
        {
            return new HashSet<string>()
            {
                GetAppPrepareLessonPath(),
                GetAppLocusPath(),
                GetAppWorkbookPath(),
                GetAppPath()
            };
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetTrustedLocationsPowerPoint()
        {
            var trustedLocations = AppUtils.GetTrustedLocations();
            PowerPointHelper.TrustLocations(trustedLocations);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetTrustedLocationsWord()
        {
            var trustedLocations = AppUtils.GetTrustedLocations();
            WordHelper.TrustLocations(trustedLocations);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsUseOfficeViewer()
        {
            return Define.USE_OFFICE_VIEWER;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetHidePresenterView()
        {
            if (IsUseOfficeViewer())
            {
                AppOfficeViewer.SetHidePresenterView();
            }
            else
            {
                PowerPointHelper.SetHidePresenterView();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetScreenModeClone()
        {
            if (IsUseOfficeViewer())
            {
                AppOfficeViewer.SwitchToScreenModeClone();
            }
            else
            {
                PowerPointHelper.SetScreenModeClone();
            }
        }


        /// <summary>
        /// 是否是备课
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsTaMainPageTabPrepare(string tabName)
        {
            return tabName == "prepare";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsTaMainPageTabAttend(string tabName)
        {
            return tabName == "attend";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TaInfo GetTaInfo()
        {
            TaInfo ta = new TaInfo();
            if (File.Exists(TARootPath + "/intro/status"))
            {
                //刚开始安装 或者刷新那边没有请求到数据 intro=true
                ta.intro = true;
            }
            else
            {
                ta.intro = false;
            }



            if (!Directory.Exists(TARootPath + "/rili"))
            {
                ta.common_rili = true;
            }
            else
            {
                ta.common_rili = false;
            }
            
            if (!Directory.Exists(TARootPath + "/RenShiShuju"))
            {
                ta.rsshuju = true;
            }
            else
            {
                ta.rsshuju = false;
            }



            return ta;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsVersionBO_CN()
        {
#if BO_CN
            return true;
#else
            return false;
#endif
        }
    }
}
