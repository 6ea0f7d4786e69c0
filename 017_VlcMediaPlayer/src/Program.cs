using System;
using System.Linq;
using Microsoft.VisualBasic.ApplicationServices;

namespace VlcMediaPlayer
{
    /// <summary>
    /// 程序入口: VlcMediaPlayer.exe 视频绝对路径 [窗口标题]
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            new SingleInstanceManager().Run(args);
        }
    }

    /// <summary>
    /// Keeps one instance: the first launch runs SingleInstanceApplication, a later launch hands its
    /// arguments to the running one's Activate and exits.
    /// </summary>
    public class SingleInstanceManager : WindowsFormsApplicationBase
    {
        private SingleInstanceApplication _application;

        public SingleInstanceManager()
        {
            IsSingleInstance = true;
        }

        protected override bool OnStartup(StartupEventArgs e)
        {
            _application = new SingleInstanceApplication();
            _application.Run();
            return false;
        }

        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs e)
        {
            var args = e.CommandLine.ToArray();
            _application.Dispatcher.Invoke(new Action(() => _application.Activate(args)));
        }
    }
}
