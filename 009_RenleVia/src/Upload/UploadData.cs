using System;
using System.IO;

namespace RenleVia
{
    public static class UploadData
    {
        /// <summary>
        /// The folder of the program's upload settings and record lists, under the user's
        /// application data.
        /// </summary>
        public static string AppSettingsDir
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WeiKe"); }
        }
    }
}
