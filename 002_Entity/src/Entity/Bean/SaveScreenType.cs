namespace Entity.Bean
{
    /// <summary>
    /// 记录微课操作类型
    /// </summary>
    public enum SaveScreenType
    {
        /// <summary>
        /// 手动保存
        /// </summary>
        Manual = 0,

        /// <summary>
        /// 课件最后翻
        /// </summary>
        LessonLast = 1,

        /// <summary>
        /// 清空当前屏（清空所有对象）
        /// </summary>
        ClearCurrentAllObjects = 2,

        /// <summary>
        /// 清空当前屏（清除所有墨迹）
        /// </summary>
        ClearCurrentAllPens = 3,

        /// <summary>
        /// 清空所有屏
        /// </summary>
        ClearAll = 4,

        /// <summary>
        /// PPT翻页或删除对象
        /// </summary>
        Ppt = 5,

        /// <summary>
        /// 课件翻页
        /// </summary>
        Screen = 6,
    }
}
