using System;
using TelleNia.Common;
using System.IO;
using System.Reflection;

namespace Parameters
{
    /// <summary>
    /// 通用配置类
    /// </summary>
    public class GeneralConfig : ConfigBase
    {
        #region 私有变量

        /// <summary>
        /// Built from CommonApplicationData plus COMPANY_FOLDER_NAME; nothing here creates the
        /// folder.
        /// </summary>
        private string m_localhostPath;                         // Localhost目录（全局共享数据存储目录：应用程序数据）

        /// <summary>
        /// Folder of the executing assembly, or the current directory when that comes back empty.
        /// The license and help file paths are built by prefixing this value.
        /// </summary>
        private string m_appPath;                               // 应用程序目录

        private string m_myDocumentsPath;                       // 我的文档目录（用户默认的存储文件目录，保存文件时，该目录为初始窗口的目录）

        private string m_myMyPicturesPath;                      // 我的图片目录

        /// <summary>
        /// Set to the data subfolder of m_appPath. UpdateDownloadFile, UpdateDownloadTempFile and
        /// UnZipDownloadPath are all built from it.
        /// </summary>
        private string m_appDataPath;                           // 应用程序数据目录（全局共享数据存储目录：特征点暂存数据目录，更新程序目录）

        /// <summary>
        /// Holds the raw TEMP_DATA_FILE value; no folder is joined to it here.
        /// </summary>
        private string m_dataFileName;                          // 特征点暂存数据文件瞬

        /// <summary>
        /// Starts true in the constructor and is not loaded from the INI file. The setter changes
        /// only this field.
        /// </summary>
        private bool m_soundRecFlag;                            // 语音录制标志

        /// <summary>
        /// Also starts true without an INI read, and likewise is changed only in memory.
        /// </summary>
        private bool m_playHideFlag;                            // 回放时不显示面板


        /// <summary>
        /// NetUpgrade joins RequestHead, UpdateHost and UpdateUri by plain concatenation, so
        /// together they must already spell a complete URL.
        /// </summary>
        private string m_UpdateRequestHead;                     // 检查更新url的请求头

        private string m_UpdateHost;                            // 检查更新url的请求host

        private string m_UpdateUri;                             // 检查更新url的uri

        private string m_UpdateContentType;                     // 检查更新url的Content-Type字符串

        private string m_UpdateMethod;                          // 检查更新url的POST还是GET

        /// <summary>
        /// UpdateSCode and UpdateVersion are URL-encoded into the scode and version form fields of
        /// the update request.
        /// </summary>
        private string m_UpdateSCode;                           // 检查更新url的软件标识

        private string m_UpdateVersion;                         // 检查更新url的版本号

        private string m_AboutUsUrl ;                           // 关于我们的网址

        private string m_TAWebSocketUrl;                        // TA下载网址

        /// <summary>
        /// Loaded at construction. Later changes through the setter are written to the INI file
        /// before this field is updated.
        /// </summary>
        private string m_CopyRightUserID;                       // 版权声明UserID

        private string m_CopyRightActiveCode;                   // 版权声明激活码

        /// <summary>
        /// Holds the full path: the assembly folder followed directly by the INI value, with no
        /// separator inserted.
        /// </summary>
        private string m_LicenseFile;                           // 安装序列号

        private string m_HelpFile;                              // 帮助文件

        private string m_ApiUrl;                                // 数据交换接口地址

        private string m_LogEventUrl;                           // 运行日志记录地址

        /// <summary>
        /// Never negative after loading, but the setter stores whatever value it is given.
        /// </summary>
        private int   m_DebugFlag;                              // 调试标记

        /// <summary>
        /// Becomes 115200 whenever the parsed INI value is zero or less.
        /// </summary>
        private int   m_BaudRate;                               // 握笔通信速率(115200或460800)

        /// <summary>
        /// Becomes 4096 whenever the parsed INI value is zero or less.
        /// </summary>
        private int   m_ReceiveBufferSize;                      // 握笔通信数据缓存区保存数据量(4096字节或8192字节)

        /// <summary>
        /// After loading only 1 or 2 remain; every other value is replaced by 2.
        /// </summary>
        private int m_TmConnectPolicy;                          // 握笔连接方式：1-自动连接，默认为1(0：未设置；1：自动连接)   2、手动连接

