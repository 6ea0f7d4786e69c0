/*
 * Shows a small wait window with a clock until FrmMain raises RecordUploadComplete, and refuses to
 * close before then. The constructor subscribes to that event and unsubscribes when the form
 * closes. The handler either ends components for a socket record or reports the upload result,
 * then sets _canClose and calls Close, which FormClosing lets through. The timer refreshes the
 * clock each second.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using RenleVia.Components;
using RenleVia.Event;
using RenleVia.Properties;
using RenleVia.Tm;
using Entity;
using J0NetLib;

namespace RenleVia
{
    using RenleVia.Tm.Common;

    public class FrmUploadingWait : DSkin.Forms.DSkinForm
    {
        private readonly FrmMain _frmMain;
        /// <summary>
        /// Set only by the completion handler; until then FormClosing cancels every close, whether
        /// from code or from the user.
        /// </summary>
        private bool _canClose;
        private IContainer components;
        private System.Windows.Forms.Timer timer;
        private DSkin.Controls.DSkinLabel timeLabel;
        private Label messageLabel;

        public FrmUploadingWait(FrmMain frmMain)
        {
            InitializeComponent();
            _frmMain = frmMain;
            _frmMain.RecordUploadComplete += _frmMain_RecordUploadComplete;
            // Unsubscribing on FormClosed stops FrmMain from calling into the closed form.
            FormClosed += (sender, e) => _frmMain.RecordUploadComplete -= _frmMain_RecordUploadComplete;
        }

        private void FrmUploadingWait_Load(object sender, EventArgs e)
        {
        }

        private void FrmUploadingWait_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_canClose)
            {
                e.Cancel = true;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Format "T" with invariant culture gives a 24-hour time such as 14:05:09.
                timeLabel.Text = DateTime.Now.ToString("T", DateTimeFormatInfo.InvariantInfo);
            }
            catch (Exception ex)
            {

            }
        }

        private void _frmMain_RecordUploadComplete(object sender, RecordUploadCompleteEventArgs e)
        {
            // Without an upload file the form stays open, since _canClose is not set.
            if (e.uploadFile == null) return;
            if (e.uploadFile.IsSocketRecord)
            {
                _canClose = true;
                Util.SystemInfo.ExitComponents();
            }
            else
            {
                var ex = (Exception)e.uploadFile?.Error;
                if (ex != null)
                {
                    MessageBox.Show(ex.Message, Resources.MessageToast, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else
                {
                    // Looks for the named file in the RecordList folder under AppSettingsDir. If
                    // it is found and parsed, the course info dialog opens modally, and this
                    // window closes only after that dialog does; a missing file shows a plain
                    // completion message instead.
                    var filePath = Path.Combine($@"{UploadData.AppSettingsDir}\RecordList", e.uploadFile.File);
                    if (File.Exists(filePath))
                    {
                        RecordListToJsonFormat recordListToJsonFormat = Util.FSO.ReadJsonFile<RecordListToJsonFormat>(filePath);
                        if (recordListToJsonFormat != null)
                        {
                            var frmUpdateCoursewareInfo = new FrmUpdateCoursewareInfo(recordListToJsonFormat, true);
                            frmUpdateCoursewareInfo.ShowDialog();
                        }
                    }
                    else
                    {
                        MessageBox.Show("录制完成!", Resources.MessageToast, MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                }
                _canClose = true;
            }
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timeLabel = new DSkin.Controls.DSkinLabel();
            this.messageLabel = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.timeLabel.BackColor = System.Drawing.Color.Transparent;
            this.timeLabel.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.timeLabel.Location = new System.Drawing.Point(0, 53);
            this.timeLabel.Name = "timeLabel";
            this.timeLabel.Size = new System.Drawing.Size(251, 33);
            this.timeLabel.TabIndex = 2;
            this.timeLabel.Text = "dskinLabel1";
            this.timeLabel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(16, 21);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(221, 12);
            this.messageLabel.TabIndex = 3;
            this.messageLabel.Text = "正在上传数据请等待，此过程大约2-3分钟";
            this.timer.Enabled = true;
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(250, 0x69);
            base.ControlBox = false;
            base.Controls.Add(this.messageLabel);
            base.Controls.Add(this.timeLabel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "FrmUploadingWait";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "上传中，请等待";
            base.FormClosing += new FormClosingEventHandler(this.FrmUploadingWait_FormClosing);
            base.Load += new EventHandler(this.FrmUploadingWait_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
