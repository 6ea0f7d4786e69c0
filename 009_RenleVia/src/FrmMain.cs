using System;
using System.Windows.Forms;
using RenleVia.Event;
using RenleVia.Tm.Bean;
using RenleVia.Tm.Common;

namespace RenleVia
{
    /// <summary>
    /// The main window: hosts the blackboard, starts the program's parts and opens its screens.
    /// </summary>
    public class FrmMain : Form
    {
        private readonly TmContext _tmContext = new TmContext { ServerPort = TmConstants.SOCKET_PORT, WebServerPort = TmConstants.WEB_PORT };

        /// <summary>
        /// An upload of a record has ended (UploadFactory), raised on the window's thread.
        /// </summary>
        public event EventHandler<RecordUploadCompleteEventArgs> RecordUploadComplete;

        private SoundRecPlayer _soundRecPlayer;

        public FrmMain()
        {
            Text = "WeiKe";
            Width = 1024;
            Height = 700;
            StartPosition = FormStartPosition.CenterScreen;

            // The Tm phone link: its protocol and web servers run while the window is open.
            _tmContext.StartServers();
            FormClosed += (sender, e) => _tmContext.StopServers();

            // The screens that nothing else opens, one button each.
            FlowLayoutPanel screens = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            screens.Controls.Add(ScreenButton("下课倒计时", () => new FrmCountdown(600).Show()));
            screens.Controls.Add(ScreenButton("桌面", () => new FrmDesktop().Show()));
            screens.Controls.Add(ScreenButton("聚光灯", () => new FrmSpotlight().Initialize()));
            screens.Controls.Add(ScreenButton("加载", ShowLoading));
            screens.Controls.Add(ScreenButton("上传", () => { new FrmUploadingWait(this).Show(this); UploadFactory.Instance.StartUploadLocalLocus(); }));
            screens.Controls.Add(ScreenButton("Socket", () => new FrmTestSocketClient(this).Show()));
            Button record = new Button { Text = "录音", AutoSize = true };
            record.Click += (sender, e) => RecordOrPlay(record);
            screens.Controls.Add(record);
            Controls.Add(screens);
            UploadFactory.Instance.TestEventChanged += (sender, e) => BeginInvoke(new Action(() =>
            {
                if (RecordUploadComplete != null)
                    RecordUploadComplete(this, (RecordUploadCompleteEventArgs)e);
            }));
        }

        private static Button ScreenButton(string text, Action open)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += (sender, e) => open();
            return button;
        }

        /// <summary>
        /// First click records from the microphone, the second stops and plays the recording back.
        /// </summary>
        private void RecordOrPlay(Button button)
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "WeiKe.rec");
            if (_soundRecPlayer == null)
            {
                _soundRecPlayer = new SoundRecPlayer(file);
                _soundRecPlayer.SoundInitial();
                _soundRecPlayer.SoundRecord();
                button.Text = "停止录音";
                return;
            }
            _soundRecPlayer.SoundRecStop();
            _soundRecPlayer.SoundPlay();
            button.Text = "播放 " + new System.IO.FileInfo(file).Length / 1024 + " KB";
            SoundRecPlayer playing = _soundRecPlayer;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                if (!playing.SoundPlayEnded())
                    return;
                timer.Dispose();
                playing.SoundPlayDispose();
                button.Text = "录音";
            };
            timer.Start();
            _soundRecPlayer = null;
        }

        /// <summary>
        /// The loading overlay over this window, its progress going to 100 in a few seconds.
        /// </summary>
        private void ShowLoading()
        {
            FrmLoadingWait.StartLoad(this, 100, "加载中", "0%");
            new System.Threading.Thread(() =>
            {
                for (int i = 1; i <= 100; i++)
                {
                    System.Threading.Thread.Sleep(50);
                    FrmLoadingWait.AddProgressValue(1, i + "%");
                }
                FrmLoadingWait.EndLoad();
            }) { IsBackground = true }.Start();
        }
    }
}
