namespace RenleVia
{
    /// <summary>
    /// 应用常量
    /// </summary>
    public class AppConsts
    {
        /// <summary>
        /// 检测线程的轮询间隔（毫秒）
        /// </summary>
        public const int THREAD_INTERVAL = 1000;
    }
}
