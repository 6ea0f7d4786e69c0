namespace RenleVia.Wacom.Pendo
{
    /// <summary>
    /// 笔设备常量
    /// </summary>
    public class PendoPenConstants
    {
        // 缓存笔记本的最低 BLE 固件版本 (ASCII, as the dongle reports versions)
        public static readonly byte[] BleFirmwareVersionMin = { (byte)'1', (byte)'.', (byte)'0', (byte)'3' };

        // 固件升级文件: PendoBle_<version>.bin
        public const string UpgradeFilePrefix = "PendoBle_";
        public const string UpgradeFileExtension = ".bin";

        // 轮询间隔 (ms)
        public const long TimeIntervalOfGetBattery = 60 * 1000;
        public const long TimeIntervalOfSearchAndConnectBle = 5 * 1000;
        public const long TimeIntervalOfGetDeviceId = 3 * 1000;
        public const long TimeIntervalOfGetBleConnectStatus = 2 * 1000;
    }
}
