/*
 * Keeps a DSkin form tied to the Windows desktop. While the form is visible, a background thread
 * checks every 200 ms for Alt+Tab and for the shell's Progman window being in the foreground, and
 * hands HideView to the form through _UiThread. HideView holds off for five seconds after Alt+Tab;
 * otherwise ToggleDesktop either shows the form under a WorkerW window or hides it after messaging
 * Progman. Showing or hiding raises VisibleChanged, which starts or stops the polling thread, so
 * the thread's life follows the form's visibility. The Alt+Tab flag, its timestamp and the Progman
 * handle are written by the polling thread and read by the form's code.
 */
using DSkin.DirectUI;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace RenleVia
{
    public partial class FrmDesktop : DSkin.Forms.DSkinForm
    {
        static readonly object locker = new object();
        /// <summary>
        /// Set by the polling thread when Alt and Tab are seen together. HideView clears it once
        /// five seconds have passed since _lastAltPlusTabTime, which is kept in DateTime ticks of
        /// 100 ns each.
        /// </summary>
        bool _isAltPlusTab;
        long _lastAltPlusTabTime;

        /// <summary>
        /// False until the first show. From then on, ToggleDesktop ignores calls made less than 50
        /// ms after the previously accepted one, timed by _lastToggleDesktopTime.
        /// </summary>
        bool _canToggleDesktop;
        long _lastToggleDesktopTime;

        bool _bProgramHasShell;

        /// <summary>
        /// The Progman and WorkerW handles are looked up while zero and then reused. Both the
        /// polling thread and ToggleDesktop fill _hWndProgramManager.
        /// </summary>
        IntPtr _hWndProgramManager;
        IntPtr _hWndWorker;

        /// <summary>
        /// The polling thread created by StartCheckForcegroundThread; it is null when none is
        /// running.
        /// </summary>
        Thread _checkForcegroundThread;
        
        public FrmDesktop()
        {
            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// Subscribes to language changes. FormClosing removes the same handler, so the two must
        /// stay paired.
        /// </summary>
        private void FrmDesktop_Load(object sender, EventArgs e)
        {
            Locales.LocalAgent.Instance.LanguageChanged += OnLanguageChanged;
        }

        private void FrmDesktop_Shown(object sender, EventArgs e)
        {
            Locales.BackendWinform.SetWindwosLanguageOnUiThread(this);
        }

        private void FrmDesktop_SizeChanged(object sender, EventArgs e)
        {
            // Centres the title label in the title bar using integer division: a 400x32 bar and a
            // 64x17 label give (168, 7).
            lblTitle.Location = new Point((dbcTitle.Width - lblTitle.Width) / 2, (dbcTitle.Height - lblTitle.Height) / 2);
        }

        private void FrmDesktop_VisibleChanged(object sender, EventArgs e)
        {
            // The foreground check runs while the window is visible.
            if (Visible)
                StartCheckForcegroundThread();
            else
                StopCheckForcegroundThread();
        }

        private void FrmDesktop_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Right-clicks on the form, dbcBg and dbcTitle all open the same menu. A click on a child
        /// control goes to that control, not to the form, so each one needs its own handler.
        /// </summary>
        private void FrmDesktop_MouseClick(object sender, MouseEventArgs e)
        {
            if(e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                FrmDesktopMenu.Instance.Show(this);
            }
        }

        private void FrmDesktop_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+D reaches this handler only while the form has keyboard focus.
            if (e.Control)
            {
                if (e.KeyCode == Keys.D)
                {
                    FrmAgent.Instance.ShowDesktopHideAllForm();
                }
            }
        }

        /// <summary>
        /// Unhooks the language handler and stops the polling thread so that neither outlives the
        /// form.
        /// </summary>
        private void FrmDesktop_FormClosing(object sender, FormClosingEventArgs e)
        {
            Locales.LocalAgent.Instance.LanguageChanged -= OnLanguageChanged;
            StopCheckForcegroundThread();
        }
        #endregion

        #region dbcBg
        private void dbcBg_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                FrmDesktopMenu.Instance.Show(this);
            }
        }

        private void dbcTitle_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                FrmDesktopMenu.Instance.Show(this);
            }
        }
        #endregion

        /// <summary>
        /// Returning true makes Show display the form without activating it, so showing it does not
        /// take focus from the current window.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// On WM_GETMINMAXINFO, the message and the primary screen's bounds are passed to
        /// MINMAXINFO.FromMessage before the base handler runs. Other messages go straight to the
        /// base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case RenleVia.NativeMethods.WM_GETMINMAXINFO:
                    {
                        Rectangle rect = Screen.PrimaryScreen.Bounds;

                        RenleVia.NativeMethods.MINMAXINFO.FromMessage(m, rect);
                    }
                    break;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Runs on each poll that finds Progman in front. While the Alt+Tab flag is set nothing
        /// toggles, and the flag is cleared only by a poll at least 5 s (50,000,000 ticks) after
        /// the last Alt+Tab was seen; a later poll then toggles. Example: with Alt+Tab at 0 s and
        /// Progman in front from 1 s, polls before 5 s do nothing, the 5.0 s poll clears the flag
        /// and the 5.2 s poll calls ToggleDesktop.
        /// </summary>
        void HideView()
        {
            if (_isAltPlusTab)
            {
                if (DateTime.Now.Ticks - this._lastAltPlusTabTime >= 50000000L)
                {
                    this._isAltPlusTab = false;
                }
            }
            else
            {
                ToggleDesktop();
            }
        }

        /// <summary>
        /// 语言改变事件
        /// </summary>
        void OnLanguageChanged(object sender, Locales.LanguageChangedEventArgs e)
        {
            // Forwards the event to the method that refreshes the UI.
            OnLanguageChangedOnUiThread();
        }

        /// <summary>
        /// 语言改变刷新UI
        /// </summary>
        void OnLanguageChangedOnUiThread()
        {
            // Resources are applied through _UiThread, but the menu's refresh is called directly
            // on whichever thread this method runs on.
            _UiThread(() => { Locales.LocalResources.ApplyResourceFormResources(this); });

            FrmDesktopMenu.Instance.OnLanguageChanged();
        }

        /// <summary>
        /// 开始检测线程: every 200 ms it looks at the foreground window; when the shell's desktop
        /// (Progman) is in front, HideView decides on the window's thread. Alt held with Tab pressed
        /// sets the Alt+Tab flag that HideView reads.
        /// </summary>
        void StartCheckForcegroundThread()
        {
            // Stopping first means a repeated start replaces the running thread instead of adding
            // a second one.
            StopCheckForcegroundThread();
            this._checkForcegroundThread = new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(200);
                    // GetAsyncKeyState returns a negative value while a key is down. A nonzero
                    // result for Tab also covers a press made since the previous query.
                    if (Win32.GetAsyncKeyState(0x12 /*VK_MENU*/) < 0 && Win32.GetAsyncKeyState(0x09 /*VK_TAB*/) != 0)
                    {
                        this._isAltPlusTab = true;
                        this._lastAltPlusTabTime = DateTime.Now.Ticks;
                    }

                    // The Progman lookup is retried on every poll until it succeeds.
                    if (this._hWndProgramManager == IntPtr.Zero)
                    {
                        this._hWndProgramManager = GetProgramManager(ref this._bProgramHasShell);
                    }

                    if (this._hWndProgramManager != IntPtr.Zero && RenleVia.NativeMethods.GetForegroundWindow() == this._hWndProgramManager)
                    {
                        _UiThread(HideView);
                    }
                }
            });
            // As a background thread, the poller does not keep the process alive once the
            // foreground threads end.
            this._checkForcegroundThread.IsBackground = true;
            this._checkForcegroundThread.Start();
        }

        /// <summary>
        /// 结束检测线程
        /// </summary>
        void StopCheckForcegroundThread()
        {
            // The loop has no exit of its own, so Abort is what ends it. The field is cleared so
            // that the next start builds a new thread.
            if(this._checkForcegroundThread != null)
            {
                if (this._checkForcegroundThread.IsAlive)
                {
                    this._checkForcegroundThread.Abort();
                }
                this._checkForcegroundThread = null;
            }
        }

        

        /// <summary>
        /// 切换桌面窗口隐藏和显示
        /// </summary>
        void ToggleDesktop()
        {
            // Debounce: once toggling is enabled, a call within 500,000 ticks (50 ms) of the last
            // accepted call returns early. For example, calls at 0 ms and 30 ms toggle only once.
            if (this._canToggleDesktop)
            {
                if (DateTime.Now.Ticks - this._lastToggleDesktopTime < 500000L)
                {
                    return;
                }

                this._lastToggleDesktopTime = DateTime.Now.Ticks;
            }

            // Showing: setting Visible raises VisibleChanged, which starts the poller. The form is
            // then made a child of the WorkerW from GetWorkerWndForAeroMode when one is found, and
            // is passed to SetForegroundWindowNoneActivate if another window is in front.
            if (Visible == false)
            {
                Visible = true;
                this._canToggleDesktop = true;

                if (this._hWndProgramManager == IntPtr.Zero)
                {
                    this._hWndProgramManager = GetProgramManager(ref this._bProgramHasShell);
                }

                if (this._hWndWorker == IntPtr.Zero)
                {
                    this._hWndWorker = GetWorkerWndForAeroMode();
                }

                if (this._hWndWorker != IntPtr.Zero)
                {
                    RenleVia.NativeMethods.SetParent(Handle, _hWndWorker);
                }

                var hWnd = RenleVia.NativeMethods.GetForegroundWindow();
                if (hWnd != this.Handle)
                    RenleVia.NativeMethods.SetForegroundWindowNoneActivate(this.Handle, hWnd, this.Handle);
            }
            else
            {
                // Hiding: message 0x52c is sent to Progman with flags 0 and a timeout of up to
                // 1000 ms, and its result is not read. Setting Visible to false afterwards raises
                // VisibleChanged, which stops the poller.
                if (this._hWndProgramManager != IntPtr.Zero)
                {
                    IntPtr result;
                    RenleVia.NativeMethods.SendMessageTimeout(this._hWndProgramManager, 0x52c, IntPtr.Zero, IntPtr.Zero, 0, 1000, out result);
                }

                Visible = false;
            }
        }

        /// <summary>
        /// 获取桌面截图
        /// </summary>
        /// <returns></returns>
        Image GetDesktopSnapshot()
        {
            // The width is the sum of all screen widths and the height is the primary screen's,
            // copied from (0,0). For example, two 1920x1080 screens give a 3840x1080 capture. The
            // caller owns the returned bitmap.
            int width = Screen.AllScreens.Sum(s => s.Bounds.Width);
            int height = Screen.PrimaryScreen.Bounds.Height;
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.CopyFromScreen(0, 0, 0, 0, new Size(width, height));
            }
            return bitmap;
        }

        /// <summary>
        /// 获取需要隐藏的程序控件
        /// </summary>
        /// <param name="bHasShellView"></param>
        /// <returns></returns>
        IntPtr GetProgramManager(ref bool bHasShellView)
        {
            // Returns the top-level window whose class is Progman, or IntPtr.Zero if there is
            // none.
            return RenleVia.NativeMethods.FindWindow("Progman", null);
        }

        /// <summary>
        /// 抓取对象
        /// </summary>
        /// <returns></returns>
        IntPtr GetWorkerWndForAeroMode()
        {
            // Walks the top-level WorkerW windows in order until one has a SHELLDLL_DefView child.
            // If FindWindowEx runs out of WorkerW windows, the child search is made with a zero
            // parent, and if that also finds nothing, zero is returned.
            IntPtr hWnd = IntPtr.Zero;
            IntPtr hWndInsertAfter = IntPtr.Zero;
            while (true)
            {
                hWnd = RenleVia.NativeMethods.FindWindowEx(IntPtr.Zero, hWnd, "WorkerW", null);
                hWndInsertAfter = RenleVia.NativeMethods.FindWindowEx(hWnd, IntPtr.Zero, "SHELLDLL_DefView", null);
                if (hWndInsertAfter != IntPtr.Zero)
                {
                    break;
                }
                if (hWnd == IntPtr.Zero)
                {
                    return IntPtr.Zero;
                }
            }
            // Returns the WorkerW that follows the one hosting SHELLDLL_DefView, or zero if there
            // is none.
            return RenleVia.NativeMethods.FindWindowEx(IntPtr.Zero, hWnd, "WorkerW", null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Designer layout: a 400x32 title bar holding lblTitle sits over a 400x400 background,
        /// both at (0,0). dbcTitle is added before dbcBg, so it is in front in z-order. The form
        /// stays off the taskbar and is positioned manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.dbcBg = new DSkin.Controls.DSkinBaseControl();
            this.dbcTitle = new DSkin.Controls.DSkinBaseControl();
            this.lblTitle = new DSkin.DirectUI.DuiLabel();
            this.SuspendLayout();
            // 
            // dbcBg
            // 
            this.dbcBg.Location = new System.Drawing.Point(0, 0);
            this.dbcBg.Name = "dbcBg";
            this.dbcBg.RectangleColor = System.Drawing.Color.Empty;
            this.dbcBg.Size = new System.Drawing.Size(400, 400);
            this.dbcBg.TabIndex = 0;
            this.dbcBg.Text = "dSkinBaseControl1";
            this.dbcBg.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dbcBg_MouseClick);
            // 
            // dbcTitle
            // 
            this.dbcTitle.Controls.Add(this.lblTitle);
            this.dbcTitle.Location = new System.Drawing.Point(0, 0);
            this.dbcTitle.Name = "dbcTitle";
            this.dbcTitle.RectangleColor = System.Drawing.Color.Empty;
            this.dbcTitle.Size = new System.Drawing.Size(400, 32);
            this.dbcTitle.TabIndex = 1;
            this.dbcTitle.Text = "dskinBaseControl2";
            this.dbcTitle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dbcTitle_MouseClick);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.ExFont = null;
            this.lblTitle.Location = new System.Drawing.Point(16, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(64, 17);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "XXXXXXX";
            this.lblTitle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            // 
            // FrmDesktop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ClientSize = new System.Drawing.Size(400, 400);
            this.Controls.Add(this.dbcTitle);
            this.Controls.Add(this.dbcBg);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Name = "FrmDesktop";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmDesktop";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDesktop_FormClosing);
            this.Load += new System.EventHandler(this.FrmDesktop_Load);
            this.Shown += new System.EventHandler(this.FrmDesktop_Shown);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FrmDesktop_MouseClick);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDesktop_KeyDown);
            this.SizeChanged += new System.EventHandler(this.FrmDesktop_SizeChanged);
            this.VisibleChanged += new System.EventHandler(this.FrmDesktop_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.DSkinBaseControl dbcBg;
        private DSkin.Controls.DSkinBaseControl dbcTitle;
        private DSkin.DirectUI.DuiLabel lblTitle;
        #endregion
        /// <summary>
        /// Holds Win32 SetWindowPos flags, a WINDOWPOS marshalling struct and z-order values. The
        /// calls in this form name RenleVia.NativeMethods, which is a different type from this
        /// nested one.
        /// </summary>
        internal class NativeMethods
        {
            // 摘要:
            //     SetWindowPos Flags
            [Flags]
            public enum SetWindowPosFlags : int
            {
                SWP_NOSIZE = 0x1,
                SWP_NOMOVE = 0x2,
                SWP_NOZORDER = 0x4,
                SWP_NOREDRAW = 0x8,
                SWP_NOACTIVATE = 0x10,
                SWP_FRAMECHANGED = 0x20, /* The frame changed: send WM_NCCALCSIZE */
                /// <summary>
                /// Duplicate values are aliases: SWP_DRAWFRAME equals SWP_FRAMECHANGED, and
                /// SWP_NOREPOSITION equals SWP_NOOWNERZORDER.
                /// </summary>
                SWP_DRAWFRAME = 0x20,
                SWP_SHOWWINDOW = 0x40,
                SWP_HIDEWINDOW = 0x80,
                SWP_NOCOPYBITS = 0x100,
                SWP_NOOWNERZORDER = 0x200,  /* Don't do owner Z ordering */
                SWP_NOREPOSITION = 0x200,
                SWP_NOSENDCHANGING = 0x400,  /* Don't send WM_WINDOWPOSCHANGING */
                SWP_DEFERERASE = 0x2000,
                SWP_ASYNCWINDOWPOS = 0x4000
            }

            // 摘要:
            //     WINDOWPOS holder.
            public struct WINDOWPOS
            {

                /// <summary>
                /// The fields follow the native WINDOWPOS order. A C# struct is laid out
                /// sequentially by default, and the marshalling in FromMessage and UpdateMessage
                /// depends on that.
                /// </summary>
                public IntPtr hWnd;
                public IntPtr hwndInsertAfter;
                public int x;
                public int y;
                public int cx;
                public int cy;
                public NativeMethods.SetWindowPosFlags flags;

                // 摘要:
                //     Unpacks a WINDOWPOS from a message.
                //
                // 参数:
                //   msg:
                //     Message with a WINDOWPOS lParam.
                //
                // 返回结果:
                //     WINDOWPOS.
                public static NativeMethods.WINDOWPOS FromMessage(Message msg)
                {
                    // Copies the structure out of lParam. Changes to the copy reach the message
                    // only through UpdateMessage.
                    return (NativeMethods.WINDOWPOS)Marshal.PtrToStructure(msg.LParam, typeof(NativeMethods.WINDOWPOS));
                }

                // 摘要:
                //     Updates the message with the current structure.
                //
                // 参数:
                //   msg:
                //     The message to be updated.
                public void UpdateMessage(Message msg)
                {
                    // Writes the fields back into the memory that lParam points to. Passing true
                    // tells the marshaller to free the old contents first.
                    Marshal.StructureToPtr(this, msg.LParam, true);
                }
            }

            // 摘要:
            //     Z-order enumeration.
            public enum WindowZOrder : int
            {
                /// <summary>
                /// These values serve as the hWndInsertAfter handle in SetWindowPos.
                /// </summary>
                HWND_TOP = 0x0,
                HWND_BOTTOM = 0x1,
                HWND_TOPMOST = -1,
                HWND_NOTOPMOST = -2
            }
        }
    }
}
