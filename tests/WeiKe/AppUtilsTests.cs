using System;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using BlackBoardControl.Model.Object;
using Entity.Bean;
using RenleVia;
using RenleVia.SQLite;
using RenleVia.Tm.Common;
using Xunit;

namespace Tests.WeiKe
{
    /// <summary>
    /// The app folder is the current directory (AppUtils.GetAppPath): each test that writes there
    /// runs in a fresh temp folder.
    /// </summary>
    internal sealed class TempAppFolder : IDisposable
    {
        private readonly string _old = Directory.GetCurrentDirectory();
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "weike-" + Guid.NewGuid().ToString("N"));

        public TempAppFolder()
        {
            Directory.CreateDirectory(Path);
            Directory.SetCurrentDirectory(Path);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(_old);
            Directory.Delete(Path, true);
        }
    }

    /// <summary>
    /// A board object that is no polyline.
    /// </summary>
    internal sealed class Dot : Object2D
    {
        public override void Render(Graphics argGraphics) { }
        public override bool Contains(PointF argPoint) { return false; }
        public override bool IntersectsWith(RectangleF argRect) { return false; }
    }

    public class AppUtilsTests
    {
        [Fact]
        public void PathsAndUrlsFollowTheIdsAndFoldersAreCreated()
        {
            using (var app = new TempAppFolder())
            {
                string locusPath = AppUtils.GetAndCreateAppLocusIdPath(7);
                Assert.True(Directory.Exists(Path.Combine(app.Path, "uXhCLQtDUr", "Locus", "7")));
                Assert.Equal(locusPath + @"\Locus.icw", AppUtils.GetLocusFullFileName(new Locus { LocalLocusId = 7, FileName = "Locus.icw" }));

                // the id file sits in the data folder, which is created, and is no folder itself
                string idFile = AppUtils.GetLocalhostIdFullFileName();
                Assert.Equal(AppUtils.GetAppDataPath() + @"\localhost.id", idFile);
                Assert.False(Directory.Exists(idFile));
            }

            string oldBaseUrl = AppConfig.BaseUrl;
            AppConfig.BaseUrl = "http://127.0.0.1:8080";
            try
            {
                Assert.Equal("http://127.0.0.1:8080/api_sync/u1", AppUtils.GetWebsiteSyncDataUrl("u1"));
                Assert.Equal("http://127.0.0.1:8080/upload_location?file_size=12&user_id=u1", AppUtils.GetWebsiteUploadLocusUrl(12, "u1"));
                Assert.Equal("http://127.0.0.1:8080/board/TextEditor?from=a+b%26c", AppUtils.GetWebsiteTextEditorFullFileName("a b&c"));

                Assert.True(AppUtils.IsNetworkAvailable());
            }
            finally
            {
                AppConfig.BaseUrl = oldBaseUrl;
            }
        }

        [Fact]
        public void MarkersTempFolderAndLogFollowTheAppFolder()
        {
            using (var app = new TempAppFolder())
            {
                Assert.False(AppUtils.IsWacomDriverInstalled());
                AppUtils.UpdateWacomDriverInstalled();
                Assert.True(AppUtils.IsWacomDriverInstalled());

                Directory.CreateDirectory(AppUtils.GetAppTempPath() + @"\sub");
                AppUtils.DeleteAppTempPath();
                Assert.False(Directory.Exists(Path.Combine(app.Path, "temp")));
                AppUtils.DeleteAppTempPath();

                bool withLog = AppConfig.WithLog;
                try
                {
                    AppConfig.WithLog = true;
                    AppUtils.LogSetting();
                    LogUtil.GetCrashLogger().Error("GetScaledSize round{0}", 3);
                    Assert.Contains("GetScaledSize round3", File.ReadAllText(Path.Combine(app.Path, "uXhCLQtDUr", "Crash", "Crash.log")));
                }
                finally
                {
                    AppConfig.WithLog = false;
                    AppUtils.LogSetting();
                    AppConfig.WithLog = withLog;
                }
                LogUtil.GetCrashLogger().Error("not written");
            }
        }

        [Fact]
        public void DeleteLocusRemovesItsRowAndFolder()
        {
            using (new TempAppFolder())
            {
                string path = AppUtils.GetAndCreateAppLocusIdPath(3);
                DBManager.instance();
                var conn = new SQLiteConnection("Data Source=" + AppUtils.GetDatabaseFullFileName());
                conn.Open();
                new SQLiteCommand("insert into Locus(LocalLocusId) values(3)", conn).ExecuteNonQuery();
                AppUtils.DeleteLocus(new Locus { LocalLocusId = 3 });
                Assert.False(Directory.Exists(path));
                Assert.Equal(0L, new SQLiteCommand("select count(*) from Locus", conn).ExecuteScalar());
                conn.Close();
            }
        }

        private static Object2DPolyline Line(float y)
        {
            return new Object2DPolyline(null, new[] { new PointF(0, y), new PointF(10, y), new PointF(20, y + 5) }, Color.Red, 2);
        }

        [Fact]
        public void FindObjectKeepsThePolylinePickedBeforeElseTakesTheLastOtherObject()
        {
            IObject2D last = Line(1);
            IObject2D again = Line(1);
            var found = new System.Collections.Generic.List<IObject2D> { Line(9), again };
            Assert.Same(again, AppUtils.FindObject(found, ref last));

            found.Remove(again);
            Assert.Null(AppUtils.FindObject(found, ref last));

            last = null;
            var dot = new Dot();
            found.Add(dot);
            found.Add(Line(3));
            Assert.Same(dot, AppUtils.FindObject(found, ref last));
            Assert.Same(dot, last);
            Assert.True(Line(1).Contains(new PointF(5, 1)));
        }

        [Fact]
        public void ClipboardGetsTheFileToPaste()
        {
            bool set = false;
            string[] files = null;
            var thread = new System.Threading.Thread(() =>
            {
                set = AppUtils.ClipboardSetData("/tmp/board.png");
                files = System.Windows.Forms.Clipboard.GetFileDropList().Cast<string>().ToArray();
            });
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            thread.Join();
            Assert.True(set);
            Assert.Equal(new[] { "/tmp/board.png" }, files);
        }

        private static Bitmap NoisyImage()
        {
            var random = new Random(1);
            var image = new Bitmap(200, 200);
            for (int x = 0; x < 200; x++)
                for (int y = 0; y < 200; y++)
                    image.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
            return image;
        }

        [Fact]
        public void CompressJpegMakesTheImageSmallerAndKeepsTheQualityAsked()
        {
            using (var image = NoisyImage())
            {
                byte[] best = AppUtils.ImageToByteArray(image, ImageFormat.Png);
                byte[] compressed = AppUtils.CompressJpeg(best);
                Assert.True(compressed.Length < best.Length);
                using (var ms = new MemoryStream(compressed))
                using (var decoded = Image.FromStream(ms))
                {
                    Assert.Equal(ImageFormat.Jpeg.Guid, decoded.RawFormat.Guid);
                    Assert.Equal(200, decoded.Width);
                }

                var jpeg = ImageCodecInfo.GetImageEncoders().First(e => e.FormatID == ImageFormat.Jpeg.Guid);
                Func<long, EncoderParameters> quality = q => new EncoderParameters(1) { Param = { [0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, q) } };
                Assert.True(AppUtils.CompressJpeg(image, jpeg, quality(20)).Length < AppUtils.CompressJpeg(image, jpeg, quality(90)).Length);
            }
        }

        [Fact]
        public void EncryptedTextDecryptsBack()
        {
            string cipher = AppUtils.Encrypt("课堂 lesson 42");
            Assert.NotEqual("课堂 lesson 42", cipher);
            Assert.Equal("课堂 lesson 42", AppUtils.Decrypt(cipher));
            Assert.NotEqual(cipher, AppUtils.Encrypt("课堂 lesson 42", "0123456789abcdef0123456789abcdef"));
        }

        [Fact]
        public void DongleIdsAreReadFromTheDevicePath()
        {
            var dvi = new DEV_BROADCAST_DEVICEINTERFACE { dbcc_name = @"\\?\USB#VID_2047&PID_03E0#6&2f4a0e1&0&2#{a5dcbf10-6530-11d2-901f-00c04fb951ed}" };
            int vendorId, productId;
            Assert.True(AppUtils.GetDeviceVendorAndProductId(dvi, out vendorId, out productId));
            Assert.Equal(0x2047, vendorId);
            Assert.Equal(0x03E0, productId);
            Assert.True(AppUtils.IsRobotDongle(dvi));

            dvi.dbcc_name = @"\\?\USB#VID_046D&PID_C52B#5&1#{a5dcbf10-6530-11d2-901f-00c04fb951ed}";
            Assert.False(AppUtils.IsRobotDongle(dvi));
            dvi.dbcc_name = @"\\?\HID#ConvertedDevice#7&1#{4d1e55b2-f16f-11cf-88cb-001111000030}";
            Assert.False(AppUtils.IsRobotDongle(dvi));
        }
    }

    public class LocalDatabaseTests
    {
        [Fact]
        public void MicroCourseInsertedGetsItsRowId()
        {
            var db = CysavanSQLiteHelper.Instance;
            var user = new RenleVia.Bean.User { Md5UserId = "u1", UserName = "teacher" };
            int id = db.InsertMicroCourse("a.icw", user, new RenleVia.Bean.MicroCourse { MicroCourseName = "fractions", PaperCount = 2 });
            try
            {
                Assert.True(id > 0);
                Assert.Equal("fractions", db.ExecuteScalar<string>("select LocusName from Locus where LocalLocusId = @Id", new SQLiteParameter("@Id", id)));
                Assert.Equal(1, db.Update("Locus", new System.Collections.Generic.Dictionary<string, object> { { "LocusName", "O'Neil" } }, "LocalLocusId", id));
                Assert.Equal("O'Neil", db.ExecuteScalar<string>("select LocusName from Locus where LocalLocusId = @Id", new SQLiteParameter("@Id", id)));
            }
            finally
            {
                db.ExecuteNonQuery("delete from Locus where LocalLocusId = @Id", new SQLiteParameter("@Id", id));
            }
        }

        [Fact]
        public void TransactionRolledBackLeavesNoRowAndColumnNamesAreUnique()
        {
            using (var app = new TempAppFolder())
            {
                var conn = new SQLiteConnection("Data Source=" + Path.Combine(app.Path, "t.db") + ";Default Timeout=1");
                var tm = new SQLiteTransactionManager(conn);
                tm.BeginTransaction();
                new SQLiteCommand("create table T(Id integer)", conn) { Transaction = tm.Transaction }.ExecuteNonQuery();
                tm.Commit();

                tm.BeginTransaction();
                new SQLiteCommand("insert into T(Id) values(1)", conn) { Transaction = tm.Transaction }.ExecuteNonQuery();
                tm.Rollback();

                // a commit that fails (another connection is reading) leaves the transaction to Rollback
                var reader = new SQLiteConnection("Data Source=" + Path.Combine(app.Path, "t.db"));
                reader.Open();
                new SQLiteCommand("begin", reader).ExecuteNonQuery();
                new SQLiteCommand("select count(*) from T", reader).ExecuteScalar();
                tm.BeginTransaction();
                new SQLiteCommand("insert into T(Id) values(2)", conn) { Transaction = tm.Transaction }.ExecuteNonQuery();
                Assert.ThrowsAny<Exception>(() => tm.Commit());
                Assert.True(tm.IsOpen);
                tm.Rollback();
                Assert.Equal(System.Data.ConnectionState.Closed, conn.State);
                new SQLiteCommand("rollback", reader).ExecuteNonQuery();
                reader.Close();

                conn.Open();
                Assert.Equal(0L, new SQLiteCommand("select count(*) from T", conn).ExecuteScalar());
                conn.Close();
            }

            var columns = new SQLiteColumnList { new SQLiteColumn("Id", ColType.Integer) };
            Assert.Throws<ArgumentException>(() => columns.Add(new SQLiteColumn("Id")));
        }
    }

    public class BackgroundAndTmUtilsTests
    {
        [Fact]
        public void CodeNameGivesItsColourOrImage()
        {
            var factory = BackgroundImageFactory.Instance;
            string def = factory.GetCodeName(-1);
            Assert.True(factory.IsDefault(def));
            Assert.True(factory.IsDefault(factory.GetBackgroundImage("unknown")));
            Assert.True(File.Exists(factory.GetBackgroundImageFullFileName(def)));

            Assert.True(factory.IsBackColor("红色"));
            Assert.True(factory.IsBackColor("AliceBlue"));
            Assert.Equal(Color.Red.ToArgb(), factory.GetColor("红色").ToArgb());
            Assert.Equal("Red", factory.NormalizeCodeName("红色"));
            Assert.False(factory.IsBackColor(def));
        }

        [Fact]
        public void ServerConfigWrittenIsReadBack()
        {
            using (new TempAppFolder())
            {
                Assert.True(TmUtils.UpdateTmServerUserConfig("room 3", "1234", "cache"));
                Assert.Equal("room 3", TmUtils.GetServerDeviceName());
                Assert.True(TmUtils.GetServerUsePassword());
                Assert.Equal("1234", TmUtils.GetServerPassword());
                Assert.Equal(@"cache\BlackBoard", TmUtils.GetServerBoardFileSavePath());

                Assert.True(TmUtils.UpdateTmServerUserConfig("room 3", "", "cache"));
                Assert.False(TmUtils.GetServerUsePassword());

                string deviceId = TmUtils.GetAndCreateServerDeviceId();
                Assert.Equal(32, deviceId.Length);
                Assert.Equal(deviceId, TmUtils.GetAndCreateServerDeviceId());
            }
        }
    }
}
