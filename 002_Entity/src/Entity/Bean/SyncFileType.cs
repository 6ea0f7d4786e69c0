namespace Entity.Bean
{
    /// <summary>
    /// 云同步文件类型
    /// </summary>
    public enum SyncFileType
    { 
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 备课
        /// </summary>
        PrepareLesson = 2,
        /// <summary>
        /// 微课
        /// </summary>
        RecordMicroCourse = 3,
        /// <summary>
        /// 试卷
        /// </summary>
        Workbook = 4,
        /// <summary>
        /// 备课课件
        /// </summary>
        Xclass = 5,
        /// <summary>
        /// 文档
        /// </summary>
        Doc = 6
    }
}
