using System;

namespace RenleVia.Event
{
    /// <summary>
    /// 品达物理笔扫描结果参数定义
    /// </summary>
    public class PendoBleScanResultEventArgs: EventArgs
    {
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; protected set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// 信号强度
        /// </summary>
        public int Rssi { get; protected set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="rssi"></param>
        public PendoBleScanResultEventArgs(string id, string name, int rssi)
        {
            // Id is a string here, while the robot scan result uses a uint. Rssi is a signed int
            // and is stored unchanged, so negative readings pass through as given.
            this.Id=id;
            this.Name = name;
            this.Rssi= rssi;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected PendoBleScanResultEventArgs()
        {
        }
    }
}
