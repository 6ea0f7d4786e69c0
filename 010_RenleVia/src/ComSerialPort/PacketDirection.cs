namespace RenleVia.ComSerialPort
{
	public enum PacketDirection
	{
		/// <summary>
		/// Starts at 1, so the default 0 is neither direction.
		/// </summary>
		Receive = 1,
		Send,
		// the names the 009 packets use
		IN = Receive,
		OUT = Send
	}
}
