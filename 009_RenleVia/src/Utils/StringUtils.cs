using System.Text;

namespace RenleVia.Utils
{
    public class StringUtils
    {
        // count bytes from index as ASCII text
        public static string Ascii2String(byte[] data, int index, int count)
        {
            return Encoding.ASCII.GetString(data, index, count);
        }

        /// <summary>
        /// A version as a number that orders like the version: "1.05" gives 1005, "2.1.3" 2001003;
        /// a part that is no number counts 0.
        /// </summary>
        public static long Version2Long(string version)
        {
            long result = 0;
            foreach (string part in version.Split('.'))
            {
                int number;
                int.TryParse(part.Trim('\0', ' '), out number);
                result = result * 1000 + number;
            }
            return result;
        }
    }
}
