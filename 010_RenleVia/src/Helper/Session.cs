using System.Configuration;

namespace RenleVia
{
    /// <summary>
    /// 会话设置
    /// </summary>
    public static class Session
    {
        /// <summary>
        /// Web端WebSocket地址(WeiKe.exe.config的appSettings项WebSocketUrl); 为空时不连接
        /// </summary>
        public static string WSUrl { get; set; } = ConfigurationManager.AppSettings["WebSocketUrl"];
    }

    /// <summary>
    /// 程序
    /// </summary>
    public class App
    {
        private static readonly App _currentApp = new App();

        public static App CurrentApp
        {
            get { return _currentApp; }
        }

        public void Exit()
        {
            System.Windows.Forms.Application.Exit();
        }
    }
}
