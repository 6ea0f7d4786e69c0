/*
 * Entry point of the launcher. It first finishes any pending self-update by copying each .upgrade
 * file over the file of the same name without that suffix, throughout its own folder tree. It then
 * rebuilds the command line and shows the start-up form, provided no other instance holds the
 * named mutex. Any exception in this sequence is shown in a message box, and Main still returns 0.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Parameters;
using TelleNia.Common;
using System.Reflection;

namespace StartUpdate
{
    public sealed class StartUp
    {
        static StartUp instance;
        private string args;
        private Frmstart m_startForm;

        /// <summary>
        /// 构造器
        /// </summary>
        private StartUp(string arg)
        {
            this.args = arg;
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {

            // 此函数设置为 false，以指示正确呈现 TextRenderer 类中的文本。
            // 如果它设置为 true，那么当应用程序在高 dpi 设置（通常为大于 120 dpi）下运行时，会使用一种不依赖 Font.GetHeight() 方法的备选方案。
            // 但是，依赖于该方法的消息框和其他 Windows Forms 控件会使用不正确的字体高度值，从而造成表单控件重叠以及不正确的文本呈现。
            Application.SetCompatibleTextRenderingDefault(false);
            Application.EnableVisualStyles();

            //未启动
            if (AppSingleton.IsFirstInstance())
            {
                // The form runs the whole start-up; AppSingleton.Run adds the exit handler that
                // releases the mutex.
                m_startForm = new Frmstart(args);                
                AppSingleton.Run(m_startForm);
                m_startForm.Close();
                m_startForm.Dispose();
                m_startForm = null;
            }
            else
            {
                // A second launch shows only this warning and returns.
                MessageBox.Show("应用程序已启动,请在任务管理中关闭后再启动！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // 启动升级
        // 功能
        // 1.启动器优先升级
        [STAThread]
        public static int Main(string[] cmdArgs)
        {
            // 设置当前进程目录
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory.ToString();

            // Relative paths such as the splash image resolve against the program folder because
            // the current directory was set to it just above.
            try
            {
                //应用程序处理目录 
                string DriverAppPath = GetAppPath();
                //启动器优先升级处理
				UpgradeFiles(DriverAppPath);

                string AppPath = Parameters.RunningInfo.Instance.GeneralConfig.AppPath;
                //参数解析与处理：取Main收到的参数（命令行中的程序路径不一定带引号），含空格的参数加引号
                string args = string.Join(" ", Array.ConvertAll(cmdArgs, a => a.Contains(" ") ? "\"" + a + "\"" : a));
                // For example, the arguments C:\My Dir\a.txt and x become "C:\My Dir\a.txt" x
                // before being handed on.
                instance = new StartUp(args);
                instance.Start();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, ".Net异常错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            return 0;
        }
		
		/// <summary>
        /// 覆盖文件@|@.upgrade,
        /// 递归处理子目录
        /// </summary>
        /// <param name="srcDir"></param>
        private static void UpgradeFiles(string srcDir)
        {
            //覆盖.upgrade文件
            string[] files = null;
            try
            {
                // A folder that cannot be listed is skipped silently.
                files = Directory.GetFiles(srcDir, "*.upgrade");
            }
            catch (Exception ex)
            {
            }
            if (files != null && files.Length > 0)
            {
                for (int f = 0; f < files.Length; f++)
                {
                    try
                    {
                        string srcFile = files[f];
                        // Strips the 8-character suffix .upgrade, so app.dll.upgrade replaces
                        // app.dll. Empty .upgrade files are left untouched, and a failure on one
                        // file is ignored so the others still proceed.
                        string destFile = srcFile.Substring(0, srcFile.Length - 8);
                        if (Utils.FileExists(srcFile) && Utils.GetFileSize(srcFile) > 0)
                        {
                            Utils.FileCopy(srcFile, destFile, true);
                            Utils.DeleteFileSafe(srcFile);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
			
			string[] subDirs = null;
            try
            {
                subDirs = Directory.GetDirectories(srcDir);
            }
            catch (Exception ex)
            {
            }
            if (subDirs != null)
            {
                foreach (string subdir in subDirs)
                {
                    UpgradeFiles(subdir);
                }
            }
        }
		
		/// <summary>
        /// 获取应用程序处理目录
        /// </summary>
        /// <returns></returns>
        public static String GetAppPath(){
            // Folder of the running assembly, used as the root of the upgrade scan.
            String AppPath = Assembly.GetExecutingAssembly().Location;
            String driverAppPath = Path.GetDirectoryName(AppPath);
            return driverAppPath;
        }
    }
}
