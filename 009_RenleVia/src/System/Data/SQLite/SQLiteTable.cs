namespace System.Data.SQLite
{
    /// <summary>
	/// 定义数据库的表对象
	/// </summary>
	public class SQLiteTable
	{
		/// <summary>
		/// 表名
		/// </summary>
		public string TableName;
		/// <summary>
		/// 栏位集合
		/// </summary>
		public SQLiteColumnList Columns;

		#region method...
		/// <summary>
		/// 开始化变量
		/// </summary>
		public SQLiteTable()
		{
		}
		/// <summary>
		/// 开始化表的名称
		/// </summary>
		/// <param name="name">表名</param>
		public SQLiteTable(string name)
		{
			// Columns stays null in both constructors, so a SQLiteColumnList must be assigned
			// before columns are added.
			this.TableName = name;
		}

		#endregion
	}
}
