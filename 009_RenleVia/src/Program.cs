using System;
using System.Windows.Forms;

namespace RenleVia
{
    /// <summary>
    /// The start of WeiKe.exe: StartUpdate.exe launches it from the app folder with its arguments.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // the log files and the server settings (AppConfig, from WeiKe.exe.config)
            AppUtils.LogSetting();
            AppUtils.ConnectingSetting();
            // the language texts of the installed culture (lang\<culture>.ini), before the first screen asks for them
            Locales.LanguageResources.UseDefauleCulture();
            AppDomain.CurrentDomain.UnhandledException += DumpMaker.CurrentDomain_UnhandledException;
            Application.ThreadException += DumpMaker.ApplicationThread_UnhandledException;
            Application.Run(new FrmMain());
        }
    }
}
