/*
 * Holds one parsed update-server reply. NetUpgrade fills Status and Message from the status node
 * and the other properties from optional nodes, leaving absent ones at null or zero.
 */
namespace Parameters
{
    /// <summary>
    /// 网络升级节点信息
    /// </summary>
    public class NetUpgradeInfo
    {
        #region 属性

        /// <summary>
        /// NetUpgrade treats the value 402 as meaning an upgrade is needed.
        /// </summary>
        private int _status;
        /// <summary>
        /// 状态码
        /// </summary>
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        private string _message;
        /// <summary>
        /// 消息文本
        /// </summary>
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        private string _lastVersion;
        /// <summary>
        /// 服务器上最新版本号
        /// </summary>
        public string LastVersion
        {
            get { return _lastVersion; }
            set { _lastVersion = value; }
        }

        /// <summary>
        /// Parsed with Int64.Parse from upgrade_size; stays 0 when that node is absent.
        /// </summary>
        private long _upgradeSize;
        /// <summary>
        /// 升级包的大小
        /// </summary>
        public long UpgradeSize
        {
            get { return _upgradeSize; }
            set { _upgradeSize = value; }
        }


        private string _downloadUrl;
        /// <summary>
        /// 升级包的下载地址
        /// </summary>
        public string DownloadUrl
        {
            get { return _downloadUrl; }
            set { _downloadUrl = value; }
        }

        /// <summary>
        /// An integer flag parsed from is_force_upgrade; nothing here gives its values a meaning.
        /// </summary>
        private int _isForceUpgrade;
        /// <summary>
        /// 是否强制要求升级
        /// </summary>
        public int IsForceUpgrade
        {
            get
            {
                return _isForceUpgrade;
            }
            set
            {
                _isForceUpgrade = value;
            }
        }
        #endregion
    }
}
