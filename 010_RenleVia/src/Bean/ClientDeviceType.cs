/*
 * Lists the client device models, with Unknown as the zero default.
 */
namespace RenleVia.Bean
{
	public enum ClientDeviceType
	{
		Unknown,
		PendoA4,
		BrarezaA4,
		BrarezaA5,
		PendoA4V2,
		BrarezaA4V2,
		PendoA5V2
	}
}
