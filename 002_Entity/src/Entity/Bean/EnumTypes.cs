namespace Entity.Bean
{
    /// <summary>
    /// 电子书横竖屏
    /// </summary>
    public enum BookDegree
    { 
        /// <summary>
        /// 竖屏
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 横屏，旋转90度
        /// </summary>
        Right90 = 90,
        /// <summary>
        /// 横屏，旋转270度
        /// </summary>
        Left90 = 270,
        /// <summary>
        /// 旋转180度
        /// </summary>
        Right180 = 180
    }

    /// <summary>
    /// 文件业务类型
    /// </summary>
    public enum BusinessType
    { 
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 考卷
        /// </summary>
        Exam = 1,
        /// <summary>
        /// 作业
        /// </summary>
        Homework = 2,
        /// <summary>
        /// 试卷
        /// </summary>
        ExamPaper = 3,
        /// <summary>
        /// PDF文档
        /// </summary>
        DocPdf = 4,
        /// <summary>
        /// Word文档
        /// </summary>
        DocMsWord = 5,
        /// <summary>
        /// PPT文档
        /// </summary>
        DocMsPowerPoint = 6,
        /// <summary>
        /// Flash
        /// </summary>
        Flash = 7,
        /// <summary>
        /// 视频
        /// </summary>
        Video = 8,
        /// <summary>
        /// 音频
        /// </summary>
        Audio = 9,
        /// <summary>
        /// 名片
        /// </summary>
        Card = 10
    }
}
