using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace TelleNia.Common {
    public class Utilities {
        public class Disposable : IDisposable {
            private CommonTypes.Action d;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public Disposable(CommonTypes.Action d) {
                this.d = d;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Dispose() {
                if (this.d != null) {
                    this.d();
                }
            }
        }

        public static readonly object TemporaryFileLock = new object();

        public const int DefaultDelay = 5;
        public const int DefaultAttempts = 5;
        private static bool? productionBuild;

        public static int ApplicationBitness {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return IntPtr.Size * 8;
            }
        }

        public static bool IsProductionBuild {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
#if DEBUG
                return false;
#else
                return true;
#endif
            }
        }

        public static bool IsOsWindowsXp {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return Environment.OSVersion.Version.Major == 5;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T RetryDelegate<T>(CommonTypes.Func<T> func) {
            return RetryDelegate(func, DefaultAttempts, DefaultDelay);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T RetryDelegate<T>(CommonTypes.Func<T> func, int maxAttempts) {
            return RetryDelegate(func, maxAttempts, DefaultDelay);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RetryDelegate(CommonTypes.Action action, int maxAttempts, int delay) {
            RetryDelegate<int>(() => {
                action();
                return 0;
            }, maxAttempts, delay);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T RetryDelegate<T>(CommonTypes.Func<T> func, int maxAttempts, int delay) {
            var attempts = 0;

            if (maxAttempts <= 0) {
                throw new ArgumentOutOfRangeException("maxAttempts");
            }

            while (true) {
                try {
                    attempts++;

                    return func();
                }
                catch (Exception) {
                    if (attempts >= maxAttempts) {
                        throw;
                    }

                    Trace.WriteLine(string.Format("Entering delay in retry loop: {0} seconds", delay));

                    System.Threading.Thread.Sleep(delay * 1000);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToLocalDateTime(DateTime d) {
            return d.ToLocalTime();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertByteArrayToString(byte[] hash) {
            return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHashAsString(Stream stream) {
            return ConvertByteArrayToString(GetHash(stream));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHashAsString(byte[] bytes) {
            return ConvertByteArrayToString(GetHash(bytes));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetHash(Stream stream) {
            using (var md5 = new MD5CryptoServiceProvider()) {
                return md5.ComputeHash(stream);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetHash(string fileName) {
            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                return GetHash(fileStream);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetHash(byte[] bytes) {
            using (var md5 = new MD5CryptoServiceProvider()) {
                return md5.ComputeHash(bytes);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetHash(params object[] args) {
            var sb = new StringBuilder();
            for (var i = 0; i < args.Length; i++) {
                sb.Append(args[i]);
            }
            return GetHash(Encoding.Unicode.GetBytes(sb.ToString()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool StringEqualsAny(string valueToCompare, params string[] args) {
            for (var i = 0; i < args.Length; i++) {
                if (string.Equals(valueToCompare, args[i], StringComparison.OrdinalIgnoreCase)) {
                    return true;
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TransferStream(Stream source, Stream target) {
            var buffer = new byte[0x2000];
            var num = 0;
            while ((num = source.Read(buffer, 0, buffer.Length)) > 0) {
                target.Write(buffer, 0, num);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatTempFilename(string filename) {
            DateTime now = DateTime.Now;
            return String.Format("{0:00}{1:00}{2:00}_{3}", now.Hour, now.Minute, now.Second, filename);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTemporaryFilename(string filename) {
            // The time-stamped name is the one checked for uniqueness, and the path in the temp
            // folder is returned.
            var folder = Path.GetTempPath();
            return Path.Combine(folder, GetUniqueFilename(FormatTempFilename(filename), folder));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUniqueFilename(string filename, string folder) {
            string filenameFormat = null;
            string filenameExt = Path.GetExtension(filename);
            if (String.IsNullOrEmpty(filenameExt)) {
                filenameFormat = filename + "({0})";
            } else {
                string filenameBase = filename.Substring(0, filename.Length - filenameExt.Length);
                filenameFormat = filenameBase + "({0})" + filenameExt;
            }
            for (int i = 1; i <= int.MaxValue; i++) {
                string testFilename = String.Format(filenameFormat, i);
                string filepath = Path.Combine(folder, testFilename);
                if (!File.Exists(filepath)) {
                    return testFilename;
                }
            }
            throw new Exception("Could not generate a unique filename for '" + filename + "' in '" + folder + "'.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string NormalizeFilenameByExtension(string fileName, string extension) {
            var currentExtension = Path.GetExtension(fileName);
            if (currentExtension == null) {
                return fileName + extension;
            }
            return fileName.Substring(0, fileName.Length - currentExtension.Length) + extension;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SafeDelete(string path) {
            if (File.Exists(path)) {
                File.Delete(path);
            } else if (Directory.Exists(path)) {
                Directory.Delete(path);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CopyToTempFile(string filename) {
            var fileExt = Path.GetExtension(filename);
            var baseFilename = Path.GetFileNameWithoutExtension(filename);
            var rnd = Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
            var date = DateTime.UtcNow.ToString("mm.ss");
            var tempFilename = Path.Combine(Path.GetTempPath(), String.Format("{0}.{1}.{2}{3}", baseFilename, rnd, date, fileExt));
            if (!File.Exists(filename)) {
                return null;
            }
            return RetryDelegate(() => {
                File.Copy(filename, tempFilename);
                return tempFilename;
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ThrowIfNull(object obj, string name) {
            if (obj == null) {
                throw new ArgumentNullException(name);
            }
        }
    }
}
