namespace RenleVia.Wacom {
  /// <summary>
  /// Every builder and formatter here returns null, and both checks always return true.
  /// </summary>
  public class BlePacketUtils {
    public static byte[] GetTestCommand() {
      return null;
    }

    public static byte[] GetBleAddressCommand() {
      return null;
    }

    public static byte[] GetBleFirmwareVersionCommand() {
      return null;
    }

    public static byte[] GetBleNameCommand() {
      return null;
    }

    public static byte[] GetSearchAndConnectBleCommand() {
      return null;
    }

    public static byte[] GetBleConnectStatusCommand() {
      return null;
    }

    public static byte[] GetDisconnectBleCommand() {
      return null;
    }

    public static byte[] GetResetCommand() {
      return null;
    }

    public static byte[] GetRealTimeModeCommand() {
      return null;
    }

    public static byte[] GetDeviceIdCommand() {
      return null;
    }

    public static byte[] GetBatteryStateCommand() {
      return null;
    }

    public static string FormatPacketContent(byte[] content) {
      return null;
    }

    public static string GetBleAddress(byte[] content) {
      return null;
    }

    public static string GetDeviceId(byte[] content) {
      return null;
    }

    /// <summary>
    /// Always true, whatever data is passed, including null.
    /// </summary>
    public static bool IsTestSuccess(byte[] data) {
      return true;
    }

    /// <summary>
    /// Always true, so any command counts as valid.
    /// </summary>
    public static bool IsValidWacomData(byte[] command) {
      return true;
    }
  }
}
