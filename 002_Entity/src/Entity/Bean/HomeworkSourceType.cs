namespace Entity.Bean
{
    /// <summary>
    /// 学生课堂练习结果来源类型
    /// </summary>
    public enum HomeworkSourceType
    { 
        /// <summary>
        /// 本机
        /// </summary>
        Local = 0,
        /// <summary>
        /// 服务器
        /// </summary>
        Server = 1
    }
}
