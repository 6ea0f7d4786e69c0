namespace System.Data.SQLite
{
	/// <summary>
	/// The type of a column of an SQLiteTable.
	/// </summary>
	public enum ColType
	{
		Text,
		DateTime,
		Integer,
		Decimal,
		BLOB
	}
}
