using System.IO;
using ICSharpCode.SharpZipLib.GZip;

namespace TelleNia.Common
{
    /// <summary>
    /// Unpacks compressed metafiles for Utils.WmzToWmf/WmzToPng.
    /// </summary>
    public static class UtilZip
    {
        /// <summary>
        /// Extracts a gzip-compressed metafile (a .wmz) next to itself, at the same path with .WMF
        /// in place of its extension, where the callers look for it. Returns false when the file
        /// is missing or not gzip.
        /// </summary>
        public static bool ExtractFile(string fileName)
        {
            var target = Path.ChangeExtension(fileName, ".WMF");
            try
            {
                using (var input = new GZipInputStream(File.OpenRead(fileName)))
                using (var output = File.Create(target))
                {
                    input.CopyTo(output);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Log.Write("UtilZip.ExtractFile", ex);
                Utils.DeleteFileSafe(target);
                return false;
            }
        }
    }
}
