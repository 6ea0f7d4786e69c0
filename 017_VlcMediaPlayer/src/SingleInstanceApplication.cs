/*
 * Creates the main window at startup and passes command-line arguments to that window's
 * SetNewVideoPath, both at startup and whenever Activate is called with new arguments.
 */
using System.Windows;

namespace VlcMediaPlayer
{
    /// <summary>
    /// 单实例应用程序
    /// </summary>
    public class SingleInstanceApplication : System.Windows.Application
    {
        /// <summary>
        /// 启动时执行
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The window is not shown here; SetNewVideoPath shows it when a path is given and
            // hides it when there is none.
            var window = new MainWindow();
            MainWindow = window;
            SetArgs(e.Args);
        }

        /// <summary>
        /// 激活
        /// </summary>
        public void Activate(string[] args)
        {
            SetArgs(args);
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        private void SetArgs(string[] args)
        {
            //如果向应用程序传递了视频绝对路径参数
            if (MainWindow is MainWindow mainWindow)
            {
                // The pattern check skips the call when MainWindow is not this project's window
                // type.
                mainWindow.SetNewVideoPath(args);
            }
        }
    }
}
