/*
 * Has the same shape as BlePacket, packet bytes plus a BlePacketDirection set by the public
 * constructor, but it is a separate class that does not derive from it.
 */
namespace RenleVia.Wacom.PendoBtap {
  public class PendoBtapPacket {
    private byte[] _content;
    private BlePacketDirection _blePacketDirection;

    private PendoBtapPacket() {
    }

    public PendoBtapPacket(BlePacketDirection blePacketDirection, byte[] content) {
      _blePacketDirection = blePacketDirection;
      _content = content;
    }

    public byte[] Content {
      get { return _content; }
      set { _content = value; }
    }

    public BlePacketDirection BlePacketDirection {
      get { return _blePacketDirection; }
      set { _blePacketDirection = value; }
    }
  }
}
