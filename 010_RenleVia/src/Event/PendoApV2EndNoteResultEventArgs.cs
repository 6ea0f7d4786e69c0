using System;

namespace RenleVia.Event
{
    /// <summary>
    /// 结束笔录的自定义事件参数
    /// </summary>
    public class PendoApV2EndNoteResultEventArgs : EventArgs
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="status">结果状态</param>
        /// <param name="message">消息</param>
        public PendoApV2EndNoteResultEventArgs(int status, string message)
        {
            // Values are stored exactly as given, with no check. A null message stays null, and
            // the status code is not interpreted here. Only derived types can change them later.
            this.Status = status;
            this.Message = message;
        }
        /// <summary>
        /// 构造
        /// </summary>
        protected PendoApV2EndNoteResultEventArgs()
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
