using RenleVia.Wacom.PendoBtap;

namespace RenleVia.DataBean
{
    /// <summary>
    /// 内置的三个客户端设备(A/B/C组), 清除客户端设备时保留
    /// </summary>
    public static class ClientDevice
    {
        public static readonly PendoClientDevice DEV_A = new PendoClientDevice(-1, "DEV_A", "DEV_A", "A");
        public static readonly PendoClientDevice DEV_B = new PendoClientDevice(-2, "DEV_B", "DEV_B", "B");
        public static readonly PendoClientDevice DEV_C = new PendoClientDevice(-3, "DEV_C", "DEV_C", "C");
    }

    /// <summary>
    /// 没有客户端设备时保存数据所用的空设备
    /// </summary>
    public static class DevApEmptyClientDevice
    {
        public static readonly PendoClientDevice DEV = new PendoClientDevice(0, "", "", "");
    }

    /// <summary>
    /// 保存结果的消息编号
    /// </summary>
    public static class BoardAuthorMessageId
    {
        public const int OK = 0;
        public const int ERROR = 1;
    }
}