        /// <summary>
        /// Kept exactly as read; nothing here checks it against the documented values.
        /// </summary>
        private string m_Lang;                                  // 设置语言: ch-中文  en-英文   如为空，或者为以上值，则自动判断


        #endregion


        #region 属性
        /// <summary>
        /// Localhost目录（全局共享数据存储目录：应用程序数据）
        /// </summary>
        public string LocalhostPath
        {
            get
            {
                return this.m_localhostPath;
            }
        }

        /// <summary>
        /// 程序EXE文件进程的目录
        /// </summary>
        public string AppPath
        {
            get
            {
                return this.m_appPath;
            }
        }

        /// <summary>
        /// 登录用户的我的文档文件
        /// 用户默认存储文件目录，保存文件时的初始窗口
        /// </summary>
        public string MyDocumentsPath
        {
            get
            {
                return this.m_myDocumentsPath;
            }
        }

        /// <summary>
        /// 登录用户的我的图片文件夹
        /// </summary>
        public string MyMyPicturesPath
        {
            get
            {
                return this.m_myMyPicturesPath;
            }
        }

        /// <summary>
        /// 登录用户的Localhost目录
        /// </summary>
        public string AppDataPath
        {
            get
            {
                return this.m_appDataPath;
            }
        }

        /// <summary>
        /// 登录用户的临时文件文件夹
        /// </summary>
        public string TempPath
        {
            get
            {
                // Nothing is cached, so a change to the LocalApplicationData location shows up on
                // the next read.
                string appData = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // The result has the form LocalApplicationData\j0\cysavan\Temp. It is recomputed
                // on every access and the folder is not created here.
                return Path.Combine(Path.Combine(Path.Combine(appData, COMPANY_FOLDER_NAME), PRODUCT_FOLDER_NAME), "Temp");
            }
        }

        /// <summary>
        /// 登录用户的临时下载文件文件夹
        /// </summary>
        public string TempDownloadPath
        {
            get
            {
                // Same layout as TempPath but ending in TempDownload. The folder is not created
                // here.
                string appData = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                return Path.Combine(Path.Combine(Path.Combine(appData, COMPANY_FOLDER_NAME), PRODUCT_FOLDER_NAME), "TempDownload");
            }
        }


        /// <summary>
        /// 程序升级包文件名
        /// </summary>
        public string UpdateDownloadFile
        {
            get
            {
                return Path.Combine(m_appDataPath, "upgrade.zip");
            }
        }

        /// <summary>
        /// 程序升级包的临时文件名
        /// </summary>
        public string UpdateDownloadTempFile
        {
            get
            {
                return Path.Combine(m_appDataPath, "upgrade.zip.tmp");
            }
        }

        /// <summary>
        /// 程序升级包解压缩目录名
        /// </summary>
        public string UnZipDownloadPath
        {
            get
            {
                return Path.Combine(m_appDataPath, "upgrade");
            }
        }

        /// <summary>
        /// 特征点暂存数据文件名（见TouchModel::temp.dat文件）格式：00000002-0000000E.dat
        /// </summary>
        public string DataFileName
        {
            get
            {
                return this.m_dataFileName;
            }
        }

        /// <summary>
        /// 录制界面和回放界面是否录制语音
        /// 0：不录制；非0：自动录制
        /// </summary>
        public bool SoundRecFlag
        {
            get
            {
                return this.m_soundRecFlag;
            }
            set
            {
                // Changes memory only; the INI file keeps its old content.
                this.m_soundRecFlag = value;
            }
        }


        /// <summary>
        /// 回放时是否一直隐藏播放面板
        /// 0：永不隐藏；非0：自动隐藏
        /// </summary>
        public bool PlayHideFlag
        {
            get
            {
                return this.m_playHideFlag;
            }
            set
            {
                // Changes memory only, like SoundRecFlag.
                this.m_playHideFlag = value;
            }
        }

        /// <summary>
        /// 检查更新url的请求头
        /// </summary>
        public string RequestHead
        {
            get
            {
                return this.m_UpdateRequestHead;
            }
        }

        /// <summary>
        /// 检查更新url的请求host
        /// </summary>
        public string UpdateHost
        {
            get
            {
                return this.m_UpdateHost;
            }
        }

        /// <summary>
        /// 检查更新url的uri
        /// </summary>
        public string UpdateUri
        {
            get
            {
                return this.m_UpdateUri;
            }
        }

