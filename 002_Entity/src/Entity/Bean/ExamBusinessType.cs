namespace Entity.Bean
{
    /// <summary>
    /// Tells an exam apart from a result collection.
    /// </summary>
    public enum ExamBusinessType
    {
        /// <summary>
        /// 考卷
        /// </summary>
        Exam = 0,
        /// <summary>
        /// 收集结果
        /// </summary>
        CollectResult = 1
    }
}
