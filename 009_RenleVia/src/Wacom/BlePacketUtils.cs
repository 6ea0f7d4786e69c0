using System;
using System.IO.Ports;
using System.Text;
using RenleVia.Wacom.Pendo;

namespace RenleVia.Wacom {
  /// <summary>
  /// The Wacom pen's BLE dongle speaks the Pendo dongle's 0x99 commands (PendoBlePacketUtils),
  /// with three more: the pen's address (99 23), name (99 26) and device id (99 28).
  /// </summary>
  public class BlePacketUtils {
    public static byte[] GetTestCommand() {
      return PendoBlePacketUtils.GetTestCommand();
    }

    public static byte[] GetBleAddressCommand() {
      return new byte[] { 0x99, 0x23 };
    }

    public static byte[] GetBleFirmwareVersionCommand() {
      return PendoBlePacketUtils.GetBleFirmwareVersionCommand();
    }

    public static byte[] GetBleNameCommand() {
      return new byte[] { 0x99, 0x26 };
    }

    public static byte[] GetSearchAndConnectBleCommand() {
      return PendoBlePacketUtils.GetSearchAndConnectBleCommand();
    }

    public static byte[] GetBleConnectStatusCommand() {
      return PendoBlePacketUtils.GetBleConnectStatusCommand();
    }

    public static byte[] GetDisconnectBleCommand() {
      return PendoBlePacketUtils.GetDisconnectBleCommand();
    }

    public static byte[] GetResetCommand() {
      return PendoBlePacketUtils.GetResetCommand();
    }

    public static byte[] GetRealTimeModeCommand() {
      return PendoBlePacketUtils.GetRealTimeModeCommand();
    }

    public static byte[] GetDeviceIdCommand() {
      return new byte[] { 0x99, 0x28 };
    }

    public static byte[] GetBatteryStateCommand() {
      return PendoBlePacketUtils.GetBatteryStateCommand();
    }

    public static string FormatPacketContent(byte[] content) {
      return PendoBlePacketUtils.FormatPacketContent(content);
    }

    // the 9-byte reply to a search or an address command: "aa:bb:cc:dd:ee:ff"
    public static string GetBleAddress(byte[] content) {
      return PendoBlePacketUtils.GetBleAddress(content);
    }

    /// <summary>
    /// The 6-byte reply to the device id command: "00:13:43"; null for any other reply.
    /// </summary>
    public static string GetDeviceId(byte[] content) {
      if (content == null || content.Length != 6 || content[1] != 0x28) {
        return null;
      }
      return content[3].ToString("x2") + ":" + content[4].ToString("x2") + ":" + content[5].ToString("x2");
    }

    public static bool IsTestSuccess(byte[] data) {
      return PendoBlePacketUtils.IsTestSuccess(data);
    }

    /// <summary>
    /// A reply of the dongle: 0x99, the command and at least its result byte.
    /// </summary>
    public static bool IsValidWacomData(byte[] command) {
      return command != null && command.Length >= 3 && command[0] == 0x99;
    }

    /// <summary>
    /// Sends a command to the dongle and reads its reply, whose length the command fixes; null
    /// when the dongle does not answer in time (the port's ReadTimeout).
    /// </summary>
    public static byte[] Request(SerialPort serialPort, byte[] command) {
      byte[] reply = new byte[GetReplyLength(command)];
      lock (serialPort) {
        serialPort.DiscardInBuffer();
        serialPort.Write(command, 0, command.Length);
        try {
          for (int read = 0; read < reply.Length;) {
            read += serialPort.Read(reply, read, reply.Length - read);
          }
        } catch (TimeoutException) {
          return null;
        }
      }
      return reply;
    }

    // 回复长度: device id 6, firmware version 8, search and address 9, name 18, connect (id and
    // name) 21, battery 4, others 3
    private static int GetReplyLength(byte[] command) {
      switch (command[1]) {
        case 0x28: return 6;
        case 0x30: return 8;
        case 0x22:
        case 0x23: return 9;
        case 0x26: return 18;
        case 0x21: return 21;
        case 0x35: return 4;
        default: return 3;
      }
    }
  }
}