        /// <summary>
        /// 检查更新url的Content-Type字符串
        /// </summary>
        public string UpdateContentType
        {
            get
            {
                return this.m_UpdateContentType;
            }
        }

        /// <summary>
        /// 检查更新url的POST还是GET
        /// </summary>
        public string UpdateMethod
        {
            get
            {
                return this.m_UpdateMethod;
            }
        }

        /// <summary>
        /// 检查更新url的软件标识
        /// </summary>
        public string UpdateSCode
        {
            get
            {
                return this.m_UpdateSCode;
            }
        }

        /// <summary>
        /// 检查更新url的版本号
        /// </summary>
        public string UpdateVersion
        {
            get
            {
                return this.m_UpdateVersion;
            }
        }

        /// <summary>
        /// 关于我们的url地址
        /// </summary>
        public string AboutUsUrl
        {
            get
            {
                return this.m_AboutUsUrl;
            }
        }

        /// <summary>
        /// TA下载网址，用于ACTS文件的渲染
        /// </summary>
        public string TAWebSocketUrl
        {
            get
            {
                return this.m_TAWebSocketUrl;
            }
        }

        /// <summary>
        /// 版权声明-UserID
        /// </summary>
        public string CopyRightUserID
        {
            get
            {
                return this.m_CopyRightUserID;
            }
            set
            {
                // The file is written before the field. If the write throws, the cached value
                // stays unchanged. A null value throws on ToString before anything is written.
                this.WriteStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_COPYRIGHT_USERID, value.ToString());
                this.m_CopyRightUserID = value;
            }
        }

