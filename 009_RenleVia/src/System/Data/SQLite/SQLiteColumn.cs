namespace System.Data.SQLite
{
    /// <summary>
	/// 数据库表中每个栏位的属性集
	/// </summary>
	public class SQLiteColumn
	{
		#region fields...

		/// <summary>
		/// 栏位英文名
		/// </summary>
		public string ColumnName;
		/// <summary>
		/// 是否为主键
		/// </summary>
		public bool PrimaryKey;
		/// <summary>
		/// 栏位数据类型
		/// </summary>
		public ColType ColDataType;
		/// <summary>
		/// 是否自动增加 (Auto Inc.)
		/// </summary>
		public bool AutoIncrement;
		/// <summary>
		/// 不为空 (Not NULL)
		/// </summary>
		public bool NotNull;
		/// <summary>
		/// 默认值
		/// </summary>
		public string DefaultValue;

		#endregion

		#region method...

		/// <summary>
		/// Every field keeps its default: flags are false, name and default value are null, and the
		/// data type is ColType's default.
		/// </summary>
		public SQLiteColumn()
		{
		}
		/// <summary>
		/// 创建一个数据库栏位的连接
		/// </summary>
		/// <param name="colName">栏位名</param>
		public SQLiteColumn(string colName)
		{
			ColumnName = colName;
		}
		/// <summary>
		/// 创建一个数据库栏位的连接
		/// </summary>
		/// <param name="colName">栏位名</param>
		/// <param name="colDataType">数据类型</param>
		public SQLiteColumn(string colName, ColType colDataType)
		{
			ColumnName = colName;
			ColDataType = colDataType;
		}

		/// <summary>
		/// 创建一个数据库栏位的连接
		/// </summary>
		/// <param name="colName">栏位名</param>
		/// <param name="autoIncrement">是否为自动递增</param>
		public SQLiteColumn(string colName, bool autoIncrement)
		{
			ColumnName = colName;
			AutoIncrement = autoIncrement;
		}
		/// <summary>
		/// 创建一个数据库栏位的连接
		/// </summary>
		/// <param name="colName">栏位名</param>
		/// <param name="colDataType">数据类型</param>
		/// <param name="primaryKey">是否为主键</param>
		/// <param name="autoIncrement">是否自动增加</param>
		/// <param name="notNull">是否不为空</param>
		/// <param name="defaultValue">默认值</param>
		public SQLiteColumn(string colName, ColType colDataType, bool primaryKey, bool autoIncrement, bool notNull, string defaultValue)
		{
			// Fields are stored as given with no cross-check, e.g. AutoIncrement true with
			// PrimaryKey false is accepted.
			ColumnName = colName;
			PrimaryKey = primaryKey;
			ColDataType = colDataType;
			AutoIncrement = autoIncrement;
			NotNull = notNull;
			DefaultValue = defaultValue;
		}

		#endregion
	}
}
