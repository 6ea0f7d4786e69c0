using Microsoft.Win32;

namespace RenleVia.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static global::RenleVia.Properties.Settings defaultInstance = ((global::RenleVia.Properties.Settings)(global::System.Configuration.SettingsBase.Synchronized(new global::RenleVia.Properties.Settings())));

        public Settings()
        {

        }

        /// <summary>
        /// 设置改变的事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e)
        {

        }
        /// <summary>
        /// 设置保存的事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e)
        {

        }
        /// <summary>
        /// 返回初始化变量
        /// </summary>
        public static global::RenleVia.Properties.Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// 已打开的调试日志标记 (AppUtils.LogSetting)
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::CommonTypes.DebugFlag DebugFlags
        {
            get { return ((global::CommonTypes.DebugFlag)(this["DebugFlags"])); }
            set { this["DebugFlags"] = value; }
        }

        /// <summary>
        /// 网络测试的主机（NetworkTest）
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string NetworkTestHost
        {
            get { return ((string)(this["NetworkTestHost"])); }
            set { this["NetworkTestHost"] = value; }
        }

        /// <summary>
        /// 网络测试的web请求和telnet端口
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int NetworkTestPort
        {
            get { return ((int)(this["NetworkTestPort"])); }
            set { this["NetworkTestPort"] = value; }
        }

        /// <summary>
        /// 网络测试的TCP连接端口
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6666")]
        public int NetworkTestTcpPort
        {
            get { return ((int)(this["NetworkTestTcpPort"])); }
            set { this["NetworkTestTcpPort"] = value; }
        }

        /// <summary>
        /// 网络测试Ping的域名
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("localhost")]
        public string NetworkTestDomainName
        {
            get { return ((string)(this["NetworkTestDomainName"])); }
            set { this["NetworkTestDomainName"] = value; }
        }

        /// <summary>
        /// SocketClient 连接的主机
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string SocketClientHost
        {
            get { return ((string)(this["SocketClientHost"])); }
            set { this["SocketClientHost"] = value; }
        }

        /// <summary>
        /// SocketClient 连接的端口（本机 Tm 服务）
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("28385")]
        public int SocketClientPort
        {
            get { return ((int)(this["SocketClientPort"])); }
            set { this["SocketClientPort"] = value; }
        }

        /// <summary>
        /// 本地笔记上传的地址（UploadFactory）
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:28113/upload/")]
        public string UploadUrl
        {
            get { return ((string)(this["UploadUrl"])); }
            set { this["UploadUrl"] = value; }
        }
    }
}
