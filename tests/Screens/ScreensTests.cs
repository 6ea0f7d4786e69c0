using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Entity.History;
using RenleVia;
using RenleVia.Api;
using RenleVia.Components;
using RenleVia.Controls;
using RenleVia.Event;
using RenleVia.Properties;
using RenleVia.Test;
using Util;
using Xunit;

namespace Tests.Screens
{
    /// <summary>
    /// The screens that FrmMain opens, run as the program runs them (under Xvfb).
    /// </summary>
    public class ScreensTests
    {
        /// <summary>
        /// Runs the window messages until the condition holds or the time is up.
        /// </summary>
        internal static bool Pump(int milliseconds, Func<bool> until)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (until())
                    return true;
                Thread.Sleep(20);
            }
            return until();
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void CountdownShowsMinutesAndSecondsEachSecond()
        {
            using (var form = new FrmCountdown(65))
            {
                form.Show();
                var label = form.Controls.Find("timeLabel", true).Single();
                Assert.True(Pump(3000, () => label.Text == "01:04"));
                Assert.True(Pump(3000, () => label.Text == "01:03"));
            }
        }

        [Fact]
        public void DesktopMenuOnRightClickAndCtrlDShowsOnlyDesktops()
        {
            using (var other = new Form())
            using (var desktop = new FrmDesktop())
            {
                other.Show();
                desktop.Show();
                Pump(200, () => false);
                global::Locales.LanguageResources.SetCulture(new System.Globalization.CultureInfo("en-US"));
                try
                {
                    Assert.Equal("Desktop", desktop.Text);
                    Assert.Equal("Close", ((ContextMenuStrip)typeof(FrmDesktopMenu).GetField("_menu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(FrmDesktopMenu.Instance)).Items["itemClose"].Text);
                }
                finally
                {
                    global::Locales.LanguageResources.SetCulture(new System.Globalization.CultureInfo("zh-CN"));
                }
                Raise(desktop.Controls.Find("dbcBg", true).Single(), "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
                Assert.True(Pump(2000, () => FrmDesktopMenu.Instance.Visible));

                Raise(desktop, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.D));
                Pump(200, () => false);
                Assert.False(other.Visible);
                Assert.True(desktop.Visible);
            }
        }

        [Fact]
        public void DesktopForegroundCheckRunsOnlyWhileTheWindowIsVisible()
        {
            using (var desktop = new FrmDesktop())
            {
                Func<Thread> check = () => (Thread)typeof(FrmDesktop).GetField("_checkForcegroundThread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(desktop);
                desktop.Show();
                Assert.True(check().IsAlive);
                desktop.Hide();
                Assert.Null(check());
            }
        }

        [Fact]
        public void SpotlightDimsAllButTheDraggedRectangleAndExitRaisesWorkCompleted()
        {
            ApiContext.GetInstance().Login = true;
            var completed = new List<SpotlightWorkCompletedEventArgs>();
            var form = new FrmSpotlight();
            form.WorkCompleted += (sender, e) => completed.Add(e);
            form.Initialize();
            Pump(300, () => false);
            Bitmap Layer() => (Bitmap)typeof(FrmSpotlight).GetField("m_bmpLayerShow", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

            var box = form.Controls.Find("imageProcessBox1", true).Single();
            Raise(box, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 30, 0));
            Raise(box, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 120, 90, 0));
            Raise(box, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 220, 130, 0));
            Assert.Equal(new Rectangle(20, 30, 100, 60), completed.Last().SelectedRect);
            Assert.True(completed.Last().IsChanged);
            Assert.Equal(0, Layer().GetPixel(70, 60).A);
            Assert.Equal(IccConfigHelper.ST_ShadowColor.A, Layer().GetPixel(300, 300).A);

            // lamp off: the screen is no longer dimmed around it
            form.CloseLamp();
            Pump(300, () => false);
            Assert.Equal(10, Layer().GetPixel(300, 300).A);

            // a close by the user is cancelled: the overlay stays open with its layers
            form.Close();
            Assert.False(form.IsDisposed);
            Assert.Equal(10, Layer().GetPixel(300, 300).A);

            completed.Clear();
            form.ExitMe(new SpotlightWorkCompletedEventArgs { IsSpotlightPanel = true });
            Assert.True(form.IsDisposed);
            Assert.True(completed.Single().IsSpotlightPanel);
            IccConfigHelper.ST_IsUseSpotlight = false;
        }

        [Fact]
        public void SpotlightHandleResizesAndBodyMovesTheRectangle()
        {
            var lib = new RenleVia.Lib.Spotlight.SpotlightToolbarLib { ST_SelectRect = new Rectangle(100, 100, 200, 100), ST_ScreenWidth = 1000, ST_ScreenHeight = 800 };
            var point = Point.Empty;
            lib.MouseDown(300, 200, MouseButtons.Left, ref point, WasherType.RectAnyButton, WasherType.NormalAnyButton);
            Assert.Equal(WasherType.RectRightBottom, lib.GreenType);
            lib.MouseMove(350, 260, MouseButtons.Left, ref point, null, WasherType.RectAnyButton, WasherType.NormalAnyButton);
            Assert.Equal(new Rectangle(100, 100, 250, 160), lib.ST_SelectRect);
            Assert.True(lib.ST_Resizing);
            lib.MouseUp(350, 260, MouseButtons.Left, ref point, WasherType.RectAnyButton, WasherType.NormalAnyButton);

            lib.MouseDown(200, 150, MouseButtons.Left, ref point, WasherType.RectAnyButton, WasherType.NormalAnyButton);
            Assert.Equal(WasherType.RectAnyButton, lib.GreenType);
            lib.MouseMove(2000, 150, MouseButtons.Left, ref point, null, WasherType.RectAnyButton, WasherType.NormalAnyButton);
            Assert.Equal(new Point(999, 150), point);
            Assert.Equal(new Rectangle(899, 100, 250, 160), lib.ST_SelectRect);
        }

        [Fact]
        public void LoadingOverlayShowsProgressAndEndsFromAnotherThread()
        {
            using (var owner = new Form())
            {
                owner.Show();
                FrmLoadingWait.StartLoad(owner, 10, "loading", "0");
                Assert.True(Pump(5000, () => Application.OpenForms.OfType<FrmLoadingWait>().Any(f => f.Visible)));
                FrmLoadingWait.SetProgress(4);
                FrmLoadingWait.AddProgressValue(3);
                Assert.Equal(7, FrmLoadingWait.CurrentProgressValue);

                Assert.True(Task.Run(() => FrmLoadingWait.EndLoad()).Wait(5000));
                Assert.True(Pump(5000, () => !Application.OpenForms.OfType<FrmLoadingWait>().Any()));
                Assert.Equal(0, FrmLoadingWait.CurrentProgressValue);
            }
        }

        [Fact]
        public void LoadingOverlayEndedRightAfterItsStartCloses()
        {
            using (var owner = new Form())
            {
                owner.Show();
                FrmLoadingWait.StartLoad(owner, 10);
                FrmLoadingWait.EndLoad();
                Pump(1000, () => false);
                Assert.False(Application.OpenForms.OfType<FrmLoadingWait>().Any());
            }
        }

        [Fact]
        public void EndingTheOverlayOfNewInstanceKeepsTheCallersLoop()
        {
            var loopWentOn = false;
            var thread = new Thread(() =>
            {
                using (var main = new Form())
                {
                    main.Shown += (sender, e) =>
                    {
                        FrmLoadingWait.NewInstance(main).Show(main);
                        FrmLoadingWait.EndLoad();
                        if (!main.IsDisposed)
                            main.BeginInvoke(new Action(() => { loopWentOn = true; main.Close(); }));
                    };
                    Application.Run(main);
                }
            });
            thread.Start();
            Assert.True(thread.Join(10000));
            Assert.True(loopWentOn);
            Assert.False(Application.OpenForms.OfType<FrmLoadingWait>().Any());
        }

        [Fact]
        public void F3ClosesTheLoadingOverlayAndLaterCallsFindNone()
        {
            using (var owner = new Form())
            {
                owner.Show();
                FrmLoadingWait.StartLoad(owner, 10);
                FrmLoadingWait overlay = null;
                Assert.True(Pump(5000, () => (overlay = Application.OpenForms.OfType<FrmLoadingWait>().FirstOrDefault(f => f.Visible)) != null));
                overlay.Invoke(new Action(() => Raise(overlay, "OnKeyDown", new KeyEventArgs(Keys.F3))));
                Assert.True(Pump(5000, () => overlay.IsDisposed));
                FrmLoadingWait.AddProgressValue(1);
                FrmLoadingWait.EndLoad();
            }
        }

        [Fact]
        public void UploadingDialogClosesOnRecordUploadComplete()
        {
            var frmMain = (FrmMain)FormatterServices.GetUninitializedObject(typeof(FrmMain));
            var dialog = new FrmUploadingWait(frmMain);
            dialog.Show();
            dialog.Close();
            Assert.False(dialog.IsDisposed);

            var raise = (EventHandler<RecordUploadCompleteEventArgs>)typeof(FrmMain).GetField("RecordUploadComplete", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frmMain);
            raise(frmMain, new RecordUploadCompleteEventArgs(new RecordUploadFile { IsSocketRecord = true }));
            Assert.True(dialog.IsDisposed);
        }

        [Fact]
        public void SocketClientSendsTheTextToTheAddressOfTheSettings()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Settings.Default.SocketClientHost = "127.0.0.1";
            Settings.Default.SocketClientPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            using (var form = new FrmTestSocketClient(null))
            {
                form.Show();
                form.Controls.Find("txtSendContent", true).Single().Text = "你好 board";
                ((Button)form.Controls.Find("btnSend", true).Single()).PerformClick();
                using (var client = listener.AcceptTcpClient())
                {
                    var buffer = new byte[64];
                    int read = client.GetStream().Read(buffer, 0, buffer.Length);
                    Assert.Equal("你好 board", Encoding.UTF8.GetString(buffer, 0, read));
                }
            }
            J0NetLib.SocketClient.GetInstance().Close();
            listener.Stop();
        }

        [Fact]
        public void SoundRecordsToTheFileAndPlaysItBack()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            var first = new SoundRecPlayer(Path.Combine(folder, "a.rec"));
            Assert.True(first.SoundInitial().IsSuccess);
            Assert.Equal(SoundRecState.RECORD_SUCCESS, first.SoundRecord());
            Thread.Sleep(700);
            first.SoundRecStop();
            var second = new SoundRecPlayer(Path.Combine(folder, "b.rec"));
            second.SoundInitial();
            second.SoundRecord();
            Thread.Sleep(300);
            second.SoundRecStop();

            using (var reader = new NAudio.Wave.WaveFileReader(Path.Combine(folder, "a.rec")))
            using (var later = new NAudio.Wave.WaveFileReader(Path.Combine(folder, "b.rec")))
            {
                Assert.InRange(reader.TotalTime.TotalSeconds, 0.3, 1.5);
                var samples = new byte[200];
                reader.Read(samples, 0, samples.Length);
                Assert.Contains(samples, b => b != 0);
                // the second recording holds only its own sound
                Assert.True(later.TotalTime < reader.TotalTime);
            }

            second.SoundPlay();
            Assert.False(second.SoundPlayEnded());
            Assert.True(SpinWait.SpinUntil(() => second.SoundPlayEnded(), 3000));
            second.SoundPlayDispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ControlBoxButtonsTakeTheirToolTipsInTheLanguage()
        {
            using (var box = new ControlBox())
            {
                var buttons = box.Controls.OfType<DSkin.DirectUI.DuiButton>().ToList();
                Assert.Equal(3, buttons.Count);
                global::Locales.LanguageResources.SetCulture(new System.Globalization.CultureInfo("en-US"));
                try
                {
                    Assert.Equal("Minimize", buttons[0].ToolTipText);
                }
                finally
                {
                    global::Locales.LanguageResources.SetCulture(new System.Globalization.CultureInfo("zh-CN"));
                }
                Assert.Equal("最小化", buttons[0].ToolTipText);
                box.Theme = ControlBox.ControlBoxTheme.White;
                box.ThemeChanged();
                Assert.NotNull(buttons[2].Image);
            }
        }

        [Fact]
        public void CursorWatcherReportsTheCursorHidden()
        {
            var seen = new List<bool>();
            CursorHelper.Instance.CursorVisibleChanged += (sender, e) => { lock (seen) seen.Add(e.CursorVisible); };
            CursorHelper.Instance.StartCursorTestThread();
            Assert.True(SpinWait.SpinUntil(() => { lock (seen) return seen.Count == 1; }, 3000));
            CursorHelper.Instance.HideCursor();
            Assert.True(SpinWait.SpinUntil(() => { lock (seen) return seen.Count == 2; }, 3000));
            CursorHelper.Instance.StopCursorTestThread();
            Assert.Equal(new[] { true, false }, seen);
            Assert.False(CursorHelper.Instance.CursorVisible);
        }
    }

