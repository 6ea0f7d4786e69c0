/*
 * Loads localized UI strings from ini files beside this assembly and serves them by section and
 * entry name through one shared instance. Creating that instance, which the nested Nest class
 * does, only reads lang/lang.ini to fill Cultures with the selectable languages. No strings are
 * available until SetCulture or UseDefauleCulture loads lang/<culture>.ini into the flat
 * _languages table. GetString and GetSectionString then build a "section/entry" key, return
 * string.Empty for anything unknown, and optionally fill placeholders with string.Format. A
 * successful load records the culture and then raises LanguageChanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Reflection;
using TelleNia.Common;

namespace Locales
{
    /// <summary>
    /// Besides the culture logic, the class is a catalogue of public const entry names that callers
    /// pass to GetString. The private constructor means the only instance is the one Nest creates,
    /// and every static member routes through it.
    /// </summary>
    public class LanguageResources
    {
        //Application
        public const string App_AppStarted = "App_AppStarted";
        /// <summary>
        /// Every public constant in this class holds a string identical to its own name, so
        /// GetString(App_AppCrash) looks up the key Default/App_AppCrash in the loaded culture
        /// file. The string value, not the C# identifier, must match the ini entry. Renaming only
        /// the identifier is harmless, but editing the string breaks the lookup, which then yields
        /// an empty string.
        /// </summary>
        public const string App_AppCrash = "App_AppCrash";
        public const string App_AppError = "App_AppError";

        //Common
        public const string Common_AppName = "Common_AppName";

        /// <summary>
        /// Because these are const fields, the compiler copies each value into every assembly that
        /// references it. Changing a value means rebuilding those callers as well, or they keep
        /// looking up the old entry name.
        /// </summary>
        public const string Common_NetworkError = "Common_NetworkError";

        /// <summary>
        /// The five title keys are separate entries with no fallback between them. If a culture
        /// file defines only one of them, the others come back as string.Empty rather than
        /// borrowing its text.
        /// </summary>
        public const string Common_MessageBoxTitle = "Common_MessageBoxTitle";
        public const string Common_MessageBoxRemindTitle = "Common_MessageBoxRemindTitle";
        public const string Common_MessageBoxWarningTitle = "Common_MessageBoxWarningTitle";
        public const string Common_MessageBoxErrorTitle = "Common_MessageBoxErrorTitle";
        public const string Common_MessageBoxInfoTitle = "Common_MessageBoxInfoTitle";

        /// <summary>
        /// Lookups go through a Dictionary with the default comparer, which is ordinal and
        /// case-sensitive. The entry in the ini file must therefore have exactly this casing;
        /// common_subject would not find Common_Subject.
        /// </summary>
        public const string Common_SubjectNum = "Common_SubjectNum";
        public const string Common_Subject = "Common_Subject";
        public const string Common_GradeNum = "Common_GradeNum";
        public const string Common_Grade = "Common_Grade";

        public const string Common_FormMinimizedToolTip = "Common_FormMinimizedToolTip";
        public const string Common_FormMaximizedToolTip = "Common_FormMaximizedToolTip";
        public const string Common_FormRestoreToolTip = "Common_FormRestoreToolTip";

        public const string Common_FormExitFullscreenToolTip = "Common_FormExitFullscreenToolTip";

        public const string Common_FormCloseToolTip = "Common_FormCloseToolTip";

        //SoundRecPlayer
        public const string SoundRecPlayer_NoRecordDevice = "SoundRecPlayer_NoRecordDevice";
        /// <summary>
        /// A key that no loaded file defines never throws; GetStringCore returns string.Empty. A
        /// caller cannot use these methods to tell a missing entry from one whose text is blank.
        /// </summary>
        public const string SoundRecPlayer_RecordDeviceDisabled = "SoundRecPlayer_RecordDeviceDisabled";
        public const string SoundRecPlayer_RecordStartFailed = "SoundRecPlayer_RecordStartFailed";
        public const string SoundRecPlayer_RecordInitFailed = "SoundRecPlayer_RecordInitFailed";
        public const string SoundRecPlayer_RecordStartException = "SoundRecPlayer_RecordStartException";

        //Forms.MainForm
        public const string MainForm_Title = "MainForm_Title";

        /// <summary>
        /// These constants carry no built-in text. Until SetCulture has loaded a culture file,
        /// _languages is empty and each of them resolves to string.Empty.
        /// </summary>
        public const string MainForm_PrepareLessonTitle = "MainForm_PrepareLessonTitle";
        public const string MainForm_StartLessonTitle = "MainForm_StartLessonTitle";
        public const string MainForm_PreviewLessonTitle = "MainForm_PreviewLessonTitle";

        public const string MainForm_Minimized = "MainForm_Minimized";
        public const string MainForm_ExitFullscreen = "MainForm_ExitFullscreen";
        public const string MainForm_EnterFullscreen = "MainForm_EnterFullscreen";

        public const string MainForm_MinimizedToolTip = "MainForm_MinimizedToolTip";
        public const string MainForm_ExitFullscreenToolTip = "MainForm_ExitFullscreenToolTip";
        public const string MainForm_ExitAppToolTip = "MainForm_ExitAppToolTip";

        public const string MainForm_ExitAppSaveEditPrepareLessonMessage = "MainForm_ExitAppSaveEditPrepareLessonMessage";
        public const string MainForm_ExitAppSaveNewPrepareLessonMessage = "MainForm_ExitAppSaveNewPrepareLessonMessage";
        public const string MainForm_ExitAppSaveLessonMessage = "MainForm_ExitAppSaveLessonMessage";
        public const string MainForm_ExitAppSaveMicroCourseMessage = "MainForm_ExitAppSaveMicroCourseMessage";
        public const string MainForm_BlankPrepareLessonMessage = "MainForm_BlankPrepareLessonMessage";

        public const string MainForm_WacomNotConnected = "MainForm_WacomNotConnected";
        public const string MainForm_WacomSearching = "MainForm_WacomSearching";
        public const string MainForm_WacomPaired = "MainForm_WacomPaired";
        public const string MainForm_WacomDeviceId = "MainForm_WacomDeviceId";
        public const string MainForm_WacomDeviceIdForCopy = "MainForm_WacomDeviceIdForCopy";
        public const string MainForm_WacomDeviceIdCopiedToClipboard = "MainForm_WacomDeviceIdCopiedToClipboard";  
        public const string MainForm_UsbDeviceIdCopiedToClipboard = "MainForm_UsbDeviceIdCopiedToClipboard";
        public const string MainForm_WacomDeviceIdInvalid = "MainForm_WacomDeviceIdInvalid";

        /// <summary>
        /// Only the Default section is reached by the GetString overloads. An entry of the same
        /// name placed in another section of the ini file is invisible to them and needs
        /// GetSectionString with that section name.
        /// </summary>
        public const string MainForm_PrepareLessonFileNotFound = "MainForm_PrepareLessonFileNotFound";
        public const string MainForm_PrepareLessonFileFormatIsIncorrect = "MainForm_PrepareLessonFileFormatIsIncorrect";
        public const string MainForm_PrepareLessonDataFileNotFound = "MainForm_PrepareLessonDataFileNotFound";
        public const string MainForm_PrepareLessonSaveFailed = "MainForm_PrepareLessonSaveFailed";

        //  Form.MainForm.MicroCourse
        public const string MainForm_MicroCourseStartRecord = "MainForm_MicroCourseStartRecord";
        public const string MainForm_MicroCourseStartRecordTip = "MainForm_MicroCourseStartRecordTip";

        public const string MainForm_MicroCoursePauseRecord = "MainForm_MicroCoursePauseRecord";
        public const string MainForm_MicroCoursePauseRecordToolTip = "MainForm_MicroCoursePauseRecordToolTip";
        public const string MainForm_MicroCoursePauseRecordLabel = "MainForm_MicroCoursePauseRecordLabel";

        public const string MainForm_MicroCourseResumeRecordLabel = "MainForm_MicroCourseResumeRecordLabel";
        public const string MainForm_MicroCourseResumeRecord = "MainForm_MicroCourseResumeRecord";
        public const string MainForm_MicroCourseResumeRecordToolTip = "MainForm_MicroCourseResumeRecordToolTip";

        public const string MainForm_MicroCourseStopRecord = "MainForm_MicroCourseStopRecord";
        public const string MainForm_MicroCourseStopRecordToolTip = "MainForm_MicroCourseStopRecordToolTip";
        public const string MainForm_MicroCourseStopRecordMessage = "MainForm_MicroCourseStopRecordMessage";
        public const string MainForm_MicroCourseStopRecordMessageTitle = "MainForm_MicroCourseStopRecordMessageTitle";

        public const string MainForm_MicroCourseSaveFailedMessageTitle = "MainForm_MicroCourseSaveFailedMessageTitle";
        public const string MainForm_MicroCourseSaveFailed = "MainForm_MicroCourseSaveFailed";

        //Form.MainForm.Lesson
        public const string MainForm_LessonStartLesson = "MainForm_LessonStartLesson";
        public const string MainForm_LessonStopLesson = "MainForm_LessonStopLesson";

        /// <summary>
        /// The same entry name can live in several sections, because the stored key joins section
        /// and entry with a slash; Default/X and Other/X are distinct keys.
        /// </summary>
        public const string MainForm_LessonCanNotStartLessonAtOtherMode = "MainForm_LessonCanNotStartLessonAtOtherMode";
        public const string MainForm_LessonCanNotStartLessonLessoning = "MainForm_LessonCanNotStartLessonLessoning";
        public const string MainForm_LessonCanNotStartLessonWithoutSelectClass = "MainForm_LessonCanNotStartLessonWithoutSelectClass";
        public const string MainForm_LessonCanNotStartLessonNoStudentInClass = "MainForm_LessonCanNotStartLessonNoStudentInClass";
        public const string MainForm_LessonCanNotStartLessonNoClass = "MainForm_LessonCanNotStartLessonNoClass";

        public const string MainForm_LessonSaveFailed = "MainForm_LessonSaveFailed";

        //Form.MainForm.InsertGeneralRes
        public const string MainForm_SelectPicture = "MainForm_SelectPicture";
        public const string MainForm_SelectPictureFilter = "MainForm_SelectPictureFilter";

        public const string MainForm_SelectDoc = "MainForm_SelectDoc";
        public const string MainForm_SelectDocFilter = "MainForm_SelectDocFilter";
        public const string MainForm_SelectDocTypePowerPoint = "MainForm_SelectDocTypePowerPoint";
        public const string MainForm_SelectDocTypeWpp = "MainForm_SelectDocTypeWpp";
        public const string MainForm_SelectDocTypeWord = "MainForm_SelectDocTypeWord";
        public const string MainForm_SelectDocTypeWps = "MainForm_SelectDocTypeWps";
        public const string MainForm_SelectDocNotSelectedDoc = "MainForm_SelectDocNotSelectedDoc";
        public const string MainForm_SelectDocFileNotFound = "MainForm_SelectDocFileNotFound";
        public const string MainForm_SelectDocTypeIsNotSupport = "MainForm_SelectDocTypeIsNotSupport";

        public const string MainForm_GetClipboardDataObjectFailed = "MainForm_GetClipboardDataObjectFailed";
        public const string MainForm_GetClipboardBitmapDataIsNull = "MainForm_GetClipboardBitmapDataIsNull";
        public const string MainForm_GetClipboardBitmapDataIsNotBitmap = "MainForm_GetClipboardBitmapDataIsNotBitmap";
        public const string MainForm_GetClipboardFileDropDataIsNull = "MainForm_GetClipboardFileDropDataIsNull";
        public const string MainForm_GetClipboardFileDropDataIsEmpty = "MainForm_GetClipboardFileDropDataIsEmpty";
        public const string MainForm_GetClipboardFileDropDataGreaterThanOne = "MainForm_GetClipboardFileDropDataGreaterThanOne";
        public const string MainForm_GetClipboardFileDropFileExtIncorrect = "MainForm_GetClipboardFileDropFileExtIncorrect";
        public const string MainForm_GetClipboardFileDropFileFormatIncorrect = "MainForm_GetClipboardFileDropFileFormatIncorrect";
        public const string MainForm_GetClipboardImageException = "MainForm_GetClipboardImageException";

        public const string MainForm_InsertPictureDownloadBusinessDataIncorrect = "MainForm_InsertPictureDownloadBusinessDataIncorrect";

        //Form.MainForm.Others

        public const string MainForm_ToolbarShow = "MainForm_ToolbarShow";
        public const string MainForm_ToolbarHide = "MainForm_ToolbarHide";

        public const string MainForm_MessageTitle = "MainForm_MessageTitle";

        public const string MainForm_PopupWindowHide = "MainForm_PopupWindowHide";
        public const string MainForm_PopupWindowShow = "MainForm_PopupWindowShow";

        /// <summary>
        /// Entry values are returned as loaded, after only the newline unescaping in
        /// SetCultureCore. This class adds no trimming, so spaces that the ini reader passes
        /// through stay part of the text.
        /// </summary>
        public const string MainForm_SerialPortOpenAException = "MainForm_SerialPortOpenAException";
        public const string MainForm_SerialPortIsEmpty = "MainForm_SerialPortIsEmpty";
        public const string MainForm_SerialPortOpenException = "MainForm_SerialPortOpenException";
        public const string MainForm_SerialPortWriteException = "MainForm_SerialPortWriteException";
        public const string MainForm_SerialPortSetChannelFailed = "MainForm_SerialPortSetChannelFailed";
        public const string MainForm_SerialPortProcessReceivedDataException = "MainForm_SerialPortProcessReceivedDataException";
        public const string MainForm_SerialPortDeviceIsNotConnectedCanNotDo = "MainForm_SerialPortDeviceIsNotConnectedCanNotDo";
        public const string MainForm_SerialPortCanNotStartAnswer = "MainForm_SerialPortCanNotStartAnswer";
        public const string MainForm_SerialPortStartAnswerException = "MainForm_SerialPortStartAnswerException";

        public const string MainForm_TianboScanDeviceException = "MainForm_TianboScanDeviceException";
        public const string MainForm_TianboInitializeLibarayFailed = "MainForm_TianboInitializeLibarayFailed";
        public const string MainForm_TianboDeviceNotFound = "MainForm_TianboDeviceNotFound";
        public const string MainForm_TianboOpenDeviceFailed = "MainForm_TianboOpenDeviceFailed";
        public const string MainForm_TianboOpenAllDevicesFailed = "MainForm_TianboOpenAllDevicesFailed";
        public const string MainForm_TianboSetCallbackAddrFailed = "MainForm_TianboSetCallbackAddrFailed";
        public const string MainForm_TianboDeviceStartFailed = "MainForm_TianboDeviceStartFailed";
        public const string MainForm_TianboDeviceEnableWhiteListFailed = "MainForm_TianboDeviceEnableWhiteListFailed";
        public const string MainForm_TianboDeviceRemoveAllWhiteListFailed = "MainForm_TianboDeviceRemoveAllWhiteListFailed";

        public const string MainForm_CaptureScreenCanNotDo = "MainForm_CaptureScreenCanNotDo";

        /// <summary>
        /// These three entries are looked up independently; nothing in this class ties them to any
        /// mode value.
        /// </summary>
        public const string MainForm_AppModeLessoning = "MainForm_AppModeLessoning";
        public const string MainForm_AppModePrepareLesson = "MainForm_AppModePrepareLesson";
        public const string MainForm_AppModeMicroCourse = "MainForm_AppModeMicroCourse";

        public const string MainForm_SyncUserPrepareLessonSuccess = "MainForm_SyncUserPrepareLessonSuccess";
        /// <summary>
        /// To this class the numbered variants such as Failed1 and Failed2 are unrelated keys. Each
        /// needs its own entry, and nothing here chooses between them.
        /// </summary>
        public const string MainForm_SyncUserPrepareLessonFailed1 = "MainForm_SyncUserPrepareLessonFailed1";
        public const string MainForm_SyncUserPrepareLessonFailed2 = "MainForm_SyncUserPrepareLessonFailed2";
        public const string MainForm_SyncUserWorkbookSuccess = "MainForm_SyncUserWorkbookSuccess";
        public const string MainForm_SyncUserWorkbookFailed1 = "MainForm_SyncUserWorkbookFailed1";
        public const string MainForm_SyncUserWorkbookFailed2 = "MainForm_SyncUserWorkbookFailed2";

        public const string MainForm_DownloadCoverSuccess = "MainForm_DownloadCoverSuccess";
        public const string MainForm_DownloadCoverFailed = "MainForm_DownloadCoverFailed";

        public const string MainForm_DownloadPrepareLessonSuccess = "MainForm_DownloadPrepareLessonSuccess";
        public const string MainForm_DownloadPrepareLessonFailed = "MainForm_DownloadPrepareLessonFailed";
        public const string MainForm_DownloadPrepareLessonUnzipFailed = "MainForm_DownloadPrepareLessonUnzipFailed";

        public const string MainForm_DownloadWorkbookSuccess = "MainForm_DownloadWorkbookSuccess";
        public const string MainForm_DownloadWorkbookFailed = "MainForm_DownloadWorkbookFailed";
        public const string MainForm_DownloadWorkbookUnzipFailed = "MainForm_DownloadWorkbookUnzipFailed";

        public const string MainForm_DownloadMicroCourseSuccess = "MainForm_DownloadMicroCourseSuccess";
        public const string MainForm_DownloadMicroCourseFailed = "MainForm_DownloadMicroCourseFailed";

        public const string MainForm_StartExamExamMarkPosIncorrect = "MainForm_StartExamExamMarkPosIncorrect";
        public const string MainForm_AppUpgradeNeedRestartMessage = "MainForm_AppUpgradeNeedRestartMessage";
        public const string MainForm_AboutUs = "MainForm_AboutUs";

        //Forms.MainForm.Others

        public const string MainForm_MessageRemindTitle = "MainForm_MessageRemindTitle"; //形如：“当前正在X中，不能X”

        /// <summary>
        /// The trailing notes on these and other constants are not used at run time. The displayed
        /// text comes only from the loaded culture file.
        /// </summary>
        public const string MainForm_MessageRemindTitle1 = "MainForm_MessageRemindTitle1"; //正在授课，不能X
        public const string MainForm_MessageRemindTitle2 = "MainForm_MessageRemindTitle2"; //正在备课，不能X

        public const string MainForm_MessagePPTOpened = "MainForm_MessagePPTOpened";
        public const string MainForm_MessageWordOpened = "MainForm_MessageWordOpened";

        //*授课Tab
        //-主菜单
        public const string MainForm_MenuItemSelectBackground = "MainForm_MenuItemSelectBackground";

        public const string MainForm_MenuItemInsertOnline = "MainForm_MenuItemInsertOnline";
        public const string MainForm_MenuItemLocalWorkbookForResource = "MainForm_MenuItemLocalWorkbookForResource";
        public const string MainForm_MenuItemInsertLocalDoc = "MainForm_MenuItemInsertLocalDoc";
        public const string MainForm_MenuItemInsertLocalPicture = "MainForm_MenuItemInsertLocalPicture";
        public const string MainForm_MenuItemScreenCapture = "MainForm_MenuItemScreenCapture";

        public const string MainForm_MenuItemLastExam = "MainForm_MenuItemLastExam";
        public const string MainForm_MenuItemOnlineForExam = "MainForm_MenuItemOnlineForExam";
        public const string MainForm_MenuItemLocalWorkbookForExam = "MainForm_MenuItemLocalWorkbookForExam";
        public const string MainForm_MenuItemInsertLocalPictureForExam = "MainForm_MenuItemInsertLocalPictureForExam";
        public const string MainForm_MenuItemScreenCaptureForExam = "MainForm_MenuItemScreenCaptureForExam";
        public const string MainForm_MenuItemTakePhoto = "MainForm_MenuItemTakePhoto";

        public const string MainForm_MenuItemPreviewFromStart = "MainForm_MenuItemPreviewFromStart";
        public const string MainForm_MenuItemPreviewFromCurrent = "MainForm_MenuItemPreviewFromCurrent";

        public const string MainForm_MenuItemClearAll = "MainForm_MenuItemClearAll";
        public const string MainForm_MenuItemClearPens = "MainForm_MenuItemClearPens";

        /// <summary>
        /// Indexed keys such as Eraser1 to Eraser3 and Pen0 to Pen3 are plain strings. This class
        /// offers no helper that builds them from a number, so code that picks one by index must
        /// map it to the right constant itself.
        /// </summary>
        public const string MainForm_MenuItemEraser1 = "MainForm_MenuItemEraser1";
        public const string MainForm_MenuItemEraser2 = "MainForm_MenuItemEraser2";
        public const string MainForm_MenuItemEraser3 = "MainForm_MenuItemEraser3";
        public const string MainForm_MenuItemPen0 = "MainForm_MenuItemPen0";
        public const string MainForm_MenuItemPen1 = "MainForm_MenuItemPen1";
        public const string MainForm_MenuItemPen2 = "MainForm_MenuItemPen2";

        public const string MainForm_MenuItemPen3 = "MainForm_MenuItemPen3";

        public const string MainForm_MenuItemStopLesson = "MainForm_MenuItemStopLesson";
        public const string MainForm_MenuItemDesktop = "MainForm_MenuItemDesktop";

        // MainForm文字
        public const string MainForm_ButtonText = "MainForm_ButtonText";

        //摄像头未安装提示
        public const string MainForm_CameraNotInstalled = "MainForm_CameraNotInstalled";

        // 工具条图标
        public const string MainForm_ButtonExamPaper = "MainForm_ButtonExamPaper";         //考试卷

        public const string MainForm_ButtonJ0Pen = "MainForm_ButtonJ0Pen";            //j0画笔
        public const string MainForm_ButtonPointer = "MainForm_ButtonPointer";          //手形指针

        public const string MainForm_ButtonSaveScreen = "MainForm_ButtonSaveScreen";       //保存截屏
        public const string MainForm_ButtonHomePage = "MainForm_ButtonHomePage";          //返回授课安排

        public const string MainForm_ButtonGotoStartLesson = "MainForm_ButtonGotoStartLesson"; //进入授课主页

        public const string MainForm_ButtonHomework = "MainForm_ButtonHomework";
        public const string MainForm_ButtonInsertPage = "MainForm_ButtonInsertPage";       //插页
        public const string MainForm_ButtonSave = "MainForm_ButtonSave";
        public const string MainForm_ButtonMinimize = "MainForm_ButtonMinimize";

        public const string MainForm_ButtonPreview = "MainForm_ButtonPreview";
        public const string MainForm_ButtonHideToolbar = "MainForm_ButtonHideToolbar";
        public const string MainForm_ButtonStartLesson = "MainForm_ButtonStartLesson";       //开始上课

        public const string MainForm_ButtonExamForPrepareLesson = "MainForm_ButtonExamForPrepareLesson";
        public const string MainForm_ButtonExamForLesson = "MainForm_ButtonExamForLesson";

        public const string MainForm_ButtonPrevPage = "MainForm_ButtonPrevPage";
        public const string MainForm_ButtonNextPage = "MainForm_ButtonNextPage";
        public const string MainForm_ButtonRecordPause = "MainForm_ButtonRecordPause";
        public const string MainForm_ButtonRecordStart = "MainForm_ButtonRecordStart";
        public const string MainForm_ButtonResource = "MainForm_ButtonResource";

        public const string MainForm_ButtonUndo = "MainForm_ButtonUndo";
        public const string MainForm_ButtonRedo = "MainForm_ButtonRedo";
        public const string MainForm_ButtonClear = "MainForm_ButtonClear";
        public const string MainForm_ButtonEraser = "MainForm_ButtonEraser";
        public const string MainForm_ButtonPen = "MainForm_ButtonPen";


        public const string MainForm_MessageNoCamera = "MainForm_MessageNoCamera";//“无摄像头，不展台”

        public const string MainForm_PaperAdd = "MainForm_PaperAdd";
        public const string MainForm_PaperDelete = "MainForm_PaperDelete";

        /// <summary>
        /// These keys use the prefix MainFrom_ in both identifier and value. Their entries are
        /// looked up as Default/MainFrom_..., distinct from any MainForm_ entry with a similar
        /// name.
        /// </summary>
        public const string MainFrom_MessageTitle = "MainFrom_MessageTitle";
        public const string MainFrom_MessageLastPage = "MainFrom_MessageLastPage";
        public const string MainFrom_MessageDeleteWaring = "MainFrom_MessageDeleteWaring";
        public const string MainFrom_PrevPage = "MainFrom_PrevPage";
        public const string MainFrom_NextPage = "MainFrom_NextPage";

        //-----[授课文件系统]------------开始------------

        public const string MainFrom_UnknownNetworkName = "MainFrom_UnknownNetworkName";

        //-----[授课文件系统]--------------结束----------

        //演草
        public const string MainForm_Pad = "MainForm_Pad";
        //资料夹
        public const string MainForm_ButtonCard = "MainForm_ButtonCard";
        public const string MainForm_ButtonTextbook = "MainForm_ButtonTextbook";
        //截屏
        public const string MainForm_ButtonCaptureScreen = "MainForm_ButtonCaptureScreen";
        //展台
        public const string MainForm_ButtonCamera = "MainForm_ButtonCamera";
        //背景
        public const string MainForm_ButtonBg = "MainForm_ButtonBg";

        /// <summary>
        /// 课程导出完成
        /// </summary>
        public const string MainForm_ExportPrepareLessonSuccess = "MainForm_ExportPrepareLessonSuccess";
        public const string MainForm_StopLessonConfirmMessage = "MainForm_StopLessonConfirmMessage";

        //Forms.Browser
        public const string Browser_Loading = "Browser_Loading";
        public const string Browser_StatusSuccess = "Browser_StatusSuccess";
        public const string Browser_Crash = "Browser_Crash";
        public const string Browser_FileNotFound = "Browser_FileNotFound";
        public const string Browser_NoLoginUser = "Browser_NoLoginUser";

        public const string Browser_CropExamPictureExamRectInvalid = "Browser_CropExamPictureExamRectInvalid";
        public const string Browser_CropExamPictureCropFailed = "Browser_CropExamPictureCropFailed";

        public const string Browser_StartLessonPrepareLessonNotFound = "Browser_StartLessonPrepareLessonNotFound";
        public const string Browser_StartLessonOpenPrepareLessonFailed = "Browser_StartLessonOpenPrepareLessonFailed";
        public const string Browser_StartLessonClassNotFound = "Browser_StartLessonClassNotFound";

        public const string Browser_PrepareLessonOpenFailed = "Browser_PrepareLessonOpenFailed";
        public const string Browser_PrepareLessonNotFound = "Browser_PrepareLessonNotFound";
        public const string Browser_WorkbookNotFound = "Browser_WorkbookNotFound";

        //Form.Browser.MicroCourse
        public const string Browser_MicroCourseNotFound = "Browser_MicroCourseNotFound";
        public const string Browser_MicroCourseOpenFailed = "Browser_MicroCourseOpenFailed";

        //Forms.Browser.SmartCard
        public const string Browser_SmartCardDeviceIsNotConnectedCanNotDo = "Browser_SmartCardDeviceIsNotConnectedCanNotDo";
        public const string Browser_SmartCardChannelNoInvalid = "Browser_SmartCardChannelNoInvalid";

        public const string Browser_WacomBookDegreeInvalid = "Browser_WacomBookDegreeInvalid";

        //Forms.Browser.Wacom
        public const string Browser_WacomDriverUnzipFailed = "Browser_WacomDriverUnzipFailed";
        public const string Browser_WacomDriverFileNotFound = "Browser_WacomDriverFileNotFound";

        //SmartCard
        public const string SmartCard_ReceiveContentIsNull = "SmartCard_ReceiveContentIsNull";
        /// <summary>
        /// SmartCard_ and Wacom_ entries sit in the same Default section as the form texts. The
        /// prefix is only part of the entry name and does not select an ini section.
        /// </summary>
        public const string SmartCard_ReceiveContentIsEmpty = "SmartCard_ReceiveContentIsEmpty";
        public const string SmartCard_ReplyOkInvalid = "SmartCard_ReplyOkInvalid";
        public const string SmartCard_ReplyErrInvalid = "SmartCard_ReplyErrInvalid";
        public const string SmartCard_ReplyGetChannelInvalid = "SmartCard_ReplyGetChannelInvalid";
        public const string SmartCard_ReceiveContentInvalid1 = "SmartCard_ReceiveContentInvalid1";
        public const string SmartCard_ReceiveContentInvalid2 = "SmartCard_ReceiveContentInvalid2";
        public const string SmartCard_ReceiveContentInvalid3 = "SmartCard_ReceiveContentInvalid3";

        public const string SmartCard_SendContentIsNull = "SmartCard_SendContentIsNull";
        public const string SmartCard_SendContentIsEmpty = "SmartCard_SendContentIsEmpty";
        public const string SmartCard_SendContentInvalid1 = "SmartCard_SendContentInvalid1";
        public const string SmartCard_SendContentInvalid2 = "SmartCard_SendContentInvalid2";
        public const string SmartCard_SendContentInvalid3 = "SmartCard_SendContentInvalid3";

        //Forms.Browser.Wacom
        public const string Wacom_ReceiveContentIsNull = "Wacom_ReceiveContentIsNull";
        public const string Wacom_ReceiveContentIsEmpty = "Wacom_ReceiveContentIsEmpty";

        public const string Wacom_SendContentIsNull = "Wacom_SendContentIsNull";
        public const string Wacom_SendContentIsEmpty = "Wacom_SendContentIsEmpty";

        //Form.SetBackgroundImageForm
        public const string SetBackgroundImageForm_White = "SetBackgroundImageForm_White";   //白色
        public const string SetBackgroundImageForm_Green = "SetBackgroundImageForm_Green";   //绿色
        public const string SetBackgroundImageForm_Black = "SetBackgroundImageForm_Black";   //黑色

        public const string SetBackgroundImageForm_Title = "SetBackgroundImageForm_Title";                                //设置背景
        public const string SetBackgroundImageForm_Current = "SetBackgroundImageForm_Current";                            //(当前页)
        public const string SetBackgroundImageForm_RequireSelectBackground = "SetBackgroundImageForm_RequireSelectBackground";    //没有可用背景可设置…
        public const string SetBackgroundImageForm_ButtonApplyAll = "SetBackgroundImageForm_ButtonApplyAll";
        public const string SetBackgroundImageForm_ButtonApplyCurrent = "SetBackgroundImageForm_ButtonApplyCurrent";
        public const string SetBackgroundImageForm_ButtonCancel = "SetBackgroundImageForm_ButtonCancel";

        //Form.CaptureAssistantForm
        public const string CaptureAssistantForm_CaptureToolTip = "CaptureAssistantForm_CaptureToolTip";//截取({0})
        /// <summary>
        /// Text containing a {0} placeholder, like the capture tooltip above, is filled in only by
        /// the GetString overload that takes arguments. The single-argument overload returns it
        /// with the placeholder intact.
        /// </summary>
        public const string CaptureAssistantForm_Hide = "CaptureAssistantForm_Hide";

        //Form.CropImageForm
        public const string CropImageForm_Hide = "CropImageForm_Hide";

        public const string CropImageForm_CropSameSize = "CropImageForm_CropSameSize";
        public const string CropImageForm_CropWidthOrHeightEqualZero = "CropImageForm_CropWidthOrHeightEqualZero";

        //Form.DownloadForm
        public const string DownloadForm_Title = "DownloadForm_Title";                                  //下载
        public const string DownloadForm_StartDownload = "DownloadForm_StartDownload";
        public const string DownloadForm_CancelDownload = "DownloadForm_CancelDownload";

        public const string DownloadForm_StartDownloading = "DownloadForm_StartDownloading";
        public const string DownloadForm_DownloadingProgress = "DownloadForm_DownloadingProgress";
        public const string DownloadForm_DownloadFailed = "DownloadForm_DownloadFailed";
        public const string DownloadForm_DownloadUnzipFailed = "DownloadForm_DownloadUnzipFailed";
        public const string DownloadForm_CancelDownloadText = "DownloadForm_CancelDownloadText";
        public const string DownloadForm_DownloadSuccessText = "DownloadForm_DownloadSuccessText";

        //Form.DownloadResourceForm
        public const string DownloadResourceForm_Title = "DownloadResourceForm_Title";                                  //下载资源

        public const string DownloadResourceForm_DownloadingProgress = "DownloadResourceForm_DownloadingProgress";
        public const string DownloadResourceForm_DownloadFailed = "DownloadResourceForm_DownloadFailed";
        public const string DownloadResourceForm_CancelDownloadText = "DownloadResourceForm_CancelDownloadText";//取消下载。
        public const string DownloadResourceForm_DownloadIncomplete = "DownloadResourceForm_DownloadIncomplete";  //未完成下载资源。
        public const string DownloadResourceForm_CancelDownload = "DownloadResourceForm_CancelDownload";

        //Form.LoginForm
        public const string LoginForm_Title = "LoginForm_Title";

        public const string LoginForm_AppVersion = "LoginForm_AppVersion";  //当前客户端版本：

        //提示	

        public const string LoginForm_RequireUserName = "LoginForm_RequireUserName";
        public const string LoginForm_RequirePassword = "LoginForm_RequirePassword";
        public const string LoginForm_ServerError = "LoginForm_ServerError";
        public const string LoginForm_NoNetwork = "LoginForm_NoNetwork";
        public const string LoginForm_ServerResponseProcessExceiption = "LoginForm_ServerResponseProcessExceiption";

        //控件名字	

        public const string LoginForm_LabelUserName = "LoginForm_LabelUserName";        //账号：
        public const string LoginForm_LabelPassword = "LoginForm_LabelPassword";        //密码：

        public const string LoginForm_TextBoxUserName = "LoginForm_TextBoxUserName";    //请输入账号
        public const string LoginForm_TextBoxPassword = "LoginForm_TextBoxPassword";    //请输入密码

        public const string LoginForm_ButtonLogin = "LoginForm_ButtonLogin";            //登录

        //第三方登录方式
        public const string LoginForm_ThirdPartyLogin = "LoginForm_ThirdPartyLogin";        // 第三方登录：

        //Form.CopyFrom
        public const string CopyFrom_Title = "CopyFrom_Title";
        public const string CopyFrom_MessageTitle = "CopyFrom_MessageTitle";
        public const string CopyFrom_MessageCopyFail = "CopyFrom_MessageCopyFail";
        public const string CopyFrom_MessageDiskSpace = "CopyFrom_MessageDiskSpace";

        // usercontrol
        public const string BottomStatePanelControl_ToolTipUsbTitle = "BottomStatePanelControl_ToolTipUsbTitle";
        public const string BottomStatePanelControl_ToolTipWacomTitle = "BottomStatePanelControl_ToolTipWacomTitle";

        public const string BottomStatePanelControl_UsbNotConnected = "BottomStatePanelControl_UsbNotConnected";
        public const string BottomStatePanelControl_UsbConnected = "BottomStatePanelControl_UsbConnected";

        //同步文件系统
        public const string BottomStatePanelControl_SyncFile = "BottomStatePanelControl_SyncFile";
        public const string BottomStatePanelControl_SyncFileError = "BottomStatePanelControl_SyncFileError";

        /// <summary>
        /// Countdown Message
        /// </summary>
        public const string CountdownForm_Message = "CountdownForm_Message";

        // Form.MicroCoursePlayerForm
        public const string MicroCoursePlayerForm_FileNotFound = "MicroCoursePlayerForm_FileNotFound";
        public const string MicroCoursePlayerForm_FileFormatIsIncorrect = "MicroCoursePlayerForm_FileFormatIsIncorrect";

        //Form.SaveLessonForm
        public const string SaveLessonForm_LessonDefaultName = "SaveLessonForm_LessonDefaultName";

        /// <summary>
        /// Entries are merged into one table across loads. A key missing from the current culture
        /// file may therefore still return text left by a culture loaded earlier, so every culture
        /// file needs its own copy of each entry.
        /// </summary>
        public const string SaveLessonForm_Title = "SaveLessonForm_Title";
        public const string SaveLessonForm_RequireLessonName = "SaveLessonForm_RequireLessonName";
        public const string SaveLessonForm_LessonNameTooLong = "SaveLessonForm_LessonNameTooLong";
        public const string SaveLessonForm_LessonDescriptionTooLong = "SaveLessonForm_LessonDescriptionTooLong";
        public const string SaveLessonForm_DoNotSave = "SaveLessonForm_DoNotSave";

        public const string SaveLessonForm_LessonNameLabel = "SaveLessonForm_LessonNameLabel";
        public const string SaveLessonForm_LessonDescriptionLabel = "SaveLessonForm_LessonDescriptionLabel";

        public const string SaveLessonForm_LessonNameToolTip = "SaveLessonForm_LessonNameToolTip";
        public const string SaveLessonForm_LessonDescriptionToolTip = "SaveLessonForm_LessonDescriptionToolTip";

        public const string SaveLessonForm_ButtonSave = "SaveLessonForm_ButtonSave";
        public const string SaveLessonForm_ButtonCancel = "SaveLessonForm_ButtonCancel";
        public const string SaveLessonForm_ButtonDoNotSave = "SaveLessonForm_ButtonDoNotSave";

        //Form.SaveMicroCourseForm
        public const string SaveMicroCourseForm_MicroCourseDefaultName = "SaveMicroCourseForm_MicroCourseDefaultName";

        public const string SaveMicroCourseForm_Title = "SaveMicroCourseForm_Title";//保存微课
        public const string SaveMicroCourseForm_PleaseSelectSubject = "SaveMicroCourseForm_PleaseSelectSubject";    //请选择学科...
        public const string SaveMicroCourseForm_RequireMicroCourseName = "SaveMicroCourseForm_RequireMicroCourseName";  //请输入微课名称...
        public const string SaveMicroCourseForm_MicroCourseNameTooLong = "SaveMicroCourseForm_MicroCourseNameTooLong";  //微课名称过长。
        public const string SaveMicroCourseForm_RequireSubject = "SaveMicroCourseForm_RequireSubject";    //所属学科不能为空。
        public const string SaveMicroCourseForm_MicroCourseDescriptionTooLong = "SaveMicroCourseForm_MicroCourseDescriptionTooLong";//微课描述过长

        public const string SaveMicroCourseForm_DoNotSave = "SaveMicroCourseForm_DoNotSave";
        public const string SaveMicroCourseForm_CopyMicroCourseDirectoryFailed = "SaveMicroCourseForm_CopyMicroCourseDirectoryFailed";
        public const string SaveMicroCourseForm_PreviewMicroCourseFailed = "SaveMicroCourseForm_PreviewMicroCourseFailed";

        public const string SaveMicroCourseForm_MicroCourseNameLabel = "SaveMicroCourseForm_MicroCourseNameLabel";
        public const string SaveMicroCourseForm_MicroCourseDescriptionLabel = "SaveMicroCourseForm_MicroCourseDescriptionLabel";
        public const string SaveMicroCourseForm_SubjectLabel = "SaveMicroCourseForm_SubjectLabel";

        public const string SaveMicroCourseForm_MicroCourseNameToolTip = "SaveMicroCourseForm_MicroCourseNameToolTip";
        public const string SaveMicroCourseForm_MicroCourseDescriptionToolTip = "SaveMicroCourseForm_MicroCourseDescriptionToolTip";

        public const string SaveMicroCourseForm_ButtonSave = "SaveMicroCourseForm_ButtonSave";
        public const string SaveMicroCourseForm_ButtonCancel = "SaveMicroCourseForm_ButtonCancel";
        public const string SaveMicroCourseForm_ButtonDoNotSave = "SaveMicroCourseForm_ButtonDoNotSave";
        public const string SaveMicroCourseForm_ButtonPreview = "SaveMicroCourseForm_ButtonPreview";

        //Form.SaveLessonForm
        public const string SavePrepareLessonForm_PrepareLessonDefaultName = "SavePrepareLessonForm_PrepareLessonDefaultName";

        public const string SavePrepareLessonForm_Title = "SavePrepareLessonForm_Title";
        public const string SavePrepareLessonForm_PleaseSelectSubject = "SavePrepareLessonForm_PleaseSelectSubject";    //"请选择学科..."
        public const string SavePrepareLessonForm_PleaseSelectGrade = "SavePrepareLessonForm_PleaseSelectGrade";//"请选择年级..."

        public const string SavePrepareLessonForm_RequirePrepareLessonName = "SavePrepareLessonForm_RequirePrepareLessonName";  //"请输入课程名称...
        public const string SavePrepareLessonForm_PrepareLessonNameTooLong = "SavePrepareLessonForm_PrepareLessonNameTooLong";  //课程名称过长。
        public const string SavePrepareLessonForm_RequireSubject = "SavePrepareLessonForm_RequireSubject";    //所属学科不能为空。
        public const string SavePrepareLessonForm_RequireGrade = "SavePrepareLessonForm_RequireGrade";      //适合年级不能为空。
        public const string SavePrepareLessonForm_PrepareLessonDescriptionTooLong = "SavePrepareLessonForm_PrepareLessonDescriptionTooLong";//课程描述过长

        public const string SavePrepareLessonForm_DoNotSaveForCreate = "SavePrepareLessonForm_DoNotSaveForCreate";
        public const string SavePrepareLessonForm_DoNotSaveForEdit = "SavePrepareLessonForm_DoNotSaveForEdit";

        public const string SavePrepareLessonForm_PrepareLessonNameLabel = "SavePrepareLessonForm_PrepareLessonNameLabel";
        public const string SavePrepareLessonForm_PrepareLessonDescriptionLabel = "SavePrepareLessonForm_PrepareLessonDescriptionLabel";
        public const string SavePrepareLessonForm_SubjectLabel = "SavePrepareLessonForm_SubjectLabel";
        public const string SavePrepareLessonForm_GradeLabel = "SavePrepareLessonForm_GradeLabel";

        public const string SavePrepareLessonForm_PrepareLessonNameToolTip = "SavePrepareLessonForm_PrepareLessonNameToolTip";
        public const string SavePrepareLessonForm_PrepareLessonDescriptionToolTip = "SavePrepareLessonForm_PrepareLessonDescriptionToolTip";

        public const string SavePrepareLessonForm_ButtonSave = "SavePrepareLessonForm_ButtonSave";
        public const string SavePrepareLessonForm_ButtonCancel = "SavePrepareLessonForm_ButtonCancel";
        public const string SavePrepareLessonForm_ButtonDoNotSave = "SavePrepareLessonForm_ButtonDoNotSave";

        /// <summary>
        /// 系统无转换程序
        /// </summary>
        public const string Doc_PdfNoTools = "Doc_PdfNoTools";

        /// <summary>
        /// 取消转换
        /// </summary>
        public const string Doc_PdfConvertCancelled = "Doc_PdfConvertCancelled";

        /// <summary>
        /// 转换PDF成功
        /// </summary>
        public const string Doc_PdfConvertSuccess = "Doc_PdfConvertSuccess";

        public const string Doc_PdfOpenFailed = "Doc_PdfOpenFailed";

        public const string Doc_PdfConvertException = "Doc_PdfConvertException";

        /// <summary>
        /// 未安装MsWord应用程序
        /// </summary>
        public const string Doc_MsWordNotInstall = "Doc_MsWordNotInstall";

        public const string Doc_MsWordStartFailed = "Doc_MsWordStartFailed";
        public const string Doc_MsWordOpenFailed = "Doc_MsWordOpenFailed";

        /// <summary>
        /// 转换MsWord成功
        /// </summary>
        public const string Doc_MsWordConvertSuccess = "Doc_MsWordConvertSuccess";

        public const string Doc_MsWordConvertException = "Doc_MsWordConvertException";

        //是否保存对 {0} 的修改?

        public const string Doc_MsWordSaveEdit = "Doc_MsWordSaveEdit";

        /// <summary>
        /// 未安装MsPowerPoint应用程序
        /// </summary>
        public const string Doc_MsPowerPointNotInstall = "Doc_MsPowerPointNotInstall";

        public const string Doc_MsPowerPointStartFailed = "Doc_MsPowerPointStartFailed";
        public const string Doc_MsPowerPointOpenFailed = "Doc_MsPowerPointOpenFailed";

        public const string Doc_MsPowerPointConvertCancelled = "Doc_MsPowerPointConvertCancelled";

        public const string Doc_MsPowerPointConvertSuccess = "Doc_MsPowerPointConvertSuccess";

        public const string Doc_MsPowerPointConvertException = "Doc_MsPowerPointConvertException";

        //是否保存对 {0} 的修改?

        public const string Doc_MsPowerPointSaveEdit = "Doc_MsPowerPointSaveEdit";

        /// <summary>
        /// 未安装Wps Word应用程序
        /// </summary>
        public const string Doc_WpsNotInstall = "Doc_WpsNotInstall";

        public const string Doc_WpsStartFailed = "Doc_WpsStartFailed";
        public const string Doc_WpsOpenFailed = "Doc_WpsOpenFailed";

        public const string Doc_WpsConvertSuccess = "Doc_WpsConvertSuccess";

        public const string Doc_WpsConvertException = "Doc_WpsConvertException";

        /// <summary>
        /// 未安装Wps PowerPoint应用程序
        /// </summary>
        public const string Doc_WppNotInstall = "Doc_WppNotInstall";

        public const string Doc_WppStartFailed = "Doc_WppStartFailed";
        public const string Doc_WppOpenFailed = "Doc_WppOpenFailed";

        public const string Doc_WppConvertSuccess = "Doc_WppConvertSuccess";

        public const string Doc_WppConvertException = "Doc_WppConvertException";

        /// <summary>
        /// Form.DocImportOrEmbedForm
        /// </summary>
        public const string DocImportOrEmbedForm_RequireDocName = "DocImportOrEmbedForm_RequireDocName";

        public const string DocImportOrEmbedForm_DocNameInvalid = "DocImportOrEmbedForm_DocNameInvalid";

        //Form.UploadForm

        public const string UploadForm_Title = "UploadForm_Title";          //上传

        /// <summary>
        /// Each constant's value is the entry name exactly as written, including its spelling, so
        /// the ini entry has to repeat it character for character.
        /// </summary>
        public const string UploadForm_SrartUpload = "UploadForm_SrartUpload";
        public const string UploadForm_Srarted = "UploadForm_Srarted";
        public const string UploadForm_Uploading = "UploadForm_Uploading";
        public const string UploadForm_UploadComplete = "UploadForm_UploadComplete";

        public const string UploadForm_ButtonSrartUpload = "UploadForm_ButtonSrartUpload";     //上传
        public const string UploadForm_ButtonCancelUpload = "UploadForm_ButtonCancelUpload";   //取消上传

        public const string UploadForm_RequireFail = "UploadForm_RequireFail";
        public const string UploadForm_ServerResponseProcessExceiption = "UploadForm_ServerResponseProcessExceiption";

        //Form.TakePhotoForm
        public const string TakePhotoForm_TakePhoto = "TakePhotoForm_TakePhoto";   //拍照
        public const string TakePhotoForm_Cancel = "TakePhotoForm_Cancel";     //取消
        public const string TakePhotoForm_NextCamera = "TakePhotoForm_NextCamera";  //切换摄像头

        //Form.SetChannelForm
        public const string SetChannelForm_Title = "SetChannelForm_Title";                                     //设置设备通道

        public const string SetChannelForm_LabelChannelNo = "SetChannelForm_LabelChannelNo";//通道编号：
        public const string SetChannelForm_TextBoxChannelNo = "SetChannelForm_TextBoxChannelNo"; //请输入通道号
        public const string SetChannelForm_OK = "SetChannelForm_OK";
        public const string SetChannelForm_Cancel = "SetChannelForm_Cancel";

        public const string SetChannelForm_ShouldSetChannel = "SetChannelForm_ShouldSetChannel";     //请先设置设备通道
        /// <summary>
        /// The range in the trailing note is not checked anywhere in this class; the constant only
        /// names the message entry.
        /// </summary>
        public const string SetChannelForm_ChannelRangError = "SetChannelForm_ChannelRangError";   //通道范围为0-255

        /// <summary>
        /// Form.SelectGroupForm
        /// </summary>
        public const string SelectGroupForm_Title = "SelectGroupForm_Title";

        public const string DocImportOrEmbedForm_Title = "DocImportOrEmbedForm_Title";

        public const string DocImportOrEmbedForm_Embed = "DocImportOrEmbedForm_Embed";
        public const string DocImportOrEmbedForm_Tip = "DocImportOrEmbedForm_Tip";
        public const string DocImportOrEmbedForm_Import = "DocImportOrEmbedForm_Import";
        public const string DocImportOrEmbedForm_DocName = "DocImportOrEmbedForm_DocName";
        public const string DocImportOrEmbedForm_Cancel = "DocImportOrEmbedForm_Cancel";
        public const string DocImportOrEmbedForm_OK = "DocImportOrEmbedForm_OK";

        //Form.SlidePlayerForm
        public const string SlidePlayerForm_ExitButtonTooltip = "SlidePlayerForm_ExitButtonTooltip";

        public const string ImgButton_Cancel = "ImgButton_Cancel";

        public const string ImgButton_OK = "ImgButton_OK";
        public const string ImgButton_Crop = "ImgButton_Crop";
        public const string ImgButton_Record = "ImgButton_Record";
        public const string ImgButton_Rotate = "ImgButton_Rotate";
        public const string ImgButton_Edit = "ImgButton_Edit";
        public const string ImgButton_Preview = "ImgButton_Preview";
        public const string ImgButton_Copy = "ImgButton_Copy";
        public const string ImgButton_Delete = "ImgButton_Delete";

        public const string SmartTagForm_MoveTop = "SmartTagForm_MoveTop";
        public const string SmartTagForm_MoveBottom = "SmartTagForm_MoveBottom";
        public const string SmartTagForm_Editor = "SmartTagForm_Editor";
        public const string SmartTagForm_Delete = "SmartTagForm_Delete";

        public const string LoadingForm_Title = "LoadingForm_Title";
        public const string LoadingForm_Starting = "LoadingForm_Starting";
        public const string LoadingForm_RegistryKey = "LoadingForm_RegistryKey";
        public const string LoadingForm_UpgradeFiles = "LoadingForm_UpgradeFiles";
        public const string LoadingForm_DeleteTempData = "LoadingForm_DeleteTempData";
        public const string LoadingForm_CefExamInit = "LoadingForm_CefExamInit";
        public const string LoadingForm_CleanDBData = "LoadingForm_CleanDBData";
        public const string LoadingForm_NewMainForm = "LoadingForm_NewMainForm";
        public const string LoadingForm_SetStyle = "LoadingForm_SetStyle";

        public const string LoadingForm_LoadDBData = "LoadingForm_LoadDBData";
        public const string LoadingForm_ConnServer = "LoadingForm_ConnServer";
        public const string LoadingForm_DownLoadData = "LoadingForm_DownLoadData";

        public const string LoadingForm_StartingBgData = "LoadingForm_StartingBgData";
        public const string LoadingForm_Finish = "LoadingForm_Finish";

        /// <summary>
        /// LoadingWaitForm_ and LoadingForm_ keys are interleaved here, but each value still names
        /// its own entry. The order and grouping of constants in this file have no effect on
        /// lookup.
        /// </summary>
        public const string LoadingWaitForm_CommonLoading = "LoadingWaitForm_CommonLoading";
        public const string LoadingWaitForm_OpenPrepareLesson = "LoadingWaitForm_OpenPrepareLesson";
        public const string LoadingWaitForm_StartLesson = "LoadingWaitForm_StartLesson";
        public const string LoadingWaitForm_StartLoadingPic = "LoadingWaitForm_StartLoadingPic";
        public const string LoadingWaitForm_ExportPrepareLesson = "LoadingWaitForm_ExportPrepareLesson";
        public const string LoadingWaitForm_ImportPrepareLesson = "LoadingWaitForm_ImportPrepareLesson";
        public const string LoadingForm_SavePrepareLesson = "LoadingForm_SavePrepareLesson";

        public const string LoadingForm_StopLesson = "LoadingForm_StopLesson";

        public const string WorkBench_NextPage = "WorkBench_NextPage";
        public const string WorkBench_PrevPage = "WorkBench_PrevPage";
        public const string WorkBench_FinishPreview = "WorkBench_FinishPreview";
        public const string WorkBench_AddIconLinkerText = "WorkBench_AddIconLinkerText";
        /// <summary>
        /// 右键菜单添加图片
        /// </summary>
        public const string WorkBench_AddImageText = "WorkBench_AddImageText";
        /// <summary>
        /// 右键菜单添加文字链接
        /// </summary>
        public const string WorkBench_AddTextLinkerText = "WorkBench_AddTextLinkerText";
        /// <summary>
        /// 右键菜单复制
        /// </summary>
        public const string WorkBench_CopyText = "WorkBench_CopyText";
        /// <summary>
        /// 右键菜单剪切
        /// </summary>
        public const string WorkBench_CutText = "WorkBench_CutText";
        /// <summary>
        /// 右键菜单删除
        /// </summary>
        public const string WorkBench_DeleteText = "WorkBench_DeleteText";
        /// <summary>
        /// 右键菜单分组
        /// </summary>
        public const string WorkBench_GroupText = "WorkBench_GroupText";
        /// <summary>
        /// 右键菜单解组
        /// </summary>
        public const string WorkBench_UngroupText = "WorkBench_UngroupText";
        /// <summary>
        /// 右键菜单后移
        /// </summary>
        public const string WorkBench_MoveBackText = "WorkBench_MoveBackText";
        /// <summary>
        /// 右键菜单前移
        /// </summary>
        public const string WorkBench_MoveFrontText = "WorkBench_MoveFrontText";
        /// <summary>
        /// 右键菜单移至第一位
        /// </summary>
        public const string WorkBench_MoveToFirstText = "WorkBench_MoveToFirstText";
        /// <summary>
        /// 右键菜单移至最后位
        /// </summary>
        public const string WorkBench_MoveToLastText = "WorkBench_MoveToLastText";
        /// <summary>
        /// 右键菜单粘贴
        /// </summary>
        public const string WorkBench_PasteText = "WorkBench_PasteText";
        /// <summary>
        /// 右键菜单从剪贴板粘贴图片
        /// </summary>
        public const string WorkBench_PasteImageFromClipboardText = "WorkBench_PasteImageFromClipboardText";
        /// <summary>
        /// 右键菜单从剪贴板粘贴文字
        /// </summary>
        public const string WorkBench_PasteTextFromClipboardText = "WorkBench_PasteTextFromClipboardText";

        public const string DesktopForm_Text = "DesktopForm_Text";

        public const string RecordMicroCourseForm_Text = "RecordMicroCourseForm_Text";

        public const string SpotlightForm_OpenLampToolTip = "SpotlightForm_OpenLampToolTip";
        public const string SpotlightForm_CloseLampToolTip = "SpotlightForm_CloseLampToolTip";
        public const string SpotlightForm_MaximizedToolTip = "SpotlightForm_MaximizedToolTip";
        public const string SpotlightForm_BoardToolTip = "SpotlightForm_BoardToolTip";
        public const string SpotlightForm_ExitToolTip = "SpotlightForm_ExitToolTip";

        //Form.ScreenWorkbenchForm

        public const string ScreenWorkbenchForm_EraserToolTip = "ScreenWorkbenchForm_EraserToolTip";
        public const string ScreenWorkbenchForm_UndoToolTip = "ScreenWorkbenchForm_UndoToolTip";
        public const string ScreenWorkbenchForm_RedoToolTip = "ScreenWorkbenchForm_RedoToolTip";
        public const string ScreenWorkbenchForm_SetupToolTip = "ScreenWorkbenchForm_SetupToolTip";
        public const string ScreenWorkbenchForm_RecordToolTip = "ScreenWorkbenchForm_RecordToolTip";
        public const string ScreenWorkbenchForm_HistoryToolTip = "ScreenWorkbenchForm_HistoryToolTip";
        public const string ScreenWorkbenchForm_ExitToolTip = "ScreenWorkbenchForm_ExitToolTip";
        public const string ScreenWorkbenchForm_PenNoToolTip = "ScreenWorkbenchForm_PenNoToolTip";
        public const string ScreenWorkbenchForm_EraserNoToolTip = "ScreenWorkbenchForm_EraserNoToolTip";

        public const string UploadWaitingForm_WaitUpload = "UploadWaitingForm_WaitUpload";

        public const string DumpFrom_Title = "DumpFrom_Title";
        public const string DumpFrom_CopyError = "DumpFrom_CopyError";
        public const string DumpFrom_SendError = "DumpFrom_SendError";
        public const string DumpFrom_Exit = "DumpFrom_Exit";
        public const string DumpFrom_Restart = "DumpFrom_Restart";
        public const string DumpFrom_SaveData = "DumpFrom_SaveData";
        public const string DumpFrom_Continue = "DumpFrom_Continue";

        // Form.BookForm
        public const string BookForm_WindowTitle = "BookForm_WindowTitle";

        public const string BookForm_ButtonCamera = "BookForm_ButtonCamera";
        public const string BookForm_ButtonHelpTool = "BookForm_ButtonHelpTool";
        public const string BookForm_ButtonOutline = "BookForm_ButtonOutline";
        public const string BookForm_ButtonGotoPage = "BookForm_ButtonGotoPage";
        public const string BookForm_ButtonZoomIn = "BookForm_ButtonZoomIn";
        public const string BookForm_ButtonZoomOut = "BookForm_ButtonZoomOut";
        public const string BookForm_ButtonSinglePage = "BookForm_ButtonSinglePage";
        public const string BookForm_ButtonDoublePage = "BookForm_ButtonDoublePage";
        public const string BookForm_ButtonBookshelf = "BookForm_ButtonBookshelf";
        public const string BookForm_ButtonMinimized = "BookForm_ButtonMinimized";
        public const string BookForm_ButtonStopLesson = "BookForm_ButtonStopLesson";

        //Member Function

        private const string LANG_KEY_DEFAULT = "Default";

        /// <summary>
        /// LoadLangIni reads this entry from the Languages section of lang.ini. Its value is a list
        /// of items separated by '|', and each item is split on ','.
        /// </summary>
        private const string LANG_KEY_LIST = "List";
        private const string LANG_SECTION_LANGUAGES = "Languages";

        /// <summary>
        /// This is the section that GetString and its args overload read; GetSectionString lets a
        /// caller pick any other section of the loaded file.
        /// </summary>
        internal const string DEFAULT_SECTION_NAME = "Default";

        /// <summary>
        /// It holds the same text as CULTURE_NAME_ZH_CN and the literal SetCultureCore uses when it
        /// falls back to zh-CN.ini. The three must stay in step.
        /// </summary>
        internal const string DEFAULT_CULTURE_NAME = "zh-CN";
        /// <summary>
        /// GetCultureDisplayName returns this only when reading the current culture throws or
        /// yields null; otherwise it uses the CultureInfo display name.
        /// </summary>
        internal const string DEFAULT_CULTURE_CN_NAME = "中文";

        //目前支持的语言
        internal const string CULTURE_NAME_ZH_CN = "zh-CN";

        /// <summary>
        /// The Is* properties compare these names ordinally with CultureInfo.Name, so they must use
        /// the normalized language-region form that Name returns.
        /// </summary>
        internal const string CULTURE_NAME_BO_CN = "bo-CN";
        internal const string CULTURE_NAME_MN_CN = "mn-CN";
        internal const string CULTURE_NAME_EN_US = "en-US";

        /// <summary>
        /// This is the folder, under the directory of this assembly, that holds lang.ini and the
        /// per-culture files.
        /// </summary>
        private const string LANGUAGE_DIR = "lang";

        /// <summary>
        /// Combined with LANGUAGE_DIR, this gives lang/lang.ini. Per-culture files in the same
        /// folder are named after CultureInfo.Name instead.
        /// </summary>
        private const string LANGUAGE_FILE = "lang";

        /// <summary>
        /// A flat string table keyed by "section/entry". SetCultureCore only adds or overwrites
        /// entries and never removes any, so it accumulates across culture switches.
        /// </summary>
        private Dictionary<string, string> _languages;

        /// <summary>
        /// LoadLangIni fills this with one pair per valid list item. The getter hands out the live
        /// dictionary, so a change made by any caller alters it for everyone.
        /// </summary>
        public Dictionary<string, string> Cultures { get; private set; }

        /// <summary>
        /// Stays null until SetCultureCore finishes reading a file. While it is null, GetCulture
        /// reports the installed UI culture instead.
        /// </summary>
        private CultureInfo _culture;

        /// <summary>
        /// Private, so the instance built by Nest is the only one. Construction reads the language
        /// list but loads no strings.
        /// </summary>
        private LanguageResources()
        {
            // Init runs while Nest's type initializer is still executing, so nothing it calls may
            // read Instance. On this same thread that read would return null instead of waiting.
            Init();
        }

        private static LanguageResources _instance;

        //定义局部事件  
        public event EventHandler<LanguageChangedEventArgs> LanguageChanged;

        /// <summary>
        /// Both dictionaries must exist before LoadLangIni runs, because it clears and fills
        /// Cultures and its fallback adds to it.
        /// </summary>
        private void Init()
        {
            _languages = new Dictionary<string, string>();
            Cultures = new Dictionary<string, string>();

            LoadLangIni();
        }

        /// <summary>
        /// Returns the object created by Nest's static field initializer. The runtime runs that
        /// initializer once per application domain, even when several threads touch Instance
        /// together, so every caller shares one set of dictionaries.
        /// </summary>
        public static LanguageResources Instance
        {
            get
            {
                return Nest.Instance;
            }
        }

        /// <summary>
        /// SetCultureCore ignores null. A culture whose file is missing falls back to zh-CN.ini,
        /// and if that file is missing too, nothing changes.
        /// </summary>
        public static void SetCulture(CultureInfo culture)
        {
            Instance.SetCultureCore(culture);
        }

        /// <summary>
        /// Returns the culture of the last successful load, or the operating system's installed UI
        /// culture if no load has succeeded yet. It neither reads nor changes the thread cultures.
        /// </summary>
        public static CultureInfo GetCulture()
        {
            CultureInfo culture = Instance._culture;
            if (culture == null)
            {
                // For example, before any SetCulture on a system whose installed UI culture is
                // en-US, this returns en-US even though no strings are loaded.
                culture = CultureInfo.InstalledUICulture;
            }

            return culture;
        }

        /// <summary>
        /// Starts from CULTURE_NAME_ZH_CN and replaces it with the current culture's Name. If
        /// GetCulture throws, the error is logged and zh-CN is reported.
        /// </summary>
        public static string GetCultureName()
        {
            string cultureName = CULTURE_NAME_ZH_CN;
            try
            {
                CultureInfo culture = GetCulture();
                if (culture != null)
                    cultureName = culture.Name;
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }

            return cultureName;
        }

        /// <summary>
        /// DisplayName is produced by .NET, not read from the language files, so its wording does
        /// not follow the strings loaded here.
        /// </summary>
        public static string GetCultureDisplayName()
        {
            string displayName = DEFAULT_CULTURE_CN_NAME;
            try
            {
                CultureInfo culture = GetCulture();
                if (culture != null)
                    displayName = culture.DisplayName;
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }

            return displayName;
        }

        /// <summary>
        /// 获取当前语言是否是中文
        /// </summary> 
        public static bool IsZh_CN { get { return CULTURE_NAME_ZH_CN.Equals(GetCultureName()); } }

        /// <summary>
        /// Like IsZh_CN, each of these reads the culture name again on every access and compares
        /// ordinally. Before any successful SetCulture they reflect the installed UI culture;
        /// IsBo_CN, for example, is then true only if the system itself is bo-CN.
        /// </summary>
        public static bool IsBo_CN { get { return CULTURE_NAME_BO_CN.Equals(GetCultureName()); } }

        public static bool IsMn_CN { get { return CULTURE_NAME_MN_CN.Equals(GetCultureName()); } }

        public static bool IsEn_US { get { return CULTURE_NAME_EN_US.Equals(GetCultureName()); } }

        /// <summary>
        /// Get string from default section.
        /// </summary>
        /// <param name="entryName"></param>
        /// <returns></returns>
        public static string GetString(string entryName)
        {
            // Overload resolution picks this overload for a bare GetString(key). The text comes
            // back unformatted, so braces in it, whether placeholders or escaped {{ }}, are
            // returned literally.
            return Instance.GetStringCore(DEFAULT_SECTION_NAME, entryName);
        }

        /// <summary>
        /// Get string from default section with args.
        /// </summary>
        /// <param name="entryName"></param>
        /// <returns></returns>
        public static string GetString(string entryName, params object[] args)
        {
            // With arguments, the call goes through GetSectionString in the Default section, which
            // formats the text. GetString(key) with no further arguments never reaches this
            // overload.
            return GetSectionString(DEFAULT_SECTION_NAME, entryName, args);
        }

        /// <summary>
        /// Get string from special section.
        /// </summary>
        /// <param name="entryName"></param>
        /// <returns></returns>
        public static string GetSectionString(string sectionName, string entryName)
        {
            // Builds the key from the given section instead of Default; a null section or entry
            // name gives string.Empty.
            return Instance.GetStringCore(sectionName, entryName);
        }

        /// <summary>
        /// Get string from special section with args.
        /// </summary>
        /// <param name="entryName"></param>
        /// <returns></returns>
        public static string GetSectionString(string sectionName, string entryName, params object[] args)
        {
            // The args variant first fetches the raw text and formats only when that text is
            // non-empty.
            string msg = Instance.GetStringCore(sectionName, entryName);

            // A missing or empty entry returns string.Empty at once, so the arguments are ignored
            // and no format error can arise.
            if (string.IsNullOrEmpty(msg))
            {
                return string.Empty;
            }

            try
            {
                // For example, text "Page {0} of {1}" with args (3, 10) gives "Page 3 of 10". With
                // an empty args array the text is returned untouched, so a doubled {{ stays
                // doubled. If args is null, reading Length throws inside this try, and the catch
                // returns the raw text.
                if (args.Length > 0)
                    return string.Format(msg, args);
                else
                    return msg;
            }
            catch (Exception ex)
            {
                // A FormatException, such as text "Page {0} of {1}" given only (3), is logged and
                // the unformatted template is returned. A malformed translation thus shows visible
                // placeholders instead of throwing to the caller.
                Log.Write(ex);
                return msg;
            }
        }

        /// <summary>
        /// Current function.
        /// </summary>
        /// <param name="sectionName"></param>
        /// <param name="entryName"></param>
        /// <returns></returns>
        private string GetStringCore(string sectionName, string entryName)
        {
            // Null names short-circuit to string.Empty. Empty names are not rejected; they simply
            // form keys such as "Default/".
            if (sectionName == null || entryName == null)
            {
                return string.Empty;
            }

            // The key joins section and entry with a slash, exactly as SetCultureCore builds keys
            // while loading, so both must stay in step. For example, section Default and entry
            // MainForm_Title give Default/MainForm_Title.
            string key = sectionName + "/" + entryName;

            // Checking first avoids the KeyNotFoundException the indexer would throw for an absent
            // key; a miss falls through to string.Empty.
            if (_languages.ContainsKey(key))
            {
                return _languages[key];
            }

            return string.Empty;
        }

        /// <summary>
        /// Public, so it can be run again later. A rerun clears Cultures only after the list entry
        /// has been read; if the file is missing or that read throws, the earlier pairs remain.
        /// </summary>
        public void LoadLangIni()
        {
            // GetExecutingAssembly is the assembly that contains this class. The lang folder is
            // therefore looked up next to this library's file, which need not be the process's
            // start-up folder.
            string execPath = Assembly.GetExecutingAssembly().Location;
            string execDir = Path.GetDirectoryName(execPath);
            string langDir = Path.Combine(execDir, LANGUAGE_DIR);
            // Resolves to <assembly folder>/lang/lang.ini.
            string langPath = Path.Combine(langDir, LANGUAGE_FILE + ".ini");

            if (File.Exists(langPath))
            {
                IniFileName ifn = new IniFileName(langPath);
                try
                {
                    // Any exception from the IniFileName calls, or from calling ToString on what
                    // they return, goes to the catch below and is logged. Cultures is left as it
                    // was at that point.
                    string langList = ifn.GetEntryValue(LANG_SECTION_LANGUAGES, LANG_KEY_LIST).ToString();
                    string[] values = langList.Split('|'), container;

                    // Clearing happens only after the list was read, so a failing read keeps the
                    // earlier entries.
                    Cultures.Clear();
                    foreach (var item in values)
                    {
                        container = item.Split(',');
                        // Only items with exactly two non-empty parts are kept, and the first
                        // occurrence of a key wins. Later duplicates are skipped instead of making
                        // Add throw.
                        if (container.Length == 2 && !String.IsNullOrEmpty(container[0]) && !String.IsNullOrEmpty(container[1]) && !Cultures.ContainsKey(container[0]))
                        {
                            Cultures.Add(container[0], container[1]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex);
                }
            }

            // Reached when the file is missing, unreadable or has no valid pair, so this method
            // never leaves Cultures empty.
            if (Cultures.Count == 0)
            {
                CultureInfo sysCult = CultureInfo.InstalledUICulture;
                // The fallback pair uses DisplayName as key and Name as value. On an English
                // system, for example, the key is "English (United States)" and the value is
                // en-US.
                Cultures.Add(sysCult.DisplayName, sysCult.Name);
            }
        }

        /// <summary>
        /// Switches to the operating system's installed UI culture. Like any SetCulture, it loads
        /// nothing if both that culture's file and zh-CN.ini are missing.
        /// </summary>
        public static void UseDefauleCulture()
        {
            SetCulture(System.Globalization.CultureInfo.InstalledUICulture);
        }

        /// <summary>
        /// Static, read by the single shared instance and by SR and LocalResources, which load the
        /// installed culture while it is still true. It is never set back to true.
        /// </summary>
        internal static bool _isFirstLoad = true;

        /// <summary>
        /// Loads one culture file into _languages and records the culture. The steps run in order:
        /// filter repeat calls, pick the file, merge every section's entries, then set _culture and
        /// raise LanguageChanged. Listeners therefore already see the new strings and the new
        /// GetCultureName result.
        /// </summary>
        private void SetCultureCore(CultureInfo culture)
        {
            // The _isFirstLoad test lets the very first call load even when the name matches. On a
            // zh-CN system, GetCultureName already returns zh-CN before anything is loaded, so
            // without the flag SetCulture(zh-CN) would return here and every lookup would stay
            // empty. Afterwards, asking again for the current culture returns here with no reload
            // and no event.
            if (culture == null || (!_isFirstLoad && culture.Name == GetCultureName()))
                return;

            // The flag is cleared before any file check, so it is used up even if this call then
            // returns without loading.
            _isFirstLoad = false;
            string execPath = Assembly.GetExecutingAssembly().Location;
            string execDir = Path.GetDirectoryName(execPath);
            string langDir = Path.Combine(execDir, LANGUAGE_DIR);
            string cultureName = culture.Name;
            // Culture files are named after CultureInfo.Name; en-US, for example, gives
            // lang/en-US.ini.
            string langPath = Path.Combine(langDir, cultureName + ".ini");

            if (!File.Exists(langPath))
            {
                // This falls back to the zh-CN file, but _culture is still set to the requested
                // culture later. After the fallback, GetCultureName reports, say, en-US while the
                // text comes from zh-CN.ini.
                langPath = Path.Combine(langDir, "zh-CN" + ".ini");
            }

            if (!File.Exists(langPath))
            {
                // With neither file present, the method leaves _languages and _culture untouched
                // and raises no event.
                return;
            }

            IniFileName ifn = new IniFileName(langPath);

            try
            {
                string[] sections = ifn.GetSectionNames();

                // A null section list ends the load early: _culture keeps its old value and no
                // event is raised.
                if (sections == null)
                    return;

                foreach (string section in sections)
                {
                    // Sections without an entry list are skipped. Every other section is loaded,
                    // not only Default, so GetSectionString can reach it.
                    string[] entries = ifn.GetEntryNames(section);
                    if (entries != null)
                    {
                        foreach (string entry in entries)
                        {
                            // The raw value passes through Utils.IIfNullOrEmpty, with "" as the
                            // second argument, before any replacement.
                            string value = Utils.IIfNullOrEmpty(ifn.GetEntryValue(section, entry), "");
                            // Ini values hold line breaks as the two-character escapes backslash-r
                            // and backslash-n, and these replacements turn them into real control
                            // characters. A value written A\r\nB becomes A, CR, LF, B, and A\nB
                            // becomes A, LF, B.
                            value = value.Replace("\\r\\n", "\r\n");
                            value = value.Replace("\\r", "\r");
                            value = value.Replace("\\n", "\n");
                            // Uses the same section/entry key format as GetStringCore.
                            string key = section + "/" + entry;
                            // Existing keys are overwritten and new ones added, but nothing is
                            // removed. An entry present only in a previously loaded culture keeps
                            // that culture's text.
                            if (_languages.ContainsKey(key))
                            {
                                _languages[key] = value;
                            }
                            else
                            {
                                _languages.Add(key, value);
                            }
                        }
                    }
                }

                // Set only after every section has been read. An exception part-way leaves
                // _culture unchanged, even though some entries in _languages have already been
                // replaced.
                _culture = culture;

                // Copying the delegate to a local before the null check means an unsubscribe on
                // another thread, between the check and the call, cannot leave a null to invoke.
                var handler = LanguageChanged;
                // Handlers run synchronously on the caller's thread inside this try. If one
                // throws, the catch logs it and later subscribers in the invocation list are not
                // called, though _culture is already set. The event carries the requested culture
                // name, even after a zh-CN.ini fallback.
                if (handler != null) handler(this, new LanguageChangedEventArgs(cultureName));
            }
            catch (Exception ex)
            {
                // Exceptions raised in this block are logged, not rethrown. The caller learns of a
                // failed load only through the missing event and the unchanged culture.
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Holder class for the single instance. The runtime runs its static field initializer when
        /// it initializes Nest, no later than the first read of Nest.Instance, and runs it only
        /// once.
        /// </summary>
        private class Nest
        {
            public static LanguageResources Instance
            {
                get { return _instance; }
            }

            /// <summary>
            /// Private and empty, so Nest cannot be created from outside itself; it exists only for
            /// its static field.
            /// </summary>
            private Nest()
            {
            }
            /// <summary>
            /// Building the instance here runs the constructor, which reads lang.ini. An exception
            /// escaping the constructor would surface as a TypeInitializationException on every
            /// later access to Instance.
            /// </summary>
            private static LanguageResources _instance = new LanguageResources();
        }
    }
}
