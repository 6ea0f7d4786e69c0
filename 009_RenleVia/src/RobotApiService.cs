namespace RenleVia
{
    /// <summary>
    /// 服务器接口的根地址
    /// </summary>
    public class RobotApiService
    {
        private static string _rootUrl;
        private static string _oldRootUrl;

        public static void setRootUrl(string rootUrl)
        {
            _rootUrl = rootUrl;
        }

        public static void setOldRootUrl(string oldRootUrl)
        {
            _oldRootUrl = oldRootUrl;
        }
    }
}
