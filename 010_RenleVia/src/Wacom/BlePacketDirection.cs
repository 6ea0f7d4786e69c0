namespace RenleVia.Wacom
{
	public enum BlePacketDirection
	{
		/// <summary>
		/// Same numbering as PacketDirection: Receive 1, Send 2.
		/// </summary>
		Receive = 1,
		Send,
		// what the PC sends (PendoBleSendPacket)
		PcSend = Send
	}
}
