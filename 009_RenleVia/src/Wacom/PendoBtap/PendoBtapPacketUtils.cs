/*
 * Gathers static helpers for the Btap device. Builders return byte[] commands; some take a MAC
 * address as bytes, the author update also takes an AuthorMacMode, and the send-data request takes
 * device and module MAC bytes with a success flag. Converters go between a MAC address string and
 * its bytes, also for a slice given by index and length. A formatter handles packet bytes,
 * GetPointData reads a PressurePoint at an index of received data, and bool checks cover test
 * replies and whole or sliced data. The private GetCommandWithCheckSum takes a command array and
 * returns nothing.
 */
using BlackBoardControl;

namespace RenleVia.Wacom.PendoBtap {
  public class PendoBtapPacketUtils {
    public static byte[] GetTestCommand() {
      return null;
    }

    public static byte[] GetBtapSoftwareVersionCommand() {
      return null;
    }

    public static byte[] GetBtapDeleteAllAuthorMacAddrCommand() {
      return null;
    }

    public static byte[] GetBtapDeleteAuthorMacAddrCommand(byte[] macAddress) {
      return null;
    }

    public static byte[] GetBtapUpdataAuthorMacAddrCommand(byte[] macAddress, AuthorMacMode mode) {
      return null;
    }

    public static byte[] GetBtapGetAllA4StateCommand() {
      return null;
    }

    public static byte[] GetBtapGetA4StateCommand(byte[] macAddress) {
      return null;
    }

    public static byte[] GetBtapRequestSendDataCommand(byte[] deviceMacData, byte[] moudleMacData, bool success) {
      return null;
    }

    public static byte[] GetBtapStartRoutingCommand() {
      return null;
    }

    public static byte[] GetBtapStopRoutingCommand() {
      return null;
    }

    public static string FormatPacketContent(byte[] content) {
      return null;
    }

    public static PressurePoint GetPointData(byte[] data, int index) {
      return null;
    }

    public static byte[] GetMacAddrData(string macAddr) {
      return null;
    }

    public static string GetMacAddrString(byte[] macAddr) {
      return null;
    }

    public static string GetMacAddrString(byte[] macAddr, int index, int len) {
      return null;
    }

    public static bool IsTestSuccess(byte[] data) {
      return true;
    }

    public static bool IsValidWacomData(byte[] command) {
      return true;
    }

    public static bool IsValidWacomData(byte[] command, int index, int len) {
      return true;
    }

    private static void GetCommandWithCheckSum(byte[] command) {
    }
  }
}
