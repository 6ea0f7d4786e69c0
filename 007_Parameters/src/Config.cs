/*
 * Gives the process one shared INI accessor. The Instance getter builds it on first use from
 * Constants.CONFIG_FILE_NAME in the executing assembly's folder, and Read and Write pass straight
 * through to an IniFile wrapper.
 */
using System;
using System.IO;
using System.Reflection;

namespace Parameters
{
    /// <summary>
    /// 配置文件帮助类
    /// </summary>
    public class Config
    {
        #region 私有属性
        private IniFile _iniFile;
        #endregion

        #region 静态变量
        private static Config _this;
        #endregion

        #region 私有构造函数
        /// <summary>
        /// 私有构造函数
        /// </summary>
        /// <param name="iniFile"></param>
        private Config(string iniFile)
        {
            // 判断文件是否存在，如果不存在则抛出异常
            if (!File.Exists(iniFile))
            {
                // A missing file fails here instead of being created. The getter then leaves _this
                // null, so the next access tries again.
                throw new IOException("INI文件不存在！");
            }

            _iniFile = new IniFile(iniFile);
        }
        #endregion

        /// <summary>
        /// 获取当前对象实例
        /// </summary>
        public static Config Instance
        {
            get
            {
                if (_this == null)
                {
                    String executingAssemblyFilename = Assembly.GetExecutingAssembly().Location;
                    String executingFolder = Path.GetDirectoryName(executingAssemblyFilename);
                    // The path comes from the assembly's own folder, not the current directory.
                    // For example, an assembly at C:\App\X.dll gives C:\App\Config.ini.
                    string iniFile = Path.Combine(executingFolder, Constants.CONFIG_FILE_NAME);
                    _this = new Config(iniFile);
                }

                return _this;
            }
        }



        #region 基本操作
        /// <summary>
        /// 读取INI文件
        /// </summary>
        /// <param name="section">INI文件中的段落</param>
        /// <param name="key">INI文件中的关键字</param>
        /// <returns></returns>
        public string Read(string section, string key)
        {
            // Every ConfigBase read and write helper reaches the file through this one shared
            // instance.
            return _iniFile.Read(section, key);
        }

        /// <summary>
        ///  写入INI文件
        /// </summary>
        /// <param name="section">INI文件中的段落</param>
        /// <param name="key">INI文件中的关键字</param>
        /// <param name="value">INI文件中关键字的数值</param>
        public void Write(string section, string key, string value)
        {
            _iniFile.Write(section, key, value);
        }
        #endregion

    }
}
