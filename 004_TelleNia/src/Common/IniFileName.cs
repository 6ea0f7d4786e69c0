using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

#pragma warning disable 169

namespace TelleNia.Common
{
    /// <summary>
    ///     IniFileName
    /// </summary>
    public class IniFileName
    {
        #region Native Methods

        /// <summary>
        /// No CharSet is given, so the ANSI entry points are used. Names outside the system code
        /// page are not kept, and byte[] results must be decoded with the ANSI code page. The
        /// return value counts characters without the terminating null; a value of Size - 1 means
        /// the text was cut off.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string Section, string Key, string Value,
            StringBuilder Result, int Size, string FileName);

        /// <summary>
        /// Passing 0 as the key sends a null key. The call then fills Result with every key name in
        /// the section, each one ending in a null and the whole list ending in a second null.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string Section, int Key, string Value,
            [MarshalAs(UnmanagedType.LPArray)] byte[] Result, int Size, string FileName);

        /// <summary>
        /// Passing 0 as the section sends a null section. The call then lists every section name in
        /// the same double-null-terminated form.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(int Section, string Key, string Value,
            [MarshalAs(UnmanagedType.LPArray)] byte[] Result, int Size, string FileName);

        #endregion

        #region Fileds

        /// <summary>
        /// If this is a bare file name with no directory, Windows looks for the file in the Windows
        /// directory, not the working directory.
        /// </summary>
        public string path;

        #endregion

        #region Methods

        /// <summary>
        ///     构造函数
        /// </summary>
        /// <param name="INIPath">指定INI文件名称和路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IniFileName(string INIPath)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetSectionNames()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetEntryNames(string section)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetEntryValue(string section, string entry)
        {
            return null;
        }

        #endregion
    }
}
