using System;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Zip;

namespace StartUpdate
{
    /// <summary>
    /// 压缩包处理
    /// </summary>
    public class ZipCompress
    {
        /// <summary>
        /// 解压zip文件到目录（含子目录）
        /// </summary>
        /// <param name="zipFile">zip文件</param>
        /// <param name="targetDir">解压目录</param>
        /// <returns>是否成功</returns>
        public bool UnZipFiles(string zipFile, string targetDir)
        {
            try
            {
                new FastZip().ExtractZip(zipFile, targetDir, null);
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                return false;
            }
        }
    }
}
