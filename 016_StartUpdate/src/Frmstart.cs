/*
 * Shows a borderless splash window while a worker thread prepares the main program, then launches
 * that program and ends the process. The worker, Loading, applies a previously downloaded package:
 * it either starts the package's setup.exe, which exits this process, or copies the unpacked files
 * over the application folder. Worker and UI share m_progress, m_downloadProgress and
 * m_threadstate. CheckThreadState, run from the constructor and each timer tick, starts the worker
 * in state 0, mirrors progress in state 1 and launches the main program in state 2. LoadingOld
 * checks a server for main or website packages, downloads and applies them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Diagnostics;
using Parameters;
using TelleNia.Common;

namespace StartUpdate
{
    public partial class Frmstart : Form
    {

		/// <summary>
		/// 启动程序参数
		/// </summary>
        private string m_args;
		/// <summary>
		/// 处理线程
		/// </summary>
        private Thread m_thread;
		/// <summary>
        /// 线程状态，0-未启动，1-启动未结束，2-工作完成
		/// </summary>
        private int m_threadstate;
		/// <summary>
		/// 启动进度
		/// </summary>
        private int m_progress;
		/// <summary>
		/// 下载进度
		/// </summary>
        private int m_downloadProgress = -1;
        /// <summary>
        /// 用户是否允许升级
        /// </summary>
        private bool m_isUserAllowUpgrade = true;

        /// <summary>
        /// Guards CheckThreadState's reading and changing of m_threadstate.
        /// </summary>
        private object m_newObjectLock = new object();

        /// <summary>
        /// Base name of the main program: CheckThreadState starts this name plus .exe in AppPath,
        /// and CheckApplicationIsRunning finds and kills processes by it.
        /// </summary>
        private static string APPLICATION_EXECUTE_NAME = "WeiKe";

        public Frmstart(string args)
        {
            m_args = args;
            InitializeComponent();
            m_thread = new Thread(Loading);
            m_progress = 5;
            // With m_threadstate still 0, this starts the worker thread at once, before the form
            // is shown.
            CheckThreadState();
        }

        private void Frmstart_Load(object sender, EventArgs e)
        {
            //背景图
            try
            {
                Image img = Image.FromFile("UpdateStart.png");
                // Copying into a new Bitmap and disposing the loaded image releases the file,
                // which Image.FromFile keeps locked while that image lives; a missing or
                // unreadable file only leaves the form without a background.
                Image ret = new Bitmap(img);
                img.Dispose(); img = null;
                this.BackgroundImage = ret;
            }
            catch (Exception)
            {
            }
            
            //开始计时
            starttimer.Start();
            m_progress = 10;

            // The driver installer runs only when the whole argument string equals this word.
            if ("installWacomDriver".Equals(m_args))
            {
                InstallWacomDriver();
            }
            
            lblStatus.Text = "正在启动中...";            
        }

        private void Loading()
        {
            m_threadstate = 1;
            m_progress = 20;

            try
            {
                string srcDownloadFile = Parameters.RunningInfo.Instance.GeneralConfig.UpdateDownloadFile;
                // Without a downloaded package there is nothing to apply; every early return still
                // passes through the finally block, which sets state 2 so the timer launches the
                // main program.
                if(!Utils.FileExists(srcDownloadFile)){
                    return;
                }
                string unzipDir = Parameters.RunningInfo.Instance.GeneralConfig.UnZipDownloadPath;
                string setupExeFileName = Path.Combine(unzipDir, "setup.exe");
                
                // 删除目录文件。
                if(Utils.FolderExists(unzipDir)){
                    // The unpack folder is emptied first so files left from an earlier package are
                    // not mixed into this one.
                    bool deleteIsOk =  Utils.DeleteFolderSafe(unzipDir, true);
                    if(!deleteIsOk){
                        return ;
                    }
                }
                
                // 创建NewVersionDir目录，如果没创建上，则get out.....
                bool createIsOk = Utils.CreateFolderSafe(unzipDir);
                if(!createIsOk){
                    return ;
                }
                    
                m_progress = 30;
                //解压刚才的新版本包到NewVersionDir对应的目录
                ZipCompress z = new ZipCompress();
                // A failed unpack abandons the update and leaves the package file in place.
                bool unzipDowloadFileIsOk = z.UnZipFiles(srcDownloadFile, unzipDir);
                if(!unzipDowloadFileIsOk){
                    return ;
                }
                
                m_progress = 85;
                
                if(Utils.FileExists(setupExeFileName)){
                    // A package holding setup.exe is handed to that installer; when it starts,
                    // StartSetUpProcess ends this process, so the main program is not launched
                    // from here.
                    StartSetUpProcess(setupExeFileName, "");
                }else{
                    string srcDir = Parameters.RunningInfo.Instance.GeneralConfig.AppPath; 

                    //再次测试进程是否还存在，存在则结束掉。
                    CheckApplicationIsRunning();

                    // Files must not be in use while overwritten, hence the running-program check
                    // just before. A failed copy is rethrown from CopyFiles into the catch below,
                    // which skips deleting the package and the unpack folder.
                    try
                    {
                        //拷贝文件
                        CopyFiles(unzipDir, srcDir);
                        //删除临时文件
                        Utils.DeleteFileSafe(srcDownloadFile);
                        Utils.DeleteFolderSafe(unzipDir, true);
                    }
                    catch (System.Exception ex)
                    {
                        // The error is only traced; the worker still reaches the finally block,
                        // and the main program is then launched.
                        Trace.WriteLine(ex);
                    }
                }

                return;
            }
            catch (System.Exception e)
            {
            }
            finally
            {
                // Reached on every return and on any exception, handing control to
                // CheckThreadState at its next tick; the half-second pause keeps the bar visible
                // before launch.
                m_progress = 90;
                m_threadstate = 2;
                Thread.Sleep(500);
            }
        }

        private void LoadingOld()
        {
            
            m_threadstate = 1;

            //获取升级包
            NetUpgrade upgrade = new NetUpgrade();
            //需要升级
            NetUpgradeInfo info = null;
            m_progress = 12;
            bool needupdategeneral = upgrade.IsNeedUpgradeMain(out info);
            // This branch is entered when either the flag is set or info came back, but a download
            // happens only when both hold.
            if (needupdategeneral || info != null)
            {

                m_progress = 20;
                //发现新版本是否升级
                if (needupdategeneral && info != null)
                {
                    // A launch with the argument upgrade skips the question and upgrades directly.
                    if (!"upgrade".Equals(m_args))
                    {

                        DialogResult result = DialogResult.None;
                        // The message box is shown through the UI thread, and this worker then
                        // polls the captured result every 10 ms until the user answers.
                        this.InvokeOnUiThreadIfRequired(() => result = MessageBox.Show("发现解铃智慧课堂有新版本需要更新，现在就要更新吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question));
                        while (result == DialogResult.None)
                        {
                            Application.DoEvents();
                            Thread.Sleep(10);
                            Application.DoEvents();
                        }
                        //取消升级，启动进程可执后进程直接退出
                        if (result != DialogResult.Yes)
                        {
                            // Declining makes CheckThreadState start the main program with the
                            // argument dontupgrade instead of the original arguments.
                            m_isUserAllowUpgrade = false;
                            m_progress = 90;
                            m_threadstate = 2;
                            return;
                        }
                        else
                        {
                            m_isUserAllowUpgrade = true;
                            this.InvokeOnUiThreadIfRequired(() => lblStatus.Text = "正在升级下载中...");                                
                        }
                    }

                    m_progress = 25;
                    //下载升级包到目录
                    if (Utils.FileExists(RunningInfo.Instance.GeneralConfig.UpdateDownloadFile))
                        Utils.DeleteFileSafe(RunningInfo.Instance.GeneralConfig.UpdateDownloadFile);

                    Download download = new Download();
                    m_progress = 30;
                    download.Start(info.DownloadUrl, RunningInfo.Instance.GeneralConfig.UpdateDownloadFile);
                    // Loops until Progress equals exactly 1.0 or the download reports failure,
                    // checking every 200 ms.
                    while (download.Progress != 1)
                    {
                        if (download.IsFailed)
                        {
                            m_progress = 90;
                            m_threadstate = 2;
                            return;
                        }
                        // Maps the 0 to 1 download fraction onto 30 to 80 of the start-up bar: a
                        // fraction of 0.5 gives 30 + 25 = 55, and the cap below holds it at 80.
                        m_progress = 30 + (int)(50 * download.Progress);

                        //更新进度条
                        int t = (int)(download.Progress * 100);
                        if (t < 0) t = 0;
                        if (t > 100) t = 100;
                        // Percentage that CheckThreadState shows in the status label, clamped to 0
                        // through 100.
                        m_downloadProgress = t;

                        if (m_progress > 80)
                            m_progress = 80;
                        Thread.Sleep(200);
                    }
                    // The package is applied only if its size equals the size the server
                    // announced; otherwise the method falls through to the final state change, and
                    // the main program starts unchanged.
                    if (Utils.FileExists(RunningInfo.Instance.GeneralConfig.UpdateDownloadFile) && Utils.GetFileSize(RunningInfo.Instance.GeneralConfig.UpdateDownloadFile) == info.UpgradeSize)
                    {

                        if (Utils.FolderExists(RunningInfo.Instance.GeneralConfig.UnZipDownloadPath))
                            Utils.DeleteFolderSafe(RunningInfo.Instance.GeneralConfig.UnZipDownloadPath, true);
                        Utils.CreateFolderSafe(RunningInfo.Instance.GeneralConfig.UnZipDownloadPath);

                        m_progress = 82;
                        ZipCompress z = new ZipCompress();
                        z.UnZipFiles(RunningInfo.Instance.GeneralConfig.UpdateDownloadFile, RunningInfo.Instance.GeneralConfig.UnZipDownloadPath);

                        m_progress = 85;
                        //处理升级包,准备
                        //启动升级setup.exe
                        StartSetUpProcess(Path.Combine(RunningInfo.Instance.GeneralConfig.UnZipDownloadPath, "setup.exe"), "");


                        //退出当前进程
                        m_progress = 90;
                        m_threadstate = 2;
                        Thread.Sleep(500);
                        return;
                    }
                }
                else
                {
                    //没有需要升级主包 
                    //检查是否需要升级网站包
                    bool needupdatewebsite = upgrade.IsNeedUpgradeWebsite(out info);
                    if (needupdatewebsite || info != null)
                    {

                        if (needupdatewebsite && info != null)
                        {
                            //升级网站
                            m_progress = 25;
                            //下载升级包到目录
                            if (Utils.FileExists(RunningInfo.Instance.WebsiteConfig.UpdateDownloadFile))
                                Utils.DeleteFileSafe(RunningInfo.Instance.WebsiteConfig.UpdateDownloadFile);

                            Download download = new Download();
                            m_progress = 30;
                            download.Start(info.DownloadUrl, RunningInfo.Instance.WebsiteConfig.UpdateDownloadFile);
                            while (download.Progress != 1)
                            {
                                if (download.IsFailed)
                                {
                                    m_progress = 90;
                                    m_threadstate = 2;
                                    return;
                                }
                                m_progress = 30 + (int)(50 * download.Progress);
                                if (m_progress > 80)
                                    m_progress = 80;
                                Thread.Sleep(200);
                            }
                            if (Utils.FileExists(RunningInfo.Instance.WebsiteConfig.UpdateDownloadFile) && Utils.GetFileSize(RunningInfo.Instance.WebsiteConfig.UpdateDownloadFile) == info.UpgradeSize)
                            {

                                if (Utils.FolderExists(RunningInfo.Instance.WebsiteConfig.UnZipDownloadPath))
                                    Utils.DeleteFolderSafe(RunningInfo.Instance.WebsiteConfig.UnZipDownloadPath, true);
                                Utils.CreateFolderSafe(RunningInfo.Instance.WebsiteConfig.UnZipDownloadPath);

                                m_progress = 82;
                                ZipCompress z = new ZipCompress();
                                z.UnZipFiles(RunningInfo.Instance.WebsiteConfig.UpdateDownloadFile, RunningInfo.Instance.WebsiteConfig.UnZipDownloadPath);


                                m_progress = 85;
                                //处理升级包
                                string srcDir = RunningInfo.Instance.GeneralConfig.AppPath;
                                //拷贝文件
                                CopyFiles(RunningInfo.Instance.WebsiteConfig.UnZipDownloadPath, srcDir);
                                //更新程序集
                                RunningInfo.Instance.WebsiteConfig.UpdateVersion = info.LastVersion;

                                m_progress = 90;
                                m_threadstate = 2;
                                Thread.Sleep(500);
                                return;
                            }
                        }
                    }
                }
            }

            m_progress = 90;
            m_threadstate = 2;
        }

        private void starttimer_Tick(object sender, EventArgs e)
        {
            CheckThreadState();
        }

        /// <summary>
        /// Runs on the UI thread. In state 2 it starts the main program with m_args, or with
        /// dontupgrade if the user refused an upgrade. It then advances the bar from 90 to 100 in
        /// steps of 5, sleeping 1.4 s on the UI thread each time (values 90, 95, 100, about 4.2 s
        /// in all), and ends the process with Environment.Exit.
        /// </summary>
        private void CheckThreadState()
        {
            lock (m_newObjectLock)
            {
                if (m_threadstate == 0)
                {
                    m_threadstate = 1;
                    m_thread.Start();
                }
                else if (m_threadstate == 2)
                {
                    starttimer.Stop();

                    //启动项目
                    Process p = new Process();
                    // The main program is started from AppPath, which is also its working
                    // directory.
                    p.StartInfo.FileName = Path.Combine(Parameters.RunningInfo.Instance.GeneralConfig.AppPath, APPLICATION_EXECUTE_NAME + ".exe");
                    if (!m_isUserAllowUpgrade)
                        m_args = "dontupgrade";
                    p.StartInfo.Arguments = m_args;
                    p.StartInfo.WorkingDirectory = Parameters.RunningInfo.Instance.GeneralConfig.AppPath;
                    p.Start();

                    //启动主要
                    m_progress = 90;
                    while (m_progress <= 100)
                    {
                        pgBarStart.Value = m_progress;
                        if (m_downloadProgress >= 0)
                        {
                            lblStatus.Text = string.Format("正在升级下载了{0}%...", m_downloadProgress);
                        }
                        
                        Thread.Sleep(1400);
                        m_progress += 5;
                    }
                    
                    //退出
                    Environment.Exit(0);
                }
                else
                {
                    // While the worker runs, the bar mirrors m_progress, and the label shows the
                    // download percentage once LoadingOld has set one.
                    pgBarStart.Value = m_progress;
                    if (m_downloadProgress >= 0)
                    {
                        lblStatus.Text = string.Format("正在升级下载了{0}%...", m_downloadProgress);
                    }
                }
            }
        }

        /// <summary>
        /// Blocks the UI thread in 50 ms steps until the worker leaves state 1, so closing waits
        /// for the worker to finish.
        /// </summary>
        private void Frmstart_FormClosing(object sender, FormClosingEventArgs e)
        {
            starttimer.Stop();
            starttimer.Enabled = false;
            while (m_threadstate == 1)
            {
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Checks for the main program's processes up to four times, sleeping 500 ms after each of
        /// the first three hits (1.5 s in all), and kills them by name only if they are still
        /// present on the fourth check.
        /// </summary>
        private void CheckApplicationIsRunning()
        {
            //再次检测应用程序是否存在
            int retry = 1;
            while (true)
            {
                Dictionary<int, object> pids = Utils.GetProcessIds(APPLICATION_EXECUTE_NAME);
                if (pids.Count <= 0)
                {
                    return;
                }
                else
                {
                    if (retry > 3)
                    {
                        break;
                    }
                    else
                    {
                        Thread.Sleep(500);
                        retry++;
                        continue;
                    }
                }
            }

            Utils.KillProcess(APPLICATION_EXECUTE_NAME);
        }

        /// <summary>
        /// 拷贝文件
        /// </summary>
        /// <param name="srcDir"></param>
        /// <param name="destDir"></param>
        private void CopyFiles(string srcDir, string destDir)
        {
            // Copies files and subfolders recursively, overwriting existing files. Failures to
            // list a folder or create a subfolder are ignored, but a failed file copy is logged
            // and rethrown, which aborts the whole copy.
            string[] files = null;
            try
            {
                files = Directory.GetFiles(srcDir);
            }
            catch (Exception ex)
            {
            }
            if (files != null)
            {
                foreach (string f in files)
                {
                    try
                    {
                        string srcFilename = Path.GetFileName(f);
                        File.Copy(f, Path.Combine(destDir, srcFilename), true);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex);
                        throw;
                    }
                }
            }
            string[] dirs = null;
            try
            {
                dirs = Directory.GetDirectories(srcDir);
            }
            catch (Exception ex)
            {
            }
            if (dirs != null)
            {
                foreach (string d in dirs)
                {
                    string destSubDir = Path.Combine(destDir, Path.GetFileName(d));
                    if (!Directory.Exists(destSubDir))
                    {
                        try
                        {
                            Directory.CreateDirectory(destSubDir);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    CopyFiles(d, destSubDir);
                }
            }
        }

        /// <summary>
        /// Stops the timer, then starts the installer with the runas verb on Windows Vista and
        /// later (major version 6 or higher) so it asks for elevation. After a successful start the
        /// downloaded package is deleted and the process exits; a failed start is only logged, and
        /// the method returns with the timer still stopped.
        /// </summary>
        private void StartSetUpProcess(string excuteFileName, string arguments)
        {
            Process p = new Process();
            //停止计时
            starttimer.Stop();
            try{
                p.StartInfo.FileName = excuteFileName;
                p.StartInfo.Arguments = arguments;
                //vista以上的系统要求加上这句话才可以启动局部服务进程
                if (Environment.OSVersion.Version.Major >= 6)
                    p.StartInfo.Verb = "runas";

                p.Start();
                Utils.DeleteFileSafe(Parameters.RunningInfo.Instance.GeneralConfig.UpdateDownloadFile);
                Environment.Exit(0);
            }catch(Exception e){
                Trace.WriteLine(e);
				
			}
        }

        /// <summary>
        /// Runs the installer named by GetWacomDriverFullFileName only when that file exists; any
        /// error is only logged.
        /// </summary>
        private void InstallWacomDriver()
        {
            try
            {
                string driverFullFileName = GetWacomDriverFullFileName();
                if (Utils.FileExists(driverFullFileName))
                {
                    //安装CP2102驱动，安静模式，默认就安装，以及驱动程序签名验证
                    StartProcess(driverFullFileName, "/q /se /c");
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }

        /// <summary>
        /// 驱动的根目录文件夹
        /// </summary>
        /// <returns></returns>
        public static string GetDriverRootPath()
        {
            return string.Format("{0}\\driver", Parameters.RunningInfo.Instance.GeneralConfig.AppPath);
        }

        /// <summary>
        /// 获取安装于系统的CP2102驱动文件
        /// </summary>
        /// <returns></returns>
        public static string GetWacomDriverFullFileName()
        {
            string drootPath = GetDriverRootPath();
            // Chooses the installer by the bitness of the operating system, not of this process;
            // the file lies two folder levels under AppPath's driver folder.
            string fn = Environment.Is64BitOperatingSystem ? "CP210xVCPInstaller_x64.exe" : "CP210xVCPInstaller_x86.exe";
            return Path.Combine(Path.Combine(drootPath, "CP210x_VCP_Windows"), fn);
        }

        /// <summary>
        /// 执行程序
        /// </summary>
        /// <param name="excuteFileName">可执行文件名</param>
        /// <param name="arguments">可执行文件参数</param>
        public static void StartProcess(string excuteFileName, string arguments)
        {
            Process p = new Process();
            string workingDirectory = string.Empty;
            try
            {
                // The installer runs with its own folder as working directory; if that folder
                // cannot be derived, the default working directory is kept.
                workingDirectory = Path.GetDirectoryName(excuteFileName);
            }
            catch (Exception e3)
            {
                Trace.WriteLine(e3);
            }

            try
            {
                p.StartInfo.FileName = excuteFileName;
                p.StartInfo.Arguments = arguments;
                if (!string.IsNullOrEmpty(workingDirectory))
                {
                    p.StartInfo.WorkingDirectory = workingDirectory;
                }
                // Start errors are logged, never thrown, and the call does not wait for the
                // process to finish.
                p.Start();
            }
            catch (Exception e2)
            {
                Trace.WriteLine(e2);
            }
        }

    }
}
