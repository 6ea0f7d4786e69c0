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
        }

        /// <summary>
        /// Timer here is System.Windows.Forms.Timer, so Tick runs on the UI thread and can touch
        /// textBox directly.
        /// </summary>
        private void refreshTimer_Tick(object sender, EventArgs e)
        {
        }

        public void WriteLine(string str)
        {
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A modeless form is disposed once it closes, unless e.Cancel is set here.
        /// </summary>
        private void LogWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void LogWindow_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// disposing is false when this is called from the finalizer. Managed members such as
        /// components may only be touched when it is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }

        #endregion
    }
}
