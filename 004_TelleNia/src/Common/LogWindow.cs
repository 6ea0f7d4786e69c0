using System;
using System.Text;
using System.Windows.Forms;

#pragma warning disable 169

namespace TelleNia.Common
{
    /// <summary>
    /// Summary description for LogWindow.
    /// </summary>
    public class LogWindow : Form
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private Timer refreshTimer;

        #region Fields

        private StringBuilder logBuffer;
        private bool updated = false;
        private System.ComponentModel.IContainer components;
        private Button clearButton;
        private Button saveButton;
        private RichTextBox textBox;

        #endregion

        #region Methods

        /// <summary>
        /// 日志窗口
        /// </summary>
        public LogWindow()
        {
            logBuffer = new StringBuilder();
            InitializeComponent();
        }

        /// <summary>
        /// Timer here is System.Windows.Forms.Timer, so Tick runs on the UI thread and can touch
        /// textBox directly.
        /// </summary>
        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            if (!updated)
                return;
            lock (logBuffer)
            {
                textBox.AppendText(logBuffer.ToString());
                logBuffer.Length = 0;
                updated = false;
            }
            textBox.ScrollToCaret();
        }

        /// <summary>
        /// May be called from any thread: the line waits in logBuffer until the next timer tick.
        /// </summary>
        public void WriteLine(string str)
        {
            lock (logBuffer)
            {
                logBuffer.AppendLine(str);
                updated = true;
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "Log (*.log)|*.log|All files (*.*)|*.*", FileName = "log.log" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    System.IO.File.WriteAllText(dialog.FileName, textBox.Text);
            }
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            textBox.Clear();
        }

        /// <summary>
        /// A modeless form is disposed once it closes, unless e.Cancel is set here.
        /// </summary>
        private void LogWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the user only hides the window, so Log keeps writing to it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void LogWindow_VisibleChanged(object sender, EventArgs e)
        {
            refreshTimer.Enabled = Visible;
        }

        /// <summary>
        /// disposing is false when this is called from the finalizer. Managed members such as
        /// components may only be touched when it is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.refreshTimer = new Timer(this.components);
            this.textBox = new RichTextBox();
            this.clearButton = new Button();
            this.saveButton = new Button();
            this.SuspendLayout();
            // refreshTimer
            this.refreshTimer.Interval = 500;
            this.refreshTimer.Tick += new EventHandler(this.refreshTimer_Tick);
            // textBox
            this.textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox.Location = new System.Drawing.Point(8, 8);
            this.textBox.Size = new System.Drawing.Size(568, 316);
            this.textBox.ReadOnly = true;
            this.textBox.WordWrap = false;
            // clearButton
            this.clearButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.clearButton.Location = new System.Drawing.Point(420, 332);
            this.clearButton.Size = new System.Drawing.Size(75, 23);
            this.clearButton.Text = "Clear";
            this.clearButton.Click += new EventHandler(this.clearButton_Click);
            // saveButton
            this.saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.saveButton.Location = new System.Drawing.Point(501, 332);
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.Text = "Save";
            this.saveButton.Click += new EventHandler(this.saveButton_Click);
            // LogWindow
            this.ClientSize = new System.Drawing.Size(584, 363);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.saveButton);
            this.Text = "Log";
            this.FormClosing += new FormClosingEventHandler(this.LogWindow_FormClosing);
            this.VisibleChanged += new EventHandler(this.LogWindow_VisibleChanged);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
