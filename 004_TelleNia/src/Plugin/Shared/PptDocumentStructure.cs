using System.IO;

namespace PptDocumentStructure
{
    public static class PluginUtils
    {
        /// <summary>
        /// The plugin's own folder under the user's temp folder (created on first use).
        /// </summary>
        public static string TempPath
        {
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "TelleNia")).FullName; }
        }
    }
}
