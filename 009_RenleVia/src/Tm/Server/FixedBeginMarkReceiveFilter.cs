using SuperSocket.Common;
using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Logging;
using SuperSocket.SocketBase.Protocol;
using System;
using System.Net;

namespace RenleVia.Tm.Server
{
    /// <summary>
    /// 固定包头标识的接收器
    /// </summary>
    /// <typeparam name="TRequestInfo"></typeparam>
    public abstract class FixedBeginMarkReceiveFilter<TRequestInfo> : IReceiveFilter<TRequestInfo>
        where TRequestInfo : IRequestInfo
    {
        /// <summary>
        /// 会话参数
        /// </summary>
        private TmSession m_AppSession;

        /// <summary>
        /// 长度
        /// </summary>
        private int m_SizeLength;

        /// <summary>
        /// 开始匹配状态机
        /// </summary>
        private readonly SearchMarkState<byte> m_BeginSearchState;

        /// <summary>
        /// 开始标识长度
        /// </summary>
        private readonly int m_BeginMarkLength;

        /// <summary>
        /// 是否发现起始标识
        /// </summary>
        private bool m_FoundBegin;

        /// <summary>
        /// 是否发现了请求包的长度
        /// </summary>
        private bool m_FoundBodySize;

        /// <summary>
        /// 返回
        /// </summary>
        private bool m_Rest;

        private ArraySegmentList m_BufferSegments;

        /// <summary>
        /// 总大小
        /// </summary>
        private int m_TotalLength;

        /// <summary>
        /// 包体长度
        /// </summary>
        private int m_BodyLength;

        /// <summary>
        /// The default value, which is null for reference types. It is returned whenever no
        /// complete request is ready yet.
        /// </summary>
        protected static readonly TRequestInfo NullRequestInfo = default(TRequestInfo);

        /// <summary>
        /// 剩余长度
        /// </summary>
        private int m_RestLength;

        /// <summary>
        /// 下一步接受的过滤器
        /// </summary>
        private IReceiveFilter<TRequestInfo> m_NextReceiveFilter;

        /// <summary>
        /// 当前状态
        /// </summary>
        private FilterState m_State;

        /// <summary>
        /// 剩余缓存的大大小
        /// </summary>
        public int LeftBufferSize { get; private set; }


        /// <summary>
        /// 下一步接受的过滤器
        /// </summary>
        public IReceiveFilter<TRequestInfo> NextReceiveFilter
        {
            get { return this.m_NextReceiveFilter; }
            private set { this.m_NextReceiveFilter = value; }
        }

        /// <summary>
        /// The filter's state
        /// </summary>
        public FilterState State
        {
            get { return this.m_State; }
            private set { this.m_State = value; }
        }


        /// <summary>
        /// Each session gets its own filter instance. The session must be a TmSession, because the
        /// cast here is unchecked. The mark length sets how many bytes come before the size field.
        /// </summary>
        protected FixedBeginMarkReceiveFilter(IAppServer appServer, IAppSession appSession, IPEndPoint remoteEndPoint, byte[] beginMark)
        {
            this.m_AppSession = (TmSession)appSession;
            this.m_BufferSegments = new ArraySegmentList(); //创建新缓存
            this.m_BeginMarkLength = beginMark.Length;
            this.m_BeginSearchState = new SearchMarkState<byte>(beginMark); //请求头匹配状体机
        }

        /// <summary>
        /// 过滤匹配请求
        /// </summary>
        /// <param name="readBuffer"></param>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        /// <param name="toBeCopied"></param>
        /// <param name="rest"></param>
        /// <returns></returns>
        public TRequestInfo Filter(byte[] readBuffer, int offset, int length, bool toBeCopied, out int rest)
        {
            // A rest of 0 tells SuperSocket that every byte passed in was consumed or buffered.
            rest = 0;
            //为request添加消息头
            if (!this.m_FoundBegin)
            {
                // -1 means the begin mark was not found in this buffer. Otherwise parsedLength
                // counts this buffer's bytes up to the mark's end, which is fewer than the mark
                // when the last buffer began it.
                int beginPos = -1;
                int parsedLength = 0;
                //显示无法恢复的（未寻找到）初始状态
                if (m_BeginSearchState.Matched == 0)
                {
                    //1.使用请求头匹配模式流,2.初始化为发现请求标示（匹配的流）
                    beginPos = readBuffer.SearchMark(offset, length, this.m_BeginSearchState, out parsedLength);
                }
                //如果已经寻找到了开始字段，且长度大于0
                else if (m_BeginSearchState.Matched > 0)
                {
                    //1.检查之前匹配的头状态，如果和目前读取的一致，则从头标记的状态开始查询，否则从读取内容开始查询
                    beginPos = readBuffer.SearchMark(offset, length, this.m_BeginSearchState, out parsedLength);
                }
                else //没有找到开始字段返回error
                {
                    rest = 0;
                    this.State = FilterState.Error;
                    return NullRequestInfo;
                }
                //如果没有发现请求标识，则跳出
                if (beginPos < 0)
                {
                    // Without a mark the bytes are not kept: the search state remembers how much of
                    // a mark split across two reads was matched, and the list is cleared once the
                    // mark is found.
                    this.m_BufferSegments.ClearSegements();
                    rest = 0;
                    return NullRequestInfo;
                }
                else
                {
                    //添加请求数据段
                    if (beginPos > 0)
                        this.AddArraySegment(readBuffer, offset, beginPos - offset, toBeCopied);
                    //解析出的请求头字符串超过最大的可能请求头长度，则清空
                    if (this.m_BufferSegments.Count > this.m_BeginMarkLength)
                    {
                        this.m_BufferSegments.ClearSegements();
                        this.m_SizeLength = 0;
                    }
                    //计算剩余的长度
                    m_RestLength = length - parsedLength;//包字节长度
                    m_BufferSegments.ClearSegements();
                    // The buffer restarts with the mark itself, also when nothing follows it yet,
                    // so the size read later at mark length + 2 is counted from the packet start.
                    m_BufferSegments.AddSegment(m_BeginSearchState.Mark, 0, m_BeginMarkLength, false);
                    //如果还有剩余的字节，仍然继续做过滤，通过递归的方式，直到把剩余的字节都遍历完
                    if (m_RestLength > 0)
                    {
                        //如果标识了请求头的长度，则至少收集到开始标识的开始一位字节才会递归
                        if (m_BodyLength > 0 && m_RestLength >= 1)
                        {
                            // Once a body length is known, the bytes after the mark go straight to
                            // the subclass. The leftover count is taken from the next filter
                            // unless it is in error.
                            var info = this.ProcessMatchedRequest(readBuffer, beginPos + this.m_BeginMarkLength, m_RestLength);
                            rest = this.m_NextReceiveFilter.State == FilterState.Error ? 0 : this.m_NextReceiveFilter.LeftBufferSize;

                            return info;
                        }
                        else
                        {
                            // The same filter keeps reading: the bytes after the mark go on
                            // below as the packet's next bytes.
                            this.m_NextReceiveFilter = this;
                            offset += parsedLength;
                            length = m_RestLength;
                        }
                    }
                    else
                    {
                        rest = 0;
                        this.m_NextReceiveFilter = this;
                    }
                    //初始化为发现开始标识为真
                    this.m_FoundBegin = true;
                    if (m_RestLength == 0)
                        return NullRequestInfo;
                }
            }
            {
                //发现头标识，但是没有发现头部长度，则长度累加
                m_BufferSegments.AddSegment(readBuffer, offset, length, toBeCopied);
                if (!this.m_FoundBodySize)
                {
                    // The size is read once the whole header is buffered; a header split across
                    // reads waits for the next one.
                    if (m_BufferSegments.Count < m_BeginMarkLength + 4)
                        return NullRequestInfo;
                    // The header is the mark plus 4 bytes. The size is the UInt16 at mark length +
                    // 2, in machine byte order. With a 4-byte mark, bytes 6 and 7 holding 0x10,
                    // 0x00 give 16 on x86.
                    byte[] tt = m_BufferSegments.ToArrayData(0, m_BeginMarkLength + 4);
                    //当前包长度
                    int currentTotalLength = BitConverter.ToUInt16(tt, m_BeginMarkLength + 2);
                    //应用会话的长度/默认应用长度
                    int maxLength = 65536;

                    // An oversized length logs the first four bytes, drops all parse state and
                    // reports Error, so no body is awaited.
                    if (currentTotalLength > maxLength)
                    {
                        this.m_AppSession.Logger.Error("Session[Id=" + m_AppSession.SessionID + "]Received a request, but its length is " + currentTotalLength.ToString() +
                                "; maxRequestLength=" + maxLength + "request[" + tt[0].ToString("X2") + "," + tt[1].ToString("X2") + "," + tt[2].ToString("X2") + "," + tt[3].ToString("X2") + "]");
                        this.m_BodyLength = 0;
                        this.m_NextReceiveFilter = this;
                        this.m_Rest = false;
                        this.InternalReset();
                        this.State = FilterState.Error;

                        rest = this.m_NextReceiveFilter.LeftBufferSize;
                        return NullRequestInfo;
                    }

                    // The size counts the whole packet from the first mark byte, because it is
                    // compared below with everything buffered.
                    this.m_BodyLength = currentTotalLength;
                    this.m_TotalLength = currentTotalLength;
                    this.m_FoundBodySize = true;
                }

                //剩余长度
                m_RestLength = this.m_BufferSegments.Count;
                // Once the whole packet is buffered, the extra is trimmed off the end and reported
                // as rest (it can only come from this read), so SuperSocket offers those bytes
                // again. The packet goes to the subclass from its first mark byte, and the search
                // starts over for the next packet.
                if (m_RestLength >= this.m_TotalLength)
                {
                    this.m_BufferSegments.TrimEnd(m_RestLength - this.m_TotalLength);
                    this.m_BodyLength = 0;

                    rest = Math.Min(m_RestLength - this.m_TotalLength, length);
                    this.m_Rest = false;
                    var info = this.ProcessMatchedRequest(this.m_BufferSegments.ToArrayData(0, this.m_TotalLength), 0, this.m_TotalLength);
                    this.m_BufferSegments.ClearSegements();
                    this.InternalReset();
                    return info;
                }
                else
                {
                    // The packet is not over yet, so parsing waits for more data.
                    rest = 0;
                    this.m_NextReceiveFilter = this;
                    this.m_Rest = true;
                    this.State = FilterState.Normal;
                }
            }

            return NullRequestInfo;
        }

        /// <summary>
        /// TmResiveFilter的重置
        /// </summary>
        public void Reset()
        {
            // A full reset also empties the buffered bytes. InternalReset alone keeps them.
            this.m_BufferSegments.ClearSegements();
            this.m_NextReceiveFilter = this;
            this.State = FilterState.Normal;
            this.InternalReset();
        }

        /// <summary>
        /// 内部重置
        /// </summary>
        private void InternalReset()
        {
            // Setting Matched back to 0 makes the next search start matching the mark from its
            // first byte.
            this.m_FoundBegin = false;
            this.m_FoundBodySize = false;
            this.m_SizeLength = 0;
            this.m_BodyLength = 0;
            this.m_BeginSearchState.Matched = 0;
        }

        /// <summary>
        /// 添加请求数据
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        /// <param name="toBeCopied">if set to <c>true</c> [to be copied].</param>
        protected void AddArraySegment(byte[] buffer, int offset, int length, bool toBeCopied)
        {
            // When toBeCopied is true the caller will reuse readBuffer, so the segment needs its
            // own copy.
            if (!toBeCopied)
            {
                this.m_BufferSegments.AddSegment(buffer, offset, length);
                return;
            }

            var newArray = new byte[length];
            Array.Copy(buffer, offset, newArray, 0, length);
            this.m_BufferSegments.AddSegment(newArray, 0, length);
        }

        /// <summary>
        /// 处理已经匹配的请求
        /// </summary>
        /// <param name="readBuffer">The read buffer.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        /// <returns></returns>
        protected abstract TRequestInfo ProcessMatchedRequest(byte[] readBuffer, int offset, int length);
    }
}
