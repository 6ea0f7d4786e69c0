/*
 * A small form that sends the text box contents through the SocketClient singleton. One button
 * sends the text as UTF-8 bytes via SendData, and the other passes the string itself to
 * SendString.
 */
namespace RenleVia
{
    using J0NetLib;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
#pragma warning disable CS0618 // 类型或成员已过时
    public class FrmTestSocketClient : Form
    {
        private FrmMain _frmMain;
        private IContainer components;
        private TextBox txtSendContent;
        private Button btnSend;
        private Button btnSendToPc;

        public FrmTestSocketClient(FrmMain frmMain)
        {
            this.InitializeComponent();
            this._frmMain = frmMain;
        }

        private void FrmTestSocketClient_Load(object sender, EventArgs e)
        {
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Each click sends the whole text once; empty text gives a zero-length byte array.
            SocketClient.GetInstance().SendData(Encoding.UTF8.GetBytes(this.txtSendContent.Text));
        }

        private void btnSendToPc_Click(object sender, EventArgs e)
        {
            // The string goes over unencoded, leaving any encoding to SendString.
            SocketClient.GetInstance().SendString(this.txtSendContent.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtSendContent = new TextBox();
            this.btnSend = new Button();
            this.btnSendToPc = new Button();
            base.SuspendLayout();
            this.txtSendContent.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtSendContent.Location = new Point(15, 15);
            this.txtSendContent.Multiline = true;
            this.txtSendContent.Name = "txtSendContent";
            this.txtSendContent.Size = new Size(400, 0x66);
            this.txtSendContent.TabIndex = 0;
            this.btnSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSend.Location = new Point(0x143, 0x77);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(0x4b, 0x17);
            this.btnSend.TabIndex = 1;
            this.btnSend.Text = "发送";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.btnSendToPc.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSendToPc.Location = new Point(0x192, 0x77);
            this.btnSendToPc.Name = "btnSendToPc";
            this.btnSendToPc.Size = new Size(0x4b, 0x17);
            this.btnSendToPc.TabIndex = 2;
            this.btnSendToPc.Text = "发送(Pc)";
            this.btnSendToPc.UseVisualStyleBackColor = true;
            this.btnSendToPc.Click += new EventHandler(this.btnSendToPc_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x230, 0x118);
            base.Controls.Add(this.btnSendToPc);
            base.Controls.Add(this.btnSend);
            base.Controls.Add(this.txtSendContent);
            this.DoubleBuffered = true;
            base.Name = "FrmTestSocketClient";
            base.ShowInTaskbar = false;
            this.Text = "FrmTestSocketClient";
            base.Load += new EventHandler(this.FrmTestSocketClient_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
#pragma warning restore CS0618 // 类型或成员已过时
}
