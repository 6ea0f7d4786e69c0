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
		PendoApV2,
		/// <summary>
		/// The Pendo Bluetooth 2.0 access point (BTAP frames over a serial port).
		/// </summary>
		PendoBT20
	}
}
