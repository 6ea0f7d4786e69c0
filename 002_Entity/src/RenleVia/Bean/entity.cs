using TelleNia;
using System.ComponentModel;
using Newtonsoft.Json;

namespace RenleVia.Bean
{
    /// <summary>
    /// APP操作模式枚举
    /// </summary>
    public enum AppMode
    {
        /// <summary>
        /// 无
        /// </summary>
        [JsonProperty("none")]
        None = 0,

        /// <summary>
        /// 开始上课
        /// </summary>
        [JsonProperty("startLesson")]
        StartLesson = 1,

        /// <summary>
        /// 备课
        /// </summary>
        [JsonProperty("prepareLesson")]
        PrepareLesson = 2,

        /// <summary>
        /// 开始录制微课
        /// </summary>
        [JsonProperty("startRecord")]
        RecordMicroCourse = 3,

        /// <summary>
        /// 电子黑板
        /// </summary>
        [Description("电子黑板")]
        [JsonProperty("eBoard")]
        EBlackBoard = 4
    }

    /// <summary>
    /// The numbers here do not match AppMode: EBlackBoard is 1 here but 4 in AppMode, and
    /// RecordMicroCourse is 2 here but 3 in AppMode. Converting between the two enums by casting
    /// the integer gives the wrong member, so map them by member instead.
    /// </summary>
    public enum WorkbenchMode
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 电子黑板
        /// </summary>
        [Description("电子黑板")]
        EBlackBoard = 1,
        /// <summary>
        /// 微课录制
        /// </summary>
        [Description("微课录制")]
        RecordMicroCourse = 2
    }

    /// <summary>
    /// 课堂活动所属类型枚举
    /// </summary>
    public enum LessonActionType
    {
        /// <summary>
        /// 电子板书
        /// </summary>
        [Description("电子黑板")]
        EBoard = 0,

        /// <summary>
        /// 点名
        /// </summary>
        [Description("点名")]
        Roll = 1,

        /// <summary>
        /// 考试
        /// </summary>
        [Description("考试")]
        Exam = 2,

        /// <summary>
        /// 录制微课
        /// </summary>
        [Description("录制微课")]
        RecordMicroCourse = 3,

        /// <summary>
        /// 举手
        /// </summary>
        [Description("举手")]
        RaiseHand = 4
    }

    /// <summary>
    /// 教务枚举
    /// </summary>
    public enum CaptureType
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,

        /// <summary>
        /// 考试
        /// </summary>
        [Description("随堂测试")]
        Exam = 1,

        /// <summary>
        /// 投票
        /// </summary>
        [Description("随堂投票")]
        Vote = 2
    }

    /// <summary>
    /// 上课状态枚举
    /// </summary>
    public enum LessonStatus
    {
        /// <summary>
        /// NoLesson is 0, so it is default(LessonStatus). A field that has never been set reads as
        /// having no lesson in progress, so keep this member at 0.
        /// </summary>
        NoLesson = 0,
        Lessoning = 1,

    }

    /// <summary>
    /// 点名状态枚举
    /// </summary>
    public enum RollStatus
    {
        // 未到
        NotArrive = 0,
        // 已到
        Arrived = 1,
        //迟到
        ArriveLate = 2,
    }

    /// <summary>
    /// 考试状态枚举
    /// </summary>
    public enum ExamStatus
    {
        // 未考试
        NoExam = 0,
        // 正在考试
        Examing = 1,
        // 考试结束
        ExamFinish = 2,
    }

    /// <summary>
    /// 抢答状态枚举
    /// </summary>
    public enum GrabAnswerStatus
    {
        // 未抢答
        NoGrabAnswer = 0,
        // 正在抢答
        GrabAnswering = 1
    }


    /// <summary>
    /// 回答类型枚举
    /// </summary>
    public enum AnswerType
    {
        //题型
        AnswerEnd = 0,
        /// <summary>
        /// AnswerEnd holds 0 and is not a question type, so an AnswerType that has never been
        /// assigned reads as AnswerEnd. The actual question types are numbered from 1 upward, which
        /// lets code tell them apart from 0.
        /// </summary>
        SingleChoice = 1,
        MultiChoice = 2,
        TrueOrFalse = 3,
        QA = 4
    }

    /// <summary>
    /// 下载状态枚举
    /// </summary>
    public enum DownloadStatus
    {
        // 初始化时为None
        None = -1,

        // 未下载
        NoDownload = 0,

        // 等待下载
        WaitDownload = 1,

        // 正在下载
        Downloading = 2,

        // 下载成功
        DownloadSuccess = 3,

        // 下载失败
        DownloadFail = 4

    }

    /// <summary>
    /// 上传状态枚举
    /// </summary>
    public enum UploadStatus
    {
        // 初始化时为None
        None = -1,

        // 未上传
        NoUpload = 0,

        // 等待上传
        WaitUpload = 1,

        // 正在上传
        Uploading = 2,

        // 上传成功
        UploadSuccess = 3,

        // 上传失败
        UploadFail = 4
    }

    /// <summary>
    /// 微课来源类型
    /// </summary>
    public enum MicroCourseSourceType
    {

        /// <summary>
        /// 无
        /// </summary>
        None = 0,

        /// <summary>
        /// 微课录制APP录制的微课
        /// </summary>
        MicroCourseApp = 1,

        /// <summary>
        /// 从屏保窗口发起微课录制
        /// </summary>
        ToolbarScreen = 2,

        /// <summary>
        /// 从板书窗口发起微课录制
        /// </summary>
        ToolbarBoard = 3,

        /// <summary>
        /// 从幻灯发起微课录制
        /// </summary>
        CysaVan = 4,

    }

    /// <summary>
    /// 定位类型
    /// 上课=0
    /// 微课=1
    /// </summary>
    public enum LocusType
    {
        /// <summary>
        /// The summary above spells out these numbers (Lesson = 0, MicroCourse = 1). If either
        /// value changes, update the summary as well so the two stay in step.
        /// </summary>
        Lesson = 0,
        MicroCourse = 1
    }

    /// <summary>
    /// 课件转换视频状态
    /// </summary>
    public enum ConvertVideoState
    {
        /// <summary>
        /// 未转换
        /// </summary>
        NoConvert = 0,

        /// <summary>
        /// 正在转换
        /// </summary>
        Converting = 1,

        /// <summary>
        /// 转换完成
        /// </summary>
        ConvertComplete = 2
    }

}
