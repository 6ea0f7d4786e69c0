using System;
using System.Windows.Forms;
using System.Threading;

namespace StartUpdate
{
    internal class AppSingleton
    {
        static Mutex m_Mutex;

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
            m_Mutex = new Mutex(true, "Global\\SingletonAppMutextRenleViaStartUpdate", out isNew);
            return isNew;
        }

        private static void OnExit(object sender, EventArgs args)
        {
            m_Mutex.ReleaseMutex();
            m_Mutex.Close();
        }
    }
}
