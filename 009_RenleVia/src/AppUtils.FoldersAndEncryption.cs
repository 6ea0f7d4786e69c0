using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace RenleVia
{
    /// <summary>
    /// The other half of AppUtils: the folder and marker-file names its paths start from, AES text
    /// encryption, JPEG compression and the small process and folder helpers.
    /// </summary>
    public partial class AppUtils
    {
        /// <summary>
        /// 应用程序根目录
        /// </summary>
        public static string AppPath { get { return GetAppPath(); } }

        /// <summary>
        /// 应用数据目录
        /// </summary>
        public static string AppData { get { return GetAppDataPath(); } }

        /// <summary>
        /// 应用文件目录
        /// </summary>
        public static string AppFile { get { return GetAppFilePath(); } }

        public static string TARootPath { get { return GetTARootPath(); } }

        /// <summary>
        /// Marker files shared with the toolbar, so they sit in the common milefen folder.
        /// </summary>
        public static string FFLockFilePath { get { return GetMilefenAppDataPath() + @"\ff.lock"; } }

        public static string ToolbarHasKtslFilePath { get { return GetMilefenAppDataPath() + @"\toolbar_has_ktsl"; } }

        public static string WacomDriverInstalledFilePath { get { return GetAndCreateAppDataPath() + @"\WacomDriver.installed"; } }

        public static string Office2007SaveAsPdfAndXpsPluginVersion { get { return "2007"; } }

        public static string Office2007SaveAsPdfAndXpsPluginVersionFilePath { get { return GetAndCreateAppDataPath() + @"\Office2007SaveAsPdfAndXpsPlugin.installed"; } }

        /// <summary>
        /// 获取并创建应用文件目录
        /// </summary>
        public static string GetAndCreateAppFilePath()
        {
            string path = GetAppFilePath();
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>
        /// AES加密, 结果为Base64
        /// </summary>
        public static string Encrypt(string plainText, string key)
        {
            using (var aes = CreateAes(key))
            {
                byte[] data = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// AES解密
        /// </summary>
        public static string Decrypt(string cipherText, string key)
        {
            using (var aes = CreateAes(key))
            {
                byte[] data = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static Aes CreateAes(string key)
        {
            var aes = Aes.Create();
            aes.Key = Encoding.UTF8.GetBytes(key);
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }

        /// <summary>
        /// 压缩图片: 以quality的质量编码, 大于maxSize(KB)时每次降低10再编码, 最低到10
        /// </summary>
        public static byte[] CompressJpeg(Image image, long quality, long maxSize)
        {
            byte[] bytes = CompressJpeg(image, GetJpegEncoder(), GetQualityParameters(quality));
            while (bytes.Length > maxSize * 1024 && quality > 10)
            {
                quality -= 10;
                bytes = CompressJpeg(image, GetJpegEncoder(), GetQualityParameters(quality));
            }

            return bytes;
        }

        /// <summary>
        /// 以quality的质量重新编码图片数据
        /// </summary>
        public static byte[] CompressJpeg(byte[] imageData, long quality)
        {
            using (var ms = new MemoryStream(imageData))
            using (var image = Image.FromStream(ms))
            {
                return CompressJpeg(image, GetJpegEncoder(), GetQualityParameters(quality));
            }
        }

        private static ImageCodecInfo GetJpegEncoder()
        {
            return ImageCodecInfo.GetImageEncoders().First(e => e.FormatID == ImageFormat.Jpeg.Guid);
        }

        private static EncoderParameters GetQualityParameters(long quality)
        {
            var parameters = new EncoderParameters(1);
            parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
            return parameters;
        }

        public static void StartProcess(string excuteFileName)
        {
            Process.Start(excuteFileName);
        }

        /// <summary>
        /// 删除目录及其中的文件, 目录不存在时什么也不做
        /// </summary>
        public static void DeletePath(string path)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        /// <summary>
        /// Brings the program's own window with this handle to the front (user32's
        /// SetForegroundWindow is Windows-only).
        /// </summary>
        private static void InternalSetForeground(IntPtr hWnd)
        {
            Control control = Control.FromHandle(hWnd);
            Form form = control == null ? null : control.FindForm();
            if (form != null)
            {
                form.Activate();
            }
        }
    }
}
