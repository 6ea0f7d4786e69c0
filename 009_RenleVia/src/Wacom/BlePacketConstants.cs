/*
 * Declares an internal class BlePacketConstants that has no members.
 */
namespace RenleVia.Wacom {
  internal class BlePacketConstants {
  }
}