    /// <summary>
    /// UploadFactory's uploads to a local stand-in server at the UploadUrl of the settings.
    /// </summary>
    public class UploadFactoryTests : IDisposable
    {
        private readonly HttpListener _server = new HttpListener();
        private readonly List<byte[]> _received = new List<byte[]>();
        private readonly string _file = Path.GetTempFileName();
        private int _status = 200;

        public UploadFactoryTests()
        {
            string url = "http://127.0.0.1:" + ScreensTests.FreePort() + "/upload/";
            _server.Prefixes.Add(url);
            _server.Start();
            Settings.Default.UploadUrl = url;
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var context = _server.GetContext();
                        var body = new MemoryStream();
                        context.Request.InputStream.CopyTo(body);
                        lock (_received)
                            _received.Add(body.ToArray());
                        context.Response.StatusCode = _status;
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException)
                {
                }
            }) { IsBackground = true }.Start();
            File.WriteAllBytes(_file, Enumerable.Range(0, 150000).Select(i => (byte)i).ToArray());
        }

        public void Dispose()
        {
            _server.Close();
            File.Delete(_file);
            foreach (long id in new long[] { 901, 902, 903, 904 })
                File.Delete(Path.Combine(SourceData.DraftDAL.Instance.DraftPath, id + ".json"));
        }

        private RecordUploadCompleteEventArgs Upload(LocusCloudDraftEntity locus)
        {
            RecordUploadCompleteEventArgs result = null;
            EventHandler done = (sender, e) => result = (RecordUploadCompleteEventArgs)e;
            UploadService.Instance.UploadLoucs = locus;
            UploadFactory.Instance.TestEventChanged += done;
            UploadFactory.Instance.StartUploadLocalLocus();
            SpinWait.SpinUntil(() => result != null, 10000);
            UploadFactory.Instance.TestEventChanged -= done;
            return result;
        }

        [Fact]
        public void UploadsTheLocusFileAndAnotherAfterIt()
        {
            var first = new LocusCloudDraftEntity { LocusId = 901, FileName = _file };
            Assert.Null(Upload(first).uploadFile.Error);
            Assert.Equal(ApiResponseType.Finish, first.ApiResponseType);
            Assert.Equal(File.ReadAllBytes(_file), _received.Single());

            // the upload thread of the first is done, so a second upload starts
            var second = new LocusCloudDraftEntity { LocusId = 902, FileName = _file };
            Assert.Null(Upload(second).uploadFile.Error);
            Assert.Equal(2, _received.Count);
        }

        [Fact]
        public void FailedUploadIsRetriedBelowTheLimitAndStoppedAtIt()
        {
            _status = 500;
            var locus = new LocusCloudDraftEntity { LocusId = 903, FileName = _file };
            Assert.NotNull(Upload(locus).uploadFile.Error);
            // tried twice: both times below the limit of 3
            Assert.Equal(ApiResponseType.Retry, locus.ApiResponseType);
            Assert.Equal(2, locus.RetryCount);

            var spent = new LocusCloudDraftEntity { LocusId = 904, FileName = _file, RetryCount = 3 };
            Upload(spent);
            Assert.Equal(ApiResponseType.StopHttpRequest, spent.ApiResponseType);
            Assert.Equal(3, spent.RetryCount);
        }
    }
}
