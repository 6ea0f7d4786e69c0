/*
 * A BlePacket whose direction is Send, with an int SendCount that starts at 0 and changes only
 * through its setter; ToString formats Content as BleReceivePacket does.
 */
namespace RenleVia.Wacom {
  public class BleSendPacket : BlePacket {
    private int _sendCount;

    public BleSendPacket(byte[] sendContent)
      : base(BlePacketDirection.Send, sendContent) {
    }

    public int SendCount {
      get { return _sendCount; }
      set { _sendCount = value; }
    }

    public override string ToString() {
      return Content != null ? BlePacketUtils.FormatPacketContent(Content) : "null";
    }
  }
}
