using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace Parameters
{
    /// <summary>
    /// 读取INI文件类

    /// </summary>
    public class IniFile
    {
        #region DllImport
        /// <summary>
        /// 写INI文件函数
        /// </summary>
        /// <param name="section">INI文件中的字段名指向需要写入该字段下的键（Key）</param>
        /// <param name="key">INI进行写入操作的A：要写入的键</param>
        /// <param name="val">INI进行写入操作的A：值，用于对上面键（Key）的赋值</param>
        /// <param name="filePath">写入操作的ini文件路径</param>
        /// <returns></returns>
        [DllImport("kernel32")]

       private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// 读ini文件函数
        /// </summary>
        /// <param name="section">INI文件中的字段名指向需要写入该字段下的键（Key）</param>
        /// <param name="key">INI进行写入操作的A：要写入的键</param>
        /// <param name="def">缺省值 null</param>
        /// <param name="retVal">指定装载INI文件中key值的字符串，如果给出的val值大于INI文件中的实际值，则在字符串最后补0，如果小于实际值，则截断字符串。</param>
        /// <param name="size">参数retVal字符串缓冲区最大尺寸</param>
        /// <param name="filePath">INI文件名（包括完整路径）</param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern long GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        #endregion

        #region 变量
        // Ini文件
        private string _iniFilename;
        #endregion     

        #region 构造函数       
        /// <summary>
        /// 初始化一个INIFile类实例
        /// </summary>
        /// <param name="iniFilename">Ini文件的绝对(相对)路径</param>
        public IniFile(string iniFilename)
        {
            // A null filename is reported as NullReferenceException, not ArgumentNullException.
            if (iniFilename == null)
            {
                throw new NullReferenceException();
            }

            // 如果文件不存在，主动创建一个空文件
            if (!File.Exists(iniFilename))
            {
                try
                {
                    // File.Create returns an open FileStream, which is disposed at once so the handle
                    // is released.
                    File.Create(iniFilename).Dispose();
                }
                catch
                {
                    throw new IOException("无法创建INI文件");
                }
            }

            _iniFilename = iniFilename;
        }
        #endregion    

        #region 写INI文件

        /// <summary>
        /// 写INI文件
        /// </summary>
        /// <param name="section">INI文件中的段落</param>
        /// <param name="key">INI进行写入操作的A：要写入的键</param>
        /// <param name="value">INI进行写入操作的A：值，用于对上面键（Key）的赋值</param>
        public void Write(string section, string key, string value)
        {
            // The Win32 call gives null key or value a special meaning, so nulls are rejected up
            // front.
            if (section == null || key == null || value == null)
            {
                throw new NullReferenceException();
            }

            // The return value is ignored, so a failed write gives no signal to the caller.
            WritePrivateProfileString(section, key, value, _iniFilename);//写入INI文件
        }
        #endregion

        #region 读文件
        /// <summary>
        /// 读INI文件
        /// </summary>
        /// <param name="section">INI文件中的段落名称</param>
        /// <param name="key">INI文件中的关键字</param>
        /// <returns>key字段的值</returns>
        public string Read(string section, string key)
        {
            if (section == null || key == null)
            {
                throw new NullReferenceException();
            }


            // The buffer holds 65535 characters. A longer value is cut off by the API.
            StringBuilder strContent = new StringBuilder(65535);
            // A null default makes a missing key yield an empty buffer, and Read then returns "".
            GetPrivateProfileString(section, key, null, strContent, 65535, _iniFilename);

            return strContent.ToString();
        }
        #endregion
    }
}
