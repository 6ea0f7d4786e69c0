using System;

namespace Parameters
{
    /// <summary>
    /// 配置参数管理基类
    /// </summary>
    public abstract class ConfigBase
    {
        /// <summary>
        /// 配置参数公司名称
        /// </summary>
        protected const string COMPANY_FOLDER_NAME = "j0";

        /// <summary>
        /// 配置参数产品名称
        /// </summary>
        protected const string PRODUCT_FOLDER_NAME = "cysavan";

        /// <summary>
        /// 用于读取配置文件的string类型的值
        /// </summary>
        /// <param name="section">配置ini文件的section</param>
        /// <param name="key">配置ini文件的key</param>
        /// <returns>对应的值</returns>
        protected string ReadStringValue(string section, string key)
        {
            // 获取对应的值
            string value = Config.Instance.Read(section, key);

            // 将值返回
            return value;
        }


        /// <summary>
        /// 用于读取配置文件的int类型的值
        /// </summary>
        /// <param name="section">配置ini文件的section</param>
        /// <param name="key">配置ini文件的key</param>
        /// <returns>对应的值</returns>
        protected int ReadIntValue(string section, string key)
        {
            // 获取对应的值
            string value = Config.Instance.Read(section, key);


            // 将值返回
            return Convert.ToInt32(value);
        }


        /// <summary>
        /// 用于读取配置文件的float类型的值
        /// </summary>
        /// <param name="section">配置ini文件的section</param>
        /// <param name="key">配置ini文件的key</param>
        /// <returns>对应的值</returns>
        protected float ReadFloatValue(string section, string key)
        {
            // 获取对应的值
            string value = Config.Instance.Read(section, key);

            // 将值返回
            return Convert.ToSingle(value);
        }


        /// <summary>
        /// 用于读取配置文件的bool类型的值
        /// </summary>
        /// <param name="section">配置ini文件的section</param>
        /// <param name="key">配置ini文件的key</param>
        /// <returns>对应的值</returns>
        protected bool ReadBooleanValue(string section, string key)
        {
            // 获取对应的值
            string value = Config.Instance.Read(section, key);

            // 将值返回
            return Convert.ToBoolean(value);
        }


        /// <summary>
        /// 向配置文件写入值
        /// </summary>
        /// <param name="section">配置ini文件的section</param>
        /// <param name="key">配置ini文件的key</param>
        /// <param name="value">要修改的值</param>
        protected void WriteStringValue(string section, string key, string value)
        {
            // Writes go straight to disk through the shared Config instance. Nothing is cached
            // here, so a later read returns the new value.
            Config.Instance.Write(section, key, value);
        }
    }
}
