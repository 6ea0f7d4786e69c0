/*
 * Shows a loading overlay, sized and placed over an owner form, on a thread of its own with its
 * own message loop. StartLoad starts that thread; the thread builds the form in CreatFrom, signals
 * the caller once the form is shown, and runs Application.Run until the form closes. All static
 * members work on the one form held in instance. SetProgress and AddProgressValue lock it and
 * marshal bar updates to its thread, and EndLoad, F3 or the form's own closing clear it.
 * NewInstance instead builds a form on the caller's thread and leaves showing it to the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenleVia
{
    public class FrmLoadingWait : Form
    {
        /// <summary>
        /// The thread that runs the overlay's message loop; each StartLoad replaces it.
        /// </summary>
        static System.Threading.Thread waitThread;

        /// <summary>
        /// The current overlay. It is also the lock object for the progress methods and EndLoad.
        /// </summary>
        static FrmLoadingWait instance;
        public static int CurrentProgressValue
        {
            get
            {
                // With no overlay there is no progress, which reads as 0.
                if (instance == null) return 0;
                // Takes the same lock as the progress setters, so this read does not interleave
                // with their updates.
                lock (instance)
                {
                    return instance.progressBar1.Value;
                }
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // These extended styles stop the overlay from taking focus when shown and keep it
                // off the taskbar and the Alt+Tab list.
                CreateParams param = base.CreateParams;

                param.ExStyle |= 0x08000000;   // WS_EX_NOACTIVATE
                param.ExStyle |= 0x00000080;  // WS_EX_TOOLWINDOW
                param.ExStyle &= ~0x00040000;  // ~WS_EX_APPWINDOW

                return param;
            }
        }

        public FrmLoadingWait()
        {
            InitializeComponent();
        }

        #region 公共方法
        /// <summary>
        /// Passes a maxProgress of 0, so the progress panel stays hidden.
        /// </summary>
        public static void StartLoad(Form owner, string message = null)
        {
            StartLoad(owner, 0, message);
        }

        /// <summary>
        /// Returns once the overlay is shown. The overlay is built and run on a new thread, and the
        /// progress panel shows only when maxProgress is above 0.
        /// </summary>
        public static void StartLoad(Form owner, int maxProgress, string message = null, string progressMessage = null)
        {
            // A null or disposed owner returns at once, with no thread and no overlay.
            if(owner == null || owner.IsDisposed) return;
            
            // Waiting for the window lets an EndLoad that follows at once find the overlay.
            var shown = new System.Threading.ManualResetEvent(false);
            // The owner's handle is read here, on the owner's thread, as the overlay thread may not read it.
            IWin32Window ownerWindow = new OwnerWindow { Handle = owner.Handle };
            // This is a foreground thread. It ends when Application.Run returns after the form
            // closes.
            waitThread = new System.Threading.Thread(delegate()
            {
                CreatFrom(owner, message, maxProgress > 0, maxProgress, progressMessage, shown, ownerWindow);               
            });
            waitThread.Start();
            // Blocks until CreatFrom signals, which it does in both of its branches.
            shown.WaitOne();
        }

        public static FrmLoadingWait NewInstance(Form owner, string message = null, bool panelProgressVisible = false,
            string progressMessage = null, int maxProgress = 100)
        {
            // Any existing overlay is closed first, so instance refers to one form at a time.
            if (instance != null)
            {
                EndLoad();
            }

            FrmLoadingWait loading = null;
            // The form is created on the calling thread and is not shown here. Once the caller
            // shows it, the static progress methods and EndLoad act on it. It stays in instance
            // until EndLoad, or a later NewInstance or StartLoad, clears or replaces it.
            instance = loading = new FrmLoadingWait();
            if (owner != null && !owner.IsDisposed)
            {
                loading.Size = owner.Size;
                loading.Location = owner.Location;
            }

            loading.lblProgressMessage.Text = progressMessage;
            loading.panelProgressInfo.Visible = panelProgressVisible;
            // Maximum bounds every later SetProgress call; values above it are ignored there.
            loading.progressBar1.Maximum = maxProgress;
            if(message != null)
            {
                loading.lblMessage.Text = message;
            }

            return loading;
        }

        /// <summary>
        /// Runs on the overlay thread. Settings are applied before Show so the form first appears
        /// already sized over the owner. The shown signal is set before Application.Run, which
        /// keeps processing this thread's messages until the form closes.
        /// </summary>
        private static void CreatFrom(Form owner, string message, bool panelProgressVisible, int maxProgress = 100, string progressMessage = null, System.Threading.EventWaitHandle shown = null, IWin32Window ownerWindow = null)
        {
            if(instance != null)
            {
                EndLoad();
            }

            instance = new FrmLoadingWait();
            // The owner may have been disposed since StartLoad checked it. In that case the
            // waiting caller is released with nothing shown, while instance holds the new unshown
            // form.
            if (owner == null || owner.IsDisposed)
            {
                shown.Set();
            }
            else
            {
                // FormClosed clears instance when the form is closed by any path that does not
                // unhook this handler first.
                instance.FormClosed += instance_FormClosed;
                instance.lblProgressMessage.Text = progressMessage;
                instance.panelProgressInfo.Visible = panelProgressVisible;
                instance.progressBar1.Maximum = maxProgress;
                    instance.Size = owner.Size;
                    instance.Location = owner.Location;
                    if (message != null)
                    {
                        instance.lblMessage.Text = message;
                    }
                    // Show takes the handle wrapper made on the caller's thread as the owner, so
                    // the overlay stays above the owner window.
                    instance.Show(ownerWindow);
                    instance.BringToFront();
                instance.TopMost = true;
                // F3 closes the overlay through instance_KeyDown.
                instance.KeyDown += instance_KeyDown;
                shown.Set();
                System.Windows.Forms.Application.Run(instance);
            }
        }

        /// <summary>
        /// 设置当前进度条值
        /// </summary>
        /// <param name="progressValue"></param>
        /// <param name="message"></param>
        public static void SetProgress(int progressValue, string message = null)
        {
            // Does nothing when there is no overlay or it is disposed. The lock is held while
            // Invoke waits for the overlay thread, so concurrent progress calls run one at a time.
            // A value above Maximum leaves the bar unchanged (Maximum 100, value 120: no change),
            // and a value below the bar's Minimum makes the ProgressBar setter throw. A null
            // message keeps the current text.
            if(instance != null && !instance.IsDisposed)
            {
                lock(instance)
                {
                    if (instance.InvokeRequired)
                    {
                        instance.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                        {
                            if (instance.progressBar1.Maximum >= progressValue)
                            {
                                instance.progressBar1.Value = progressValue;
                            }

                            if (message != null)
                            {
                                instance.lblProgressMessage.Text = message;
                            }
                        }));
                    }
                    else
                    {
                        if (instance.progressBar1.Maximum >= progressValue)
                        {
                            instance.progressBar1.Value = progressValue;
                        }

                        if (message != null)
                        {
                            instance.lblProgressMessage.Text = message;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 增加进度条值
        /// </summary>
        /// <param name="progressAddValue"></param>
        /// <param name="message"></param>
        public static void AddProgressValue(int progressAddValue = 1, string message = null)
        {
            // Adds only when the result stays within Maximum, and does not clamp. At Value 98 and
            // Maximum 100, adding 3 is skipped and the bar stays at 98, while adding 2 reaches
            // 100. A null message keeps the current text.
            if(instance != null && !instance.IsDisposed)
            {
                lock (instance)
                {
                    if (instance.InvokeRequired)
                    {
                        instance.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                        {
                            if (instance.progressBar1.Maximum >= instance.progressBar1.Value + progressAddValue)
                            {
                                instance.progressBar1.Value += progressAddValue;
                            }

                            if (message != null)
                            {
                                instance.lblProgressMessage.Text = message;
                            }
                        }));
                    }
                    else
                    {
                        if (instance.progressBar1.Maximum >= instance.progressBar1.Value + progressAddValue)
                        {
                            instance.progressBar1.Value += progressAddValue;
                        }

                        if (message != null)
                        {
                            instance.lblProgressMessage.Text = message;
                        }
                    }
                }
            }
        }

        private static void instance_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the shared reference so that later calls see no overlay.
            instance = null;
        }

        /// <summary>
        /// The owner as its window handle alone, for showing the overlay from the overlay thread.
        /// </summary>
        private class OwnerWindow : IWin32Window
        {
            public IntPtr Handle { get; set; }
        }

        /// <summary>
        /// KeyDown runs on the overlay thread, so F3 hands the closing to EndLoad on another thread:
        /// this one stays free for a progress call waiting on it with the form locked, and EndLoad
        /// clears instance, so later calls find no overlay. FormClosed is unhooked first, as in EndLoad.
        /// </summary>
        private static void instance_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F3)
            {
                if (instance == null) return;

                instance.FormClosed -= new FormClosedEventHandler(instance_FormClosed);
                instance.TopMost = false;

                new System.Threading.Thread(EndLoad).Start();
            }
        }

        public static void EndLoad()
        {
            // Checked again inside the lock, because another thread may have cleared instance
            // while this one was waiting.
            if (instance == null) return;

            lock (instance)
            {
                if (instance == null) return;

                // Unhooked before closing because the close may run later on the overlay thread,
                // after instance already refers to a newer form, and this handler would then clear
                // that newer form.
                instance.FormClosed -= new FormClosedEventHandler(instance_FormClosed);
                instance.TopMost = false;
                // The form is closed on its own thread: that ends the overlay thread's loop, and a
                // form from NewInstance closes without ending its caller's loop. Calls from other
                // threads are marshalled without waiting: its forms' Dispose locks the form, which
                // this thread holds.
                if (instance.InvokeRequired)
                {
                    instance.BeginInvoke(new Action(instance.Close));
                }
                else
                {
                    instance.Close();
                }

                // Cleared at once, even while the close is still queued, so the next call sees no
                // overlay.
                instance = null;
            }         
        }
        #endregion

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
        /// Designer layout: the picture, the message label and the progress panel have no anchors,
        /// so they keep their relative place when the form is resized to the owner. The panel
        /// starts hidden, and the bar keeps the ProgressBar defaults of 0 to 100 until Maximum is
        /// set.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panelProgressInfo = new System.Windows.Forms.Panel();
            this.lblProgressMessage = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelProgressInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Location = new System.Drawing.Point(168, 96);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(50, 166);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(300, 23);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "正在加载，请稍候...";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblProgressMessage
            // 
            this.lblProgressMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblProgressMessage.Location = new System.Drawing.Point(0, 0);
            this.lblProgressMessage.Name = "lblProgressMessage";
            this.lblProgressMessage.Size = new System.Drawing.Size(300, 20);
            this.lblProgressMessage.TabIndex = 0;
            this.lblProgressMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(0, 24);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(300, 16);
            this.progressBar1.TabIndex = 1;
            // 
            // panelProgressInfo
            // 
            this.panelProgressInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelProgressInfo.BackColor = System.Drawing.Color.Transparent;
            this.panelProgressInfo.Controls.Add(this.lblProgressMessage);
            this.panelProgressInfo.Controls.Add(this.progressBar1);
            this.panelProgressInfo.Location = new System.Drawing.Point(50, 195);
            this.panelProgressInfo.Name = "panelProgressInfo";
            this.panelProgressInfo.Size = new System.Drawing.Size(300, 40);
            this.panelProgressInfo.TabIndex = 2;
            this.panelProgressInfo.Visible = false;
            // 
            // FrmLoadingWait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.panelProgressInfo);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmLoadingWait";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmLoadingWait";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelProgressInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel panelProgressInfo;
        private System.Windows.Forms.Label lblProgressMessage;
        private System.Windows.Forms.Label lblMessage;
        #endregion
    }
}
