/*
 * A BlePacket whose direction is Receive; ToString formats its bytes with
 * BlePacketUtils.FormatPacketContent, or gives "null" when Content is null.
 */
namespace RenleVia.Wacom {
  public class BleReceivePacket : BlePacket {
    public BleReceivePacket(byte[] receiveContent)
      : base(BlePacketDirection.Receive, receiveContent) {
    }

    public override string ToString() {
      return Content != null ? BlePacketUtils.FormatPacketContent(Content) : "null";
    }
  }
}
