namespace Entity.Bean
{
    /// <summary>
    /// 助教上课状态
    /// </summary>
    public enum TaLessonStatus
    {
        /// <summary>
        /// 没有进入备课
        /// </summary>
        NoLesson = 0,
        /// <summary>
        /// 正在备课
        /// </summary>
        Lessoning = 1
    }
}
