namespace RenleVia.Bean
{
	/// <summary>
	/// None is 0, the default for an unset field.
	/// </summary>
	public enum ApDeviceType
	{
		None,
		PendoAp,
		BrarezaAp,
		BrarezaWifiQa,
		PendoApV2
	}
}
