using System;

namespace RenleVia.Event
{
    /// <summary>
    /// 白板页号改变事件参数定义
    /// </summary>
    public class WorkbenchPageNoChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 页号
        /// </summary>
        public int PageNo { get; protected set; }

        /// <summary>
        /// 页数
        /// </summary>
        public int PageCount { get; protected set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageNo"></param>
        /// <param name="pageCount"></param>
        public WorkbenchPageNoChangedEventArgs(int pageNo, int pageCount)
        {
            // No check is made that PageNo lies within PageCount or that either is positive;
            // handlers must not assume a range.
            this.PageNo = pageNo;
            this.PageCount = pageCount;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected WorkbenchPageNoChangedEventArgs()
        {
        }
    }
}
