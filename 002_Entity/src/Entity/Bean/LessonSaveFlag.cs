namespace Entity.Bean
{
    /// <summary>
    /// 备课是否已保存微课老师笔记，完成课堂练习种类
    /// </summary>
    public enum LessonSaveFlag
    {
        /// <summary>
        /// 保存
        /// </summary>
        Save = 0,
        /// <summary>
        /// 没有保存
        /// </summary>
        NotSave = -1
    }
}
