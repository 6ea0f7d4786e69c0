using System.IO;

namespace RenleVia.Utils
{
    public class FileUtils
    {
        public static bool IsFileExist(string fileName)
        {
            return File.Exists(fileName);
        }
    }
}