        /// <summary>
        /// 版权声明-激活码
        /// </summary>
        public string CopyRightActiveCode
        {
            get
            {
                return this.m_CopyRightActiveCode;
            }
            set
            {
                this.WriteStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_COPYRIGHT_ACTIVECODE, value.ToString());
                this.m_CopyRightActiveCode = value;
            }
        }

        /// <summary>
        /// 安装序列号文件（带路径）
        /// </summary>
        public string LicenseFile
        {
            get { return m_LicenseFile; }
            // Replaces the full path as given. Nothing is persisted and no folder prefix is added,
            // unlike the value built at load time.
            set { m_LicenseFile = value; }
        }

        /// <summary>
        /// 帮助文件（带路径）
        /// </summary>
        public string HelpFile
        {
            get { return m_HelpFile; }
            // Same in-memory-only behaviour as LicenseFile.
            set { m_HelpFile = value; }
        }

        /// <summary>
        /// 数据交换接口地址
        /// </summary>
        public string ApiUrl
        {
            get { return m_ApiUrl; }
        }

        /// <summary>
        /// 运行日志记录地址
        /// </summary>
        public string LogEventUrl
        {
            get { return m_LogEventUrl; }
        }
        /// <summary>
        /// 调试标记
        /// </summary>
        public int DebugFlag
        {
            get { return m_DebugFlag; }

            set
            {
                // Here the field changes first and is then persisted, so the cached value changes
                // even if the write throws. A negative value is kept; the clamp to zero runs only
                // at load.
                m_DebugFlag = value;
                this.WriteStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_DEBUG_FLAG, value.ToString());
            }
        }

        /// <summary>
        /// 握笔通信速率(115200或460800)
        /// </summary>
        public int BaudRate
        {
            get { return m_BaudRate; }
        }

        /// <summary>
        /// 握笔通信数据缓存区保存数据量(4096字节或8192字节)
        /// </summary>
        public int ReceiveBufferSize
        {
            get { return m_ReceiveBufferSize; }
        }

        /// <summary>
        /// 握笔连接方式：1-自动连接，默认为1(0：未设置；1：自动连接)   2、手动连接
        /// </summary>
        public int TmConnectPolicy
        {
            get { return m_TmConnectPolicy; }
        }

        /// <summary>
        /// 设置语言: ch-中文  en-英文   如为空，或者为以上值，则自动判断
        /// </summary>
        public string Lang
        {
            get { return m_Lang; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Derived paths are set first, and then every INI value is read in turn through
        /// Config.Instance. The first read triggers the file lookup, so a missing INI file surfaces
        /// here as an IOException.
        /// </summary>
        public GeneralConfig()
        {
            // 设置Application.StartupPath（程序EXE文件所在的目录）
            String executingAssemblyFilename = Assembly.GetExecutingAssembly().Location;
            // GetDirectoryName can return null or empty, and the check below then falls back to
            // the current directory.
            m_appPath = Path.GetDirectoryName(executingAssemblyFilename);


            // 兼容Application.StartupPath异常情况
            if (string.IsNullOrEmpty(m_appPath))
                m_appPath = System.Environment.CurrentDirectory;


            // 我的文档
            m_myDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // 我的图片
            m_myMyPicturesPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);


            // 全局共享数据存储目录：应用程序数据
            m_appDataPath = Path.Combine(m_appPath, "data");

            // Localhost目录（全局共享数据存储目录：应用程序数据）
            m_localhostPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), COMPANY_FOLDER_NAME);


            // 特征点暂存数据文件名（00000002-0000000E.dat）
            m_dataFileName = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_TEMP_DATA_FILE);

            // 录制界面和回放界面是否录制语音
            m_soundRecFlag = true;

            // 自动隐藏播放面板
            m_playHideFlag = true;

            // 检查更新url的请求头
            m_UpdateRequestHead = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_UPDATE_REQUEST_HEADER);

            // 检查更新url的请求host
            m_UpdateHost = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_UPDATE_HOST);

            // 检查更新url的uri
            m_UpdateUri = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_UPDATE_URI);

            // application/x-www-form-urlencoded
            // 检查更新url的Content-Type字符串
            m_UpdateContentType = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_UPDATE_CONTENTTYPE);

            // post
            // 检查更新url的POST还是GET
            m_UpdateMethod = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_UPDATE_METHOD);

            // 检查更新url的软件标识
            m_UpdateSCode = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_UPDATE_SCODE);

            // 1.0
            // 检查更新url的版本号
            m_UpdateVersion = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_UPDATE_VERSION);

            // 关于我们的url地址
            m_AboutUsUrl = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_ABOUT_US_URL);

            // TA下载网址，用于ACTS文件的渲染
            m_TAWebSocketUrl = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_TA_WEBSOCKET_URL);

            // 版权声明-UserID
            m_CopyRightUserID = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_COPYRIGHT_USERID);

            // 版权声明-激活码
            m_CopyRightActiveCode = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_COPYRIGHT_ACTIVECODE);

            // 安装序列号文件（带路径）
            m_LicenseFile = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_LICENSE_FILE);
            // Plain string concatenation with no separator added. For example, C:\App plus
            // \license.dat gives C:\App\license.dat, but license.dat without the leading backslash
            // would give C:\Applicense.dat.
            m_LicenseFile = m_appPath + m_LicenseFile;

            // 帮助文件（带路径）
            m_HelpFile = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_HELP_FILE);
            // Built by the same concatenation rule as the license file, so the INI value needs its
            // own leading separator.
            m_HelpFile = m_appPath + m_HelpFile;

            // 数据交换接口地址
            m_ApiUrl = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_API_URL);
            // 运行日志记录地址
            m_LogEventUrl = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_LOGEVENT_URL);
            // 调试标记
            m_DebugFlag = Utils.StrToInt(this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_DEBUG_FLAG), 0);
            // Only negative results are clamped; any positive value passes through unchanged.
            if (m_DebugFlag < 0) m_DebugFlag = 0;

            // 握笔通信速率(115200或460800)
            m_BaudRate = Utils.StrToInt(this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_BAUD_RATE), 0);
            // An empty or unparsable value, zero, or a negative number gets the 115200 default.
            if (m_BaudRate <= 0) m_BaudRate = 115200;

            // 握笔通信数据缓存区保存数据量(4096字节或8192字节)
            m_ReceiveBufferSize = Utils.StrToInt(this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_RECEIVE_BUFFER_SIZE), 0);
            // As with BaudRate, a missing value, zero, or a negative number becomes 4096.
            if (m_ReceiveBufferSize <= 0) m_ReceiveBufferSize = 4096;

            // 握笔连接方式：1-自动连接，默认为1(0：未设置；1：自动连接)   2、手动连接
            m_TmConnectPolicy = Utils.StrToInt(this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_TM_CONNECT_POLICY), 0);
            // For example, 0 or 3 become 2, while 1 and 2 pass through unchanged.
            if (m_TmConnectPolicy < 1 || m_TmConnectPolicy >2 ) m_TmConnectPolicy = 2;
            // 设置语言: ch-中文  en-英文   如为空，或者为以上值，则自动判断
            m_Lang = this.ReadStringValue(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_LANG);
       }
        #endregion
    }
}
