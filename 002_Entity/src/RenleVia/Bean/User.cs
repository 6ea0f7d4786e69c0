/*
 * Holds a signed-in account: identity and login fields, remember and auto-login flags, server
 * addresses and an open-API token, a display setting, and two collections, the groups and the
 * per-user settings keyed by setting code. Most members are plain get/set over private fields with
 * no checks. GetUserConfigValue, UpdateUserConfig and FindGroup hold the only logic; they read or
 * change Groups and UserConfigs. Both collections stay null until assigned, and each method
 * returns early on a null collection instead of throwing.
 */
using System;
using System.Collections.Generic;
using RenleVia.Bean;
using Newtonsoft.Json.Linq;

namespace RenleVia.Bean
{
    /// <summary>
    /// 帐号
    /// </summary>
    public class User
    {
        #region Instance Variables
        private int _localUserId;
        private string _md5UserId = null;
        private string _openId = null;
        private string _userName = null;
        private string _password = null;
        private string _nickname = null;
        private string _userAppName = null;
        private string _header50Url = null;
        private string _header100Url = null;
        /// <summary>
        /// Yes/no values are ints rather than bools and start at 0; _isDefault has no initializer
        /// but also starts at 0.
        /// </summary>
        private int _isRememberPassword = 0;
        private int _isAutoLogin = 0;
        private int _isDefault;
        /// <summary>
        /// Like _createDateTime, this reads as DateTime.MinValue until it is set.
        /// </summary>
        private DateTime _lastLoginDateTime;
        private int _isPartner = 0;
        private DateTime _createDateTime;
        /// <summary>
        /// Starts at the enum's zero value, BookDegree.Normal.
        /// </summary>
        private Entity.Bean.BookDegree _bookDegree;
        private string _ssoLoginName = null;
        private string _rsaEncryptedPassword = null;
        private string _ssoOpenId = null;
        private string _exchangeOpenId = null;
        private string _openApiServer = null;
        private string _openApiTokenServer = null;
        private string _grantType = null;
        private string _eshopServer = null;
        private string _itaServer;
        /// <summary>
        /// A raw JSON token kept as given; nothing in this class reads fields out of it.
        /// </summary>
        private Newtonsoft.Json.Linq.JToken _openApiTokenToken;
        /// <summary>
        /// Both collections start null. The setters replace the whole list or dictionary, and the
        /// methods below work on whichever instance is current when they run.
        /// </summary>
        private List<Group> _groups = null;
        private Dictionary<string, Entity.Bean.UserConfig> _userConfigs = null;
        #endregion

        #region Instance Properties
        /// <summary>
        /// 本地用户ID
        /// </summary>
        public int LocalUserId
        {
            get
            {
                return _localUserId;
            }
            set
            {
                _localUserId = value;
            }
        }

        /// <summary>
        /// 老师MD5ID
        /// </summary>
        public string Md5UserId
        {
            get
            {
                return _md5UserId;
            }
            set
            {
                _md5UserId = value;
            }
        }

        /// <summary>
        /// 登录OpenID
        /// </summary>
        public string OpenId
        {
            get
            {
                return _openId;
            }
            set
            {
                _openId = value;
            }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        /// <summary>
        /// 昵称
        /// </summary>
        public string Nickname
        {
            get
            {
                return _nickname;
            }
            set
            {
                _nickname = value;
            }
        }

        /// <summary>
        /// 用户类型，用来跳转到对应的空间上
        /// 1:teacher,2:student,3:headMaster,4:educationAdmin,5:schoolAdmin,6:parent
        /// </summary>
        public string UserAppName
        {
            get
            {
                return _userAppName;
            }
            set
            {
                _userAppName = value;
            }
        }

        /// <summary>
        /// 头像图片地址
        /// </summary>
        public string Header50Url
        {
            get
            {
                return _header50Url;
            }
            set
            {
                _header50Url = value;
            }
        }

        /// <summary>
        /// 头像图片地址
        /// </summary>
        public string Header100Url
        {
            get
            {
                return _header100Url;
            }
            set
            {
                _header100Url = value;
            }
        }

        /// <summary>
        /// 是否记住密码
        /// </summary>
        public int IsRememberPassword
        {
            get
            {
                return _isRememberPassword;
            }
            set
            {
                _isRememberPassword = value;
            }
        }

        /// <summary>
        /// 是否自动登录
        /// </summary>
        public int IsAutoLogin
        {
            get
            {
                return _isAutoLogin;
            }
            set
            {
                _isAutoLogin = value;
            }
        }

        /// <summary>
        /// 是否默认帐号
        /// </summary>
        public int IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                _isDefault = value;
            }
        }

        /// <summary>
        /// 最后的登录时间
        /// </summary>
        public DateTime LastLoginDateTime
        {
            get
            {
                return _lastLoginDateTime;
            }
            set
            {
                _lastLoginDateTime = value;
            }
        }

