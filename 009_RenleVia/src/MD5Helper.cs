using System.Security.Cryptography;
using System.Text;

namespace RenleVia
{
    public class MD5Helper
    {
        /// <summary>
        /// UTF-8文本的MD5, 32位小写十六进制
        /// </summary>
        public static string GetMd5Str(string text)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
