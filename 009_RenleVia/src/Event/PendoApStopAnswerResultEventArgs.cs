using System;

namespace RenleVia.Event
{
    /// <summary>
    /// 停止进入答题模式
    /// </summary>
    public class PendoApStopAnswerResultEventArgs : EventArgs
    {
        /// <summary>
        /// 进入答题模式状态
        /// </summary>
        public int Status { get; protected set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string Message { get; protected set; }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="status"></param>
        /// <param name="message"></param>
        public PendoApStopAnswerResultEventArgs(int status, string message)
        {
            // Status and Message are stored as given; no range or null check is made, so
            // subscribers must handle any status code and a null message.
            this.Status = status;
            this.Message = message;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected PendoApStopAnswerResultEventArgs()
        {
        }
    }
}