        /// <summary>
        /// 是否合作伙伴：1：合作伙伴，0：非合作伙伴
        /// </summary>
        public int IsPartner
        {
            get
            {
                return _isPartner;
            }
            set
            {
                _isPartner = value;
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDateTime
        {
            get
            {
                return _createDateTime;
            }
            set
            {
                _createDateTime = value;
            }
        }

        /// <summary>
        /// 电子书横竖屏
        /// </summary>
        public Entity.Bean.BookDegree BookDegree
        {
            get
            {
                return _bookDegree;
            }
            set
            {
                _bookDegree = value;
            }
        }

        /// <summary>
        /// TA单点登录
        /// </summary>
        public string SsoLoginName
        {
            get
            {
                return _ssoLoginName;
            }
            set
            {
                _ssoLoginName = value;
            }
        }

        /// <summary>
        /// TA单点登录
        /// </summary>
        public string RsaEncryptedPassword
        {
            get
            {
                return _rsaEncryptedPassword;
            }
            set
            {
                _rsaEncryptedPassword = value;
            }
        }

        /// <summary>
        /// 单点登录OpenID
        /// </summary>
        public string SsoOpenId
        {
            get
            {
                return _ssoOpenId;
            }
            set
            {
                _ssoOpenId = value;
            }
        }

        /// <summary>
        /// 积分交换OpenID
        /// </summary>
        public string ExchangeOpenId
        {
            get
            {
                return _exchangeOpenId;
            }
            set
            {
                _exchangeOpenId = value;
            }
        }

        /// <summary>
        /// OpenApiServer
        /// </summary>
        public string OpenApiServer
        {
            get
            {
                return _openApiServer;
            }
            set
            {
                _openApiServer = value;
            }
        }

        /// <summary>
        /// OpenApiTokenServer
        /// </summary>
        public string OpenApiTokenServer
        {
            get
            {
                return _openApiTokenServer;
            }
            set
            {
                _openApiTokenServer = value;
            }
        }

        /// <summary>
        /// GrantType
        /// </summary>
        public string GrantType
        {
            get
            {
                return _grantType;
            }
            set
            {
                _grantType = value;
            }
        }

        /// <summary>
        /// EshopServer
        /// </summary>
        public string EshopServer
        {
            get { return _eshopServer; }
            set { _eshopServer = value; }
        }
        /// <summary>
        /// ItaServer
        /// </summary>
        public string ItaServer
        {
            get
            {
                return _itaServer;
            }
            set
            {
                _itaServer = value;
            }
        }
        
        /// <summary>
        /// OpenApiTokenToken
        /// </summary>
        public JToken OpenApiTokenToken
        {
            get
            {
                return _openApiTokenToken;
            }
            set
            {
                _openApiTokenToken = value;
            }
        }

        public List<Group> Groups
        {
            get
            {
                return _groups;
            }
            set
            {
                _groups = value;
            }
        }

        public Dictionary<string, Entity.Bean.UserConfig> UserConfigs
        {
            get
            {
                return _userConfigs;
            }
            set
            {
                _userConfigs = value;
            }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// 获取用户配置项值
        /// </summary>
        /// <param name="userConfigCode"></param>
        /// <returns></returns>
        public string GetUserConfigValue(string userConfigCode)
        {
            // A blank code, a null dictionary and a missing key all give string.Empty, so callers
            // cannot tell an absent setting from one stored as empty text; a stored null value
            // comes back as null. Example: asking for a code with no entry returns "".
            if (string.IsNullOrWhiteSpace(userConfigCode) || _userConfigs == null || !_userConfigs.ContainsKey(userConfigCode))
            {
                return string.Empty;
            }
            return _userConfigs[userConfigCode].UserConfigValue;
        }
        /// <summary>
        /// 更新用户配置
        /// </summary>
        /// <param name="userConfig"></param>
        public bool UpdateUserConfig(Entity.Bean.UserConfig userConfig)
        {
            // false comes only from this branch; otherwise the method returns true unless an
            // exception is thrown first.
            if (_userConfigs == null)
            { 
                return false;
            }
            // A null userConfig throws NullReferenceException here, and a null UserConfigCode
            // makes ContainsKey below throw ArgumentNullException.
            string key = userConfig.UserConfigCode;
            string value = userConfig.UserConfigValue;

            // Locks on the dictionary instance itself, so the existence check and the add or
            // update act as one step for other code that locks on the same instance.
            lock (_userConfigs)
            {
                if (_userConfigs.ContainsKey(key))
                {
                    // An existing entry keeps its own object and only its value changes. The
                    // passed userConfig is not stored, so its other fields, such as
                    // LocalUserConfigId, are dropped.
                    _userConfigs[key].UserConfigValue = value;
                }
                else
                {
                    // A new code stores the passed object itself, so later edits to that object
                    // show through UserConfigs and GetUserConfigValue.
                    _userConfigs.Add(key, userConfig);
                }
            }

            return true;
        }
        /// <summary>
        /// Scans the list in order and returns the first group whose ServerGroupId equals the
        /// argument under ==. It returns null when nothing matches or Groups is null, and when ids
        /// are duplicated, later matches are never returned.
        /// </summary>
        public Group FindGroup(string serverGroupId)
        {
            Group group = null;
            if (_groups == null)
            {
                return group;
            }
            for (int i = 0; i < _groups.Count; i++)
            {
                Group tempGroup = _groups[i];

                if (tempGroup.ServerGroupId == serverGroupId)
                {
                    group = tempGroup;

                    break;
                }
            }

            return group;
        }
        #endregion
    }
}
