/*
 * Client device modes; Lock is set to five, so four has no name.
 */
namespace RenleVia.Brareza
{
	public enum BrarezaClientDeviceMode
	{
		Write,
		SingleQuestion,
		MultiQuestion,
		VolumeQuestion,
		Lock = 5
	}
}
