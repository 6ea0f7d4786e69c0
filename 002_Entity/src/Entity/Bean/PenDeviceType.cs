namespace Entity.Bean
{
    /// <summary>
    /// 笔设备类型
    /// </summary>
    public enum PenDeviceType : ushort
    {
        /// <summary>
        /// 未知设备
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 笔尚 A4V1
        /// </summary>
        PendoA4 = 1,
        /// <summary>
        /// Wacom A5 只有硬件，驱动是从设备，无出品商。
        /// </summary>
        WacomA5 = 2,
        /// <summary>
        /// 颉灵 A4
        /// </summary>
        BrareZaA4 = 3,
        /// <summary>
        /// 颉灵 A5
        /// </summary>
        BrareZaA5 = 4,
        /// <summary>
        /// 笔尚 A4V2
        /// </summary>
        PendoA4V2 = 5,
        /// <summary>
        /// 无设备: the name the Pendo dongle code gives Unknown
        /// </summary>
        Null = Unknown,
        /// <summary>
        /// 笔尚蓝牙接收器上的笔
        /// </summary>
        PendeDevice = 6,
        /// <summary>
        /// 缓存数字笔记本 (BLE firmware from PendoPenConstants.BleFirmwareVersionMin on)
        /// </summary>
        BufferDigitalNotebook = 7,
        /// <summary>
        /// 离线数字笔记本 (older BLE firmware)
        /// </summary>
        OffLineDigitalNotebook = 8
    }
}
