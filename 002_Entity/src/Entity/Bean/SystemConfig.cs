/*
 * Stores one global setting as a code and value string pair with a local integer id. All three are
 * plain get/set with no checks, so the strings start null and the id starts at 0. The value is
 * kept as raw text, and nothing here parses or validates it.
 */
namespace Entity.Bean
{
    /// <summary>
    /// 本地全局设置
    /// </summary>
    public class SystemConfig
    {
        private int _localSystemConfigId;
        private string _systemConfigCode = null;
        private string _systemConfigValue = null;

        /// <summary>
        /// 本地全局设置ID
        /// </summary>
        public int LocalSystemConfigId
        {
            get
            {
                return _localSystemConfigId;
            }
            set
            {
                _localSystemConfigId = value;
            }
        }

        /// <summary>
        /// 全局设置码
        /// </summary>
        public string SystemConfigCode
        {
            get
            {
                return _systemConfigCode;
            }
            set
            {
                _systemConfigCode = value;
            }
        }

        /// <summary>
        /// 本地全局值
        /// </summary>
        public string SystemConfigValue
        {
            get
            {
                return _systemConfigValue;
            }
            set
            {
                _systemConfigValue = value;
            }
        }
    }
}
