using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace StartUpdate
{
    /// <summary>
    /// Keeps one launcher per machine through a named mutex in the Global namespace, which spans
    /// all sessions.
    /// </summary>
    internal class AppSingleton
    {
        static Mutex m_Mutex;
        static FileStream m_LockFile;

        /// <summary>
        /// 执行
        /// </summary>
        public static void Run()
        {
            if (true == AppSingleton.IsFirstInstance())
            {
                Application.ApplicationExit += OnExit;
                Application.Run();
            }
        }

        /// <summary>
        /// Unlike Run(), these overloads do not check the mutex, yet OnExit releases it, so
        /// IsFirstInstance must come first, as StartUp.Start does.
        /// </summary>
        public static void Run(ApplicationContext context)
        {
            Application.ApplicationExit += OnExit;
            Application.Run(context);
        }

        public static void Run(Form mainForm)
        {
            Application.ApplicationExit += OnExit;
            Application.Run(mainForm);
        }

        public static bool IsFirstInstance()
        {
            bool isNew;
            // When isNew is true the calling thread owns the mutex, and ReleaseMutex in OnExit has
            // to run on that same thread. Each call makes a new Mutex and overwrites m_Mutex.
            m_Mutex = new Mutex(true, "Global\\SingletonAppMutextRenleViaStartUpdate", out isNew);
            // Off Windows (Mono) a named mutex holds only inside its own process, so a lock on a file in
            // the program's folder tells the instances apart; the lock ends with the process.
            if (isNew && Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                try
                {
                    m_LockFile = new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SingletonAppMutextRenleViaStartUpdate.lock"), FileMode.OpenOrCreate);
                    m_LockFile.Lock(0, 1);
                }
                catch (IOException)
                {
                    isNew = false;
                }
            }
            return isNew;
        }

        private static void OnExit(object sender, EventArgs args)
        {
            m_Mutex.ReleaseMutex();
            m_Mutex.Close();
        }
    }
}
