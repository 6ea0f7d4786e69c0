/*
 * Stores one per-user setting: a code and a text value, scoped by Md5UserId, with a local integer
 * id. User keeps these in a dictionary keyed by UserConfigCode. User.UpdateUserConfig copies
 * UserConfigValue into an existing entry with the same code, or stores this object itself when the
 * code is new.
 */
namespace Entity.Bean
{
    /// <summary>
    /// 本地用户配置
    /// </summary>
    public class UserConfig
    {
        private int localUserConfigId;
        private string _md5UserId = null;
        /// <summary>
        /// Must be non-null before the object goes to User.UpdateUserConfig, because it is used as
        /// a dictionary key there and a null key makes the lookup throw ArgumentNullException.
        /// </summary>
        private string _userConfigCode = null;
        private string _userConfigValue = null;

        /// <summary>
        /// 本地用户配置ID
        /// </summary>
        public int LocalUserConfigId
        {
            get
            {
                return localUserConfigId;
            }
            set
            {
                localUserConfigId = value;
            }
        }

        /// <summary>
        /// 本地老师ID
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
        /// 用户配置码
        /// </summary>
        public string UserConfigCode
        {
            get
            {
                return _userConfigCode;
            }
            set
            {
                _userConfigCode = value;
            }
        }

        /// <summary>
        /// 本地用户值
        /// </summary>
        public string UserConfigValue
        {
            get
            {
                return _userConfigValue;
            }
            set
            {
                _userConfigValue = value;
            }
        }
    }
}
