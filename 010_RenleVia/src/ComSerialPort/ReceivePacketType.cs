/*
 * Received packet kinds, numbered from Login as one to ReplyGetChannel as eight.
 */
namespace RenleVia.ComSerialPort
{
	public enum ReceivePacketType
	{
		Login = 1,
		Logout,
		Answer,
		SetPoint,
		GrabAnswer,
		ReplyOk,
		ReplyErr,
		ReplyGetChannel
	}
}
