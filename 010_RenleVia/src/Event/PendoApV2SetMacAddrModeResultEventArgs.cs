using System;

namespace RenleVia.Event
{
    /// <summary>
    /// 设置问答器工作模式的自定义事件参数
    /// </summary>
    public class PendoApV2SetMacAddrModeResultEventArgs : EventArgs
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="macAddr">mac地址</param>
        /// <param name="authorMacMode">工作模式</param>
        /// <param name="status">结果状态</param>
        /// <param name="message">消息</param>
        public PendoApV2SetMacAddrModeResultEventArgs(string macAddr, Wacom.PendoBtap.AuthorMacMode authorMacMode, int status, string message)
        {
            // The address string and mode are stored unchecked. Nothing ties the mode to the
            // status, so a failed status can still carry the requested mode. A null address or
            // message stays null. Only subclasses can reassign these.
            this.MacAddr = macAddr;
            this.AuthorMacMode = authorMacMode;
            this.Status = status;
            this.Message = message;
        }
        /// <summary>
        /// 构造
        /// </summary>
        protected PendoApV2SetMacAddrModeResultEventArgs()
        {
        }
        /// <summary>
        /// mac地址
        /// </summary>
        public string MacAddr { get; protected set; }
        /// <summary>
        /// 工作模式
        /// </summary>
        public Wacom.PendoBtap.AuthorMacMode AuthorMacMode { get; protected set; }
        /// <summary>
        /// 结果状态
        /// </summary>
        public int Status { get; protected set; }
        /// <summary>
        /// 消息
        /// </summary>
        public string Message { get; protected set; }
    }
}
