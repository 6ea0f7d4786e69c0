namespace RenleVia.Wacom.PendoBtap
{
	public enum AuthorMacMode
	{
		/// <summary>
		/// Disable is 0, the default mode.
		/// </summary>
		Disable,
		ApMode,
		RealTime,
		/// <summary>
		/// Count of the modes above (the end of the range).
		/// </summary>
		END
	}
}
