using System;

namespace RenleVia.Event
{
    /// <summary>
    /// 删除绑定问答器mac地址的自定义事件参数
    /// </summary>
    public class PendoApV2DeleteBindMacAddrResultEventArgs : EventArgs
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="status">结果状态</param>
        /// <param name="message">消息</param>
        public PendoApV2DeleteBindMacAddrResultEventArgs(int status, string message)
        {
            // Stored unchecked. A null message passes through as null. Status keeps whatever code
            // the caller reports, and only subclasses can reassign either value afterwards.
            this.Status = status;
            this.Message = message;
        }
        /// <summary>
        /// 构造
        /// </summary>
        protected PendoApV2DeleteBindMacAddrResultEventArgs()
        {
        }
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
