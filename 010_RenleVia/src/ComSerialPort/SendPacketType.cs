/*
 * Sent packet kinds with explicit values, so declaration order differs from numeric order.
 */
namespace RenleVia.ComSerialPort
{
	public enum SendPacketType
	{
		None,
		ReplyLoginSuccess,
		ReplyLoginFail = 6,
		ReplyLogoutSuccess = 7,
		SetAnswerType = 2,
		SetPointType = 3,
		GetChannel = 4,
		SetChannel = 5
	}
}
