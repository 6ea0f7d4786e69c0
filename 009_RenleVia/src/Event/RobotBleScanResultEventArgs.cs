using System;

namespace RenleVia.Event
{
    /// <summary>
    /// 机器人蓝牙笔扫描结果参数定义
    /// </summary>
    public class RobotBleScanResultEventArgs: EventArgs
    {
        /// <summary>
        ///  已扫描数量
        /// </summary>
        public uint Num { get; protected set; }

        /// <summary>
        /// ID
        /// </summary>
        public uint Id { get; protected set; }

        /// <summary>
        /// 信号强度
        /// </summary>
        public uint Rssi { get; protected set; }

        /// <summary>
        /// 是否匹配
        /// </summary>
        public bool Match { get; protected set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="num"></param>
        /// <param name="id"></param>
        /// <param name="rssi"></param>
        /// <param name="match"></param>
        /// <param name="name"></param>
        public RobotBleScanResultEventArgs(uint num, uint id, uint rssi, bool match, string name)
        {
            // All counts here are uint, so a negative value cannot be carried; the signal strength
            // is unsigned here, while the Pendo scan result stores it as a signed int. Name may be
            // null.
            this.Num=num;
            this.Id=id;
            this.Rssi= rssi;
            this.Match = match;
            this.Name = name;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected RobotBleScanResultEventArgs()
        {
        }
    }
}
