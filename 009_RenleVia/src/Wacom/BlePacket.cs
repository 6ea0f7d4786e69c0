/*
 * Holds a settable pair of packet bytes and a BlePacketDirection. The public constructor sets
 * both, and BleSendPacket and BleReceivePacket each fix the direction through it.
 */
namespace RenleVia.Wacom {
  public class BlePacket {
    private byte[] _content;
    private BlePacketDirection _blePacketDirection;

    private BlePacket() {
    }

    public BlePacket(BlePacketDirection blePacketDirection, byte[] content) {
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
