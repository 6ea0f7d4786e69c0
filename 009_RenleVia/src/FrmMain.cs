using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BlackBoardControl;
using BlackBoardControl.Controller;
using BlackBoardControl.Model;
using J0NoteNet;
using RenleVia.Event;
using RenleVia.Robot;
using RenleVia.Wacom;
using RenleVia.Wacom.Pendo;
using RenleVia.Tm.Bean;
using RenleVia.Tm.Common;

namespace RenleVia
{
    /// <summary>
    /// The main window: hosts the blackboard, starts the program's parts and opens its screens.
    /// </summary>
    public class FrmMain : Form
    {
        private readonly TmContext _tmContext = new TmContext { ServerDeviceId = TmUtils.GetAndCreateServerDeviceId(), ServerPort = TmConstants.SOCKET_PORT, WebServerPort = TmConstants.WEB_PORT };
        private readonly IDocument _document = Document.CreateDocument(new Size(1024, 700));
        private readonly TransparentWorkbench _board = new TransparentWorkbench();
        private readonly RobotDevice _robotDevice = new RobotDevice();
        private readonly PendoDeviceHelper _pendoDevice = new PendoDeviceHelper();
        private readonly ComSerialPort.ComSerialPort _sehoDevice = new ComSerialPort.ComSerialPort();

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

            // The blackboard: the first page of a new document, drawn with the black medium pen.
            _board.Dock = DockStyle.Fill;
            _board.BackColor = Color.White;
            _board.Paper = _document.PapersInternal[0];
            _board.Mode = ControllerMode.DrawPen;
            _board.PenColor = PenColorFactory.Instance.GetPenColorByName("黑色").Color;
            _board.PenWidth = PenWidthFactory.Instance.GetPenWidth("medium").Width;
            _board.EraserWidth = EraserWidthFactory.Instance.GetEraserWidth("迷你").Width;
            Controls.Add(_board);

            // The web side's drawing card writes on the blackboard's page.
            // Its card messages go out as the local device's (LocalDeviceId).
            GciDeviceHelper.GciPadController.Model = new GciDeviceHelper.GciPadModel { CurrentPaper = new GciDeviceHelper.GciPaper((Paper)_board.Paper),
                CardApDevice = new GciDeviceHelper.GciCardApDevice { DeviceId = ToaToiDeviceHelper.AppSettingsHelper.Instance.LocalDevice.DeviceId } };

            // The pen devices: the known pens' ids, and the Robot pen's dongle when it is plugged in.
            PendoDeviceFactory.Instance.LoadDeviceIdData();
            WacomDeviceFactory.Instance.LoadDeviceIdData();
            IntPtr dongle = J0NoteNetApi.CreateJ0DongleObject();
            if (dongle != IntPtr.Zero) _robotDevice.UsbDeviceConnect(dongle);
            // While the dongle is connected, the Robot pen writes on the blackboard.
            RobotPenWriter robotPenWriter = new RobotPenWriter(_robotDevice, _board);
            Timer robotPenTimer = new Timer { Interval = 100 };
            robotPenTimer.Tick += (sender, e) => robotPenWriter.Poll();
            robotPenTimer.Start();

            // The Tm phone link: its protocol and web servers run while the window is open.
            _tmContext.StartServers();

            // The network check, raising NetworkStatusChanged when the network comes or goes.
            Test.NetworkHelper.Instance.StartNetConnTestThread();

            // The WebSocket link to the web side, when a URL is configured (WebSocketUrl).
            if (!string.IsNullOrEmpty(Session.WSUrl))
            {
                WebSocketHelper.Instance.OpenWebSocket(Session.WSUrl);
            }

            FormClosed += (sender, e) =>
            {
                if (!string.IsNullOrEmpty(Session.WSUrl))
                {
                    WebSocketHelper.Instance.CloseWebSocket();
                    WacomDeviceHelper.BtapDeviceHelper.Instance.Close();
                }
                robotPenTimer.Dispose();
                if (_robotDevice.IsUsbConnected) _robotDevice.UsbDeviceDisconnect();
                if (_pendoDevice.PendoDevice.IsUsbConnected) _pendoDevice.Close();
                _sehoDevice.Close();
                _tmContext.StopServers();
                Test.NetworkHelper.Instance.StopNetConnTestThread();
                _document.Dispose();
            };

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
            // The board's select mode (its right click opens the object menu) and back to the pen.
            Button select = new Button { Text = "选择", AutoSize = true };
            select.Click += (sender, e) =>
            {
                _board.Mode = _board.Mode == ControllerMode.Select ? ControllerMode.DrawPen : ControllerMode.Select;
                select.Text = _board.Mode == ControllerMode.Select ? "画笔" : "选择";
            };
            screens.Controls.Add(select);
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
        /// <summary>
        /// Device arrival and removal: the Robot pen's dongle by its ids, a serial port as a pen dongle when it passes
        /// the dongle's self-test, else as the Seho answer device.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_DEVICECHANGE = 0x0219, DBT_DEVICEARRIVAL = 0x8000, DBT_DEVICEREMOVECOMPLETE = 0x8004, DBT_DEVTYP_PORT = 3, DBT_DEVTYP_DEVICEINTERFACE = 5;
            if (m.Msg == WM_DEVICECHANGE && m.LParam != IntPtr.Zero)
            {
                int change = (int)m.WParam, deviceType = Marshal.ReadInt32(m.LParam, 4);
                if (deviceType == DBT_DEVTYP_DEVICEINTERFACE
                    && AppUtils.IsRobotDongle((DEV_BROADCAST_DEVICEINTERFACE)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_DEVICEINTERFACE))))
                {
                    if (change == DBT_DEVICEARRIVAL && !_robotDevice.IsUsbConnected) _robotDevice.UsbDeviceConnect(J0NoteNetApi.CreateJ0DongleObject());
                    if (change == DBT_DEVICEREMOVECOMPLETE && _robotDevice.IsUsbConnected) _robotDevice.UsbDeviceDisconnect();
                }
                else if (deviceType == DBT_DEVTYP_PORT && change == DBT_DEVICEARRIVAL)
                {
                    string portName = Marshal.PtrToStringAuto(m.LParam + 12);
                    if (!_pendoDevice.Open(portName)) _sehoDevice.Open(portName, 1);
                }
            }
            base.WndProc(ref m);
        }
    }
}
