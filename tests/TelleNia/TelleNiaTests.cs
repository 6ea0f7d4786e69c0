using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CommonTypes;
using Microsoft.Win32;
using TelleNia.Common;
using TelleNia.Common.SharedMemory;
using TelleNia.Plugin.Shared;
using Xunit;
using PluginUtilities = TelleNia.Plugin.Shared.Utilities;
using Utilities = TelleNia.Common.Utilities;

namespace Tests.TelleNia
{
    /// <summary>
    /// A fresh folder under the temp folder, removed afterwards.
    /// </summary>
    public class TempFolder : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tellenia-" + Guid.NewGuid().ToString("N"));

        public TempFolder()
        {
            Directory.CreateDirectory(Path);
        }

        public string File(string name)
        {
            return System.IO.Path.Combine(Path, name);
        }

        public void Dispose()
        {
            if (Directory.Exists(Path))
                Directory.Delete(Path, true);
        }
    }

    public class UtilsFileAndStringTests
    {
        [Fact]
        public void FilesAreWrittenCopiedAndDeleted()
        {
            using (var temp = new TempFolder())
            {
                var folder = temp.File("a");
                var file = Path.Combine(folder, "one.txt");
                var copy = Path.Combine(folder, "two.txt");

                Assert.True(Utils.CreateFolderIfNotExistSafe(folder));
                Utils.WriteTextSafe(file, "hello", false);
                Utils.FileCopy(file, copy, true);
                // UTF-8 with its byte order mark: 3 + 5 bytes.
                Assert.Equal(8, Utils.GetFileSize(copy));
                Assert.Equal("hello", Utils.ReadText(copy));
                Assert.True(Utils.DeleteFileSafe(file));
                Assert.False(Utils.FileExists(file));

                // CreateDir makes every folder up to the last separator (dbgHelp).
                Assert.True(Utils.CreateDir(temp.File("b") + "/c/d/"));
                Assert.True(Utils.FolderExists(temp.File("b/c/d")));

                Assert.True(Utils.DeleteFolderSafe(folder, true));
                Assert.False(Utils.FolderExists(folder));
            }
        }

        [Fact]
        public void TemporaryFilenameIsAnUnusedPathInTheTempFolder()
        {
            var name = Utilities.GetTemporaryFilename("report.txt");

            Assert.Equal(Path.GetFullPath(Path.GetTempPath()), Path.GetFullPath(Path.GetDirectoryName(name) + "/"));
            Assert.Matches(@"^\d{6}_report\(\d+\)\.txt$", Path.GetFileName(name));
            Assert.False(File.Exists(name));
        }

        [Fact]
        public void StringsAreHashedAndEncoded()
        {
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Utils.Md5("abc"));
            Assert.Equal("ungWv48Bz+pBQUDeXa4iI7ADYaOWF3qctBD/YfIAFa0=", Utils.SHA256("abc"));
            Assert.Equal("中文 text", Utils.Base64Decode(Utils.Base64Encode("中文 text")));
            using (var temp = new TempFolder())
            {
                File.WriteAllText(temp.File("abc.txt"), "abc");
                Assert.Equal(Utils.Md5("abc"), Utils.MD5File(temp.File("abc.txt")));
                // open elsewhere with reading alone shared
                using (new FileStream(temp.File("abc.txt"), FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    Assert.Equal(Utils.Md5("abc"), Utils.MD5File(temp.File("abc.txt")));
                }
            }
        }

        [Fact]
        public void HtmlDecodeGivesBackTheSpacesThatHtmlEncodeWrote()
        {
            var encoded = Utils.HtmlEncode("a <b> & c");

            Assert.Equal("a&nbsp;&lt;b&gt;&nbsp;&amp;&nbsp;c", encoded);
            Assert.Equal("a <b> & c", Utils.HtmlDecode(encoded));
        }

        [Fact]
        public void CompressedMetafileIsUnpacked()
        {
            using (var temp = new TempFolder())
            {
                using (var gzip = new System.IO.Compression.GZipStream(File.Create(temp.File("pic.wmz")), System.IO.Compression.CompressionMode.Compress))
                    gzip.Write(new byte[] { 1, 2, 3 }, 0, 3);
                File.WriteAllText(temp.File("bad.wmz"), "not gzip");

                Assert.True(Utils.WmzToWmf(temp.File("pic.wmz"), temp.File("pic.wmf")));
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(temp.File("pic.wmf")));
                Assert.False(Utils.WmzToWmf(temp.File("bad.wmz"), temp.File("bad.wmf")));
            }
        }

        [Fact]
        public void RelativeTimeCountsDaysAcrossYears()
        {
            Assert.Equal("800天前", Utils.GetStandardDateTime(DateTime.Now.AddDays(-800).ToString("yyyy-MM-dd HH:mm:ss")));
            Assert.Equal("2天前", Utils.GetStandardDateTime(DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd HH:mm:ss")));
        }

        [Fact]
        public void NumbersAndDateTimesAreRecognised()
        {
            Assert.Equal(42, Utils.SafeInt32("42"));
            Assert.Equal(0, Utils.SafeInt32("4.5"));
            Assert.Equal(0, Utils.SafeInt32("99999999999"));
            Assert.True(Utils.IsDateString("2024-05-06 9:30:00"));
            Assert.True(Utils.IsDateString("2024-05-06 15:30:00"));
            Assert.False(Utils.IsDateString("2024-05-06 25:30:00"));
        }

        [Fact]
        public void Base64CheckRejectsStringsWithOtherCharacters()
        {
            Assert.True(Utils.IsBase64String("aGVsbG8="));
            Assert.False(Utils.IsBase64String("hello world!"));
        }

        [Fact]
        public void RetryDelegateRetriesUntilTheAttemptsRunOut()
        {
            var calls = 0;
            Func<int> failOnce = () => ++calls == 1 ? throw new IOException("busy") : calls;

            Assert.Equal(2, Utilities.RetryDelegate(() => failOnce(), 2, 0));
            calls = 0;
            Assert.Throws<IOException>(() => Utilities.RetryDelegate(() => failOnce(), 1, 0));
        }
    }

    public class UtilsHttpTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string baseUrl;
        private int flakyCalls;
        private readonly byte[] file = new byte[300 * 1024];

        public UtilsHttpTests()
        {
            new Random(7).NextBytes(file);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            baseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                var request = context.Request;
                var response = context.Response;
                byte[] body;
                switch (request.Url.AbsolutePath)
                {
                    case "/get":
                        body = Encoding.UTF8.GetBytes("hello " + request.HttpMethod);
                        break;
                    case "/post":
                        using (var reader = new StreamReader(request.InputStream))
                            body = Encoding.UTF8.GetBytes(request.HttpMethod + " " + reader.ReadToEnd());
                        break;
                    case "/flaky":
                        response.StatusCode = ++flakyCalls == 1 ? 500 : 200;
                        body = Encoding.UTF8.GetBytes("ok");
                        break;
                    case "/file":
                        body = file;
                        break;
                    case "/short":
                        response.ContentLength64 = file.Length;
                        response.OutputStream.Write(file, 0, file.Length / 2);
                        response.Abort();
                        continue;
                    case "/chunked":
                        response.SendChunked = true;
                        response.OutputStream.Write(file, 0, file.Length);
                        response.Close();
                        continue;
                    default:
                        response.StatusCode = 404;
                        body = new byte[0];
                        break;
                }
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
                response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        [Fact]
        public void GetPostAndDownloadTalkToTheServer()
        {
            Assert.Equal("hello GET", Utils.HttpGet(baseUrl + "get"));
            Assert.Equal("POST &a=1&b=x", Utils.HttpPost(baseUrl + "post", new NameValueCollection { { "a", "1" }, { "b", "x" } }));

            using (var temp = new TempFolder())
            {
                HttpStatusCode? status;
                using (var output = File.Create(temp.File("file.bin")))
                    Assert.True(Utils.HttpDownload(baseUrl + "file", output, out status));
                Assert.Equal(file, File.ReadAllBytes(temp.File("file.bin")));
            }
        }

        [Fact]
        public void DownloadCutShortFailsAndOneOfUnannouncedLengthIsReadToItsEnd()
        {
            using (var temp = new TempFolder())
            {
                var target = temp.File("short.bin");
                var output = File.Create(target);
                var download = Task.Run(() => { HttpStatusCode? status; return Utils.HttpDownload(baseUrl + "short", output, out status); });
                Assert.True(download.Wait(10000));
                Assert.False(download.Result);
                Assert.False(File.Exists(target));
            }
            var post = Task.Run(() => { var cancel = false; return Utils.HttpPostDownloadStatusCode(baseUrl + "short", new NameValueCollection(), new MemoryStream(), ref cancel); });
            Assert.True(post.Wait(10000));
            Assert.Null(post.Result);

            var chunked = new MemoryStream();
            HttpStatusCode? chunkedStatus;
            Assert.True(Utils.HttpDownload(baseUrl + "chunked", chunked, out chunkedStatus));
            Assert.Equal(file, chunked.ToArray());
        }

        [Fact]
        public void PostIsRetriedUpToMaxRetryCount()
        {
            Assert.Null(Utils.HttpPost(baseUrl + "flaky", null, 0));
            flakyCalls = 0;
            Assert.Equal("ok", Utils.HttpPost(baseUrl + "flaky", null, 1));
            Assert.Equal(2, flakyCalls);
        }

        [Fact]
        public void DownloadStopsWhenTheCallerCancels()
        {
            var cancel = true;
            HttpStatusCode? status;
            var output = new MemoryStream();

            Assert.True(Utils.HttpDownload(baseUrl + "file", output, out status, ref cancel));
            Assert.Equal(0, output.Length);
        }

        [Fact]
        public void FailedDownloadDeletesItsFile()
        {
            using (var temp = new TempFolder())
            {
                var target = temp.File("missing.bin");
                HttpStatusCode? status;
                var output = File.Create(target);

                Assert.False(Utils.HttpDownload(baseUrl + "missing", output, out status));
                Assert.Equal(HttpStatusCode.NotFound, status);
                Assert.False(File.Exists(target));
            }
        }
    }

    public class UtilsSystemTests
    {
        [Fact]
        public void ProcessIsFoundByNameAndKilled()
        {
            var child = Process.Start(new ProcessStartInfo("sleep", "30") { UseShellExecute = false });
            try
            {
                Assert.Contains(child.Id, Utils.GetProcessIds("slee").Keys);
                Utils.KillProcess(child.Id);
                Assert.True(child.WaitForExit(5000));
            }
            finally
            {
                if (!child.HasExited)
                    child.Kill();
            }
        }

        [Fact]
        public void MacAddressOfTheLocalConnectionIsHex()
        {
            string mac = Utils.GetLocalConnectionMacAddress();
            Assert.Matches("^([0-9A-F]{12})?$", mac);
            // empty only when no interface but loopback is up
            Assert.Equal(mac == "", !NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback));
        }

        [Fact]
        public void RegistryValuesAreWrittenAndReadBack()
        {
            var key = @"Software\TelleNiaTests-" + Guid.NewGuid().ToString("N");
            try
            {
                RegistryAccess.SetValue(RegistryHive.CurrentUser, key, "count", 5);
                Assert.Equal(5, RegistryAccess.GetValue(RegistryHive.CurrentUser, key, "count"));
                Assert.Null(RegistryAccess.GetValue(RegistryHive.CurrentUser, key, "other"));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
            }
        }
    }

    public class ImageUtilsTests
    {
        private static Bitmap Filled(Color color, PixelFormat format = PixelFormat.Format32bppArgb)
        {
            var bitmap = new Bitmap(40, 20, format);
            using (var g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }

        [Fact]
        public void JpegFileIsMeasuredAndRecognised()
        {
            using (var temp = new TempFolder())
            using (var grey = Filled(Color.Gray))
            {
                var file = temp.File("grey.jpg");
                grey.Save(file, ImageFormat.Jpeg);

                Assert.Equal(new Size(40, 20), ImageUtils.GetJpegDimensions(file));
                Assert.Equal(ImageFormat.Jpeg, ImageUtils.GetImageFormat(file));
                Assert.Equal(1, ImageUtils.GetFrameCount(file));
                Assert.True(ImageUtils.IsBlackWhite(file));
                Assert.Equal(Size.Empty, ImageUtils.GetJpegDimensionsSafe(temp.File("none.jpg")));
            }
        }

        [Fact]
        public void ColourAndTransparencyAreDetected()
        {
            using (var red = Filled(Color.Red))
            using (var clear = Filled(Color.Transparent))
            {
                Assert.False(ImageUtils.IsBlackWhite(red));
                Assert.False(ImageUtils.IsContainsTransparent(red));
                Assert.True(ImageUtils.IsContainsTransparent(red, "#FF0000"));
                Assert.True(ImageUtils.IsContainsTransparent(clear));
            }
        }

        [Fact]
        public void CloneSurvivesTheOriginalAndBase64RoundTrips()
        {
            Image original = Filled(Color.Blue);
            var clone = ImageUtils.CloneImage(original);
            ImageUtils.DisposeImage(ref original);

            Assert.Null(original);
            Assert.False(ImageUtils.IsDisposed(clone));
            using (var back = Utils.Base64ToImage(Utils.ImageToBase64(clone, ImageFormat.Png)))
                Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)back).GetPixel(5, 5).ToArgb());
            clone.Dispose();
            Assert.True(ImageUtils.IsDisposed(clone));
        }
    }

    public class LogTests
    {
        [Fact]
        public void LogFileGetsTimestampedLines()
        {
            using (var temp = new TempFolder())
            {
                var file = temp.File("logs/app.log");
                Log.AddTraceListener(file);
                try
                {
                    Log.Write("copied {0} files", 3);
                    Log.Indent();
                    Log.Write(new InvalidOperationException("boom"));
                    Log.Unindent();
                }
                finally
                {
                    Log.RemoveTraceListener();
                }

                // other parts' background threads may log meanwhile: only this test's lines count
                var lines = Array.FindAll(File.ReadAllLines(file), l => l.Contains("copied") || l.Contains("boom"));
                Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} Info: copied 3 files$", lines[0]);
                Assert.Matches(@"^\S+ \S+ \tError: System.InvalidOperationException: boom", lines[1]);
            }
        }

        [Fact]
        public void LinesBelowTheLevelAreLeftOut()
        {
            using (var temp = new TempFolder())
            {
                var file = temp.File("app.log");
                Log.AddTraceListener(file);
                Log.Level = LogLevel.Error;
                try
                {
                    Log.Write("not written");
                    Log.Write(LogLevel.Error, () => "written");
                }
                finally
                {
                    Log.Level = LogLevel.Trace;
                    Log.RemoveTraceListener();
                }

                var lines = Array.FindAll(File.ReadAllLines(file), l => l.Contains("written"));
                Assert.Single(lines);
                Assert.EndsWith("Error: written", lines[0]);
            }
        }
    }

    public class MethodResultTests
    {
        [Fact]
        public void ResultReportsWhatWasSet()
        {
            var failed = new MethodResult { Status = 3, Message = "open failed" };
            var kept = new MethodResult(true, 111, "recorded");

            Assert.False(failed.IsSuccess);
            Assert.Equal("Failure (3): open failed", failed.ToString());
            Assert.True(kept.IsSuccess);
            Assert.Equal(111, kept.Status);
            Assert.Equal("recorded", kept.Message);
            Assert.True(MethodResult.Ok().IsSuccess);
            Assert.Equal(0, MethodResult.Ok().Status);
        }
    }

    public class ThreadAndStreamTests
    {
        [Fact]
        public void BackgroundWorkReturnsItsValueOrError()
        {
            Assert.Equal(42, ThreadOperations.RunMethodAsyncAndBlock(() => 42));

            var error = Assert.ThrowsAny<Exception>(() => ThreadOperations.RunMethodAsyncAndBlock<int>(() => throw new IOException("disk")));
            Assert.IsType<IOException>(error.InnerException);

            Exception reported = null;
            var done = new ManualResetEvent(false);
            ThreadOperations.RunMethodAsync(() => throw new IOException("late"), ex =>
            {
                reported = ex;
                done.Set();
            });
            Assert.True(done.WaitOne(5000));
            Assert.Equal("late", reported.Message);
        }

        [Fact]
        public void StoppedHandleReturnsNothing()
        {
            var handle = ThreadOperations.RunMethodAsync(() =>
            {
                Thread.Sleep(30000);
                return 1;
            });

            Assert.False(handle.IsStopped);
            handle.Stop();
            Assert.True(handle.IsStopped);
            Assert.Equal(0, handle.WaitForReturn(1000));
        }

        [Fact]
        public void TransferReportsProgressAndStopsOnCancel()
        {
            var source = new MemoryStream(new byte[200000]);
            var target = new MemoryStream();
            var cancel = new Progress.CancelContext();
            long last = 0;

            StreamUtilities.Transfer(source, target, 1, (copied, total) =>
            {
                last = copied;
                cancel.IsCanceled = true;
            }, cancel);

            Assert.Equal(81920, target.Length);
            Assert.Equal(81920, last);

            source.Position = 0;
            target = new MemoryStream();
            StreamUtilities.Transfer(source, target);
            Assert.Equal(200000, target.Length);
            Assert.Throws<EndOfStreamException>(() => StreamUtilities.Transfer(new MemoryStream(new byte[10]), new MemoryStream(), 20, 8));
        }

        [Fact]
        public void CircularQueueIsFilledAndDrainedInOrder()
        {
            using (var queue = new SharedCircularQueue<int>("tellenia-queue-" + Guid.NewGuid().ToString("N"), 3))
            {
                Assert.True(queue.Open());
                Assert.True(queue.IsEmpty);
                queue.Enqueue(1);
                queue.Enqueue(2);
                queue.Enqueue(3);
                Assert.True(queue.IsFull);
                Assert.Throws<InvalidOperationException>(() => queue.Enqueue(4));

                queue.AllowOverwrite = true;
                queue.Enqueue(4);
                Assert.Equal(2, queue.Dequeue());
                Assert.Equal(3, queue.Dequeue());
                Assert.Equal(4, queue.Dequeue());
                Assert.True(queue.IsEmpty);
                Assert.Throws<InvalidOperationException>(() => queue.Dequeue());
            }
        }
    }

    public class PluginTests
    {
        [Fact]
        public void PluginVersionIsTracked()
        {
            var plugin = PluginInformation.Instance;
            var last = plugin.LastPluginVersion;
            try
            {
                plugin.LastPluginVersion = plugin.CurrentVersion;
                Assert.False(plugin.HasUpgraded());
                plugin.LastPluginVersion = new Version(0, 9);
                Assert.True(plugin.HasUpgraded());
            }
            finally
            {
                plugin.LastPluginVersion = last;
            }
        }

        [Fact]
        public void WpsToPdfRunsTheHelperAndReturnsItsAnswer()
        {
            using (var temp = new TempFolder())
            {
                // "3" is WpsHelper's own WPS→PDF command; this machine has no WPS, so the helper
                // answers "0:1/<not installed>".
                var result = PluginUtils.KingsoftOfficeToPdf(temp.File("in file.doc"), temp.File("out file.pdf"), "3", null);

                Assert.False(result.IsSuccess);
                Assert.Equal(1, result.Status);
                Assert.NotEmpty(result.Message);
            }
        }

        [Fact]
        public void ArgumentsWithSpacesReachTheHelperWhole()
        {
            using (var temp = new TempFolder())
            {
                var resultFile = temp.File("result dir/out file.txt");
                var output = PluginUtils.StartConvertProcess(PluginUtils.GetWpsHelperFullFileName(), new[] { "3", resultFile });

                Assert.Contains("args[1] = " + resultFile, output);
                Assert.Equal("1:invalid parameter", File.ReadAllText(resultFile));
            }
        }

        [Fact]
        public void PropertyValueIsComputedForEveryCode()
        {
            Assert.Equal(9, PluginUtilities.CalculatePropertyValue(9, 0));
            for (var code = 1; code < 16; code++)
                Assert.InRange(PluginUtilities.CalculatePropertyValue(9, code), 0, 31);
        }
    }
}
