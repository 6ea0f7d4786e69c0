using System;

namespace RenleVia.Tm.Bean
{
    /// <summary>
    ///  议政宝客户端设备（手机）：测试过（扫描到）本服务端的设备
    /// </summary>
    public class TmDevice
    {
        /// <summary>
        ///  客户端设备唯一ID，与会话的TmDeviceId相同
        /// </summary>
        public String DeviceId { get; set; }

        public String DeviceName { get; set; }
    }
}
