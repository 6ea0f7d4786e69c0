using System;
using System.Collections.Generic;
using System.Linq;

namespace System.Data.SQLite
{
    /// <summary>
	/// 定义栏位列表集合
	/// </summary>
	public class SQLiteColumnList : IList<SQLiteColumn>
	{
		#region fields...

		/// <summary>
		/// SQLiteColumn的List集合
		/// </summary>
		private List<SQLiteColumn> _lst;

		#endregion

		#region method...

		private void CheckColumnName(string colName)
		{
			// A table cannot hold two columns of the same name.
			if (_lst.Any(c => c.ColumnName == colName))
			{
				throw new ArgumentException("Column name of \"" + colName + "\" is already existed.");
			}
		}

		#region IList<SQLiteColumn> 成员

		/// <summary>
		/// 获取当前栏位对象的序列
		/// </summary>
		/// <param name="item">一个栏位对象</param>
		/// <returns>返回栏位对象的位置</returns>
		public int IndexOf(SQLiteColumn item) { return _lst.IndexOf(item); }
		/// <summary>
		/// 插入一栏位
		/// </summary>
		/// <param name="index">插入的栏位序数</param>
		/// <param name="item">一个栏位对象</param>
		public void Insert(int index, SQLiteColumn item)
		{
			// Unlike Add, Insert and the indexer setter do not pass through CheckColumnName.
			_lst.Insert(index, item);
		}
		/// <summary>
		/// 删除栏位集合指定位置的栏位对象
		/// </summary>
		/// <param name="index">栏位的位置</param>
		public void RemoveAt(int index) { _lst.RemoveAt(index); }

		/// <summary>
		/// 指定索引位置栏位对象
		/// </summary>
		public SQLiteColumn this[int index]
		{
			get
			{
				return _lst[index];
			}
			set
			{
				_lst[index] = value;
			}
		}

		#endregion

		#region ICollection<SQLiteColumn> 成员
		/// <summary>
		/// 在栏位集合中添加栏位
		/// </summary>
		/// <param name="item">一个栏位对象</param>
		public void Add(SQLiteColumn item)
		{
			CheckColumnName(item.ColumnName);

			_lst.Add(item);
		}
		/// <summary>
		/// 清除栏位的集合
		/// </summary>
		public void Clear() { _lst.Clear(); }
		/// <summary>
		/// 判断栏位是否在集合中
		/// </summary>
		/// <param name="item">一个栏位对象</param>
		/// <returns>true为在,false为不在</returns>
		public bool Contains(SQLiteColumn item) { return _lst.Contains(item); }
		/// <summary>
		/// arrayIndex must leave room for Count items in array, otherwise List&lt;T&gt;.CopyTo
		/// throws ArgumentException.
		/// </summary>
		public void CopyTo(SQLiteColumn[] array, int arrayIndex) { _lst.CopyTo(array, arrayIndex); }
		/// <summary>
		/// 栏位个数
		/// </summary>
		public int Count { get { return _lst.Count; } }
		/// <summary>
		/// 栏位集合是否为只读
		/// </summary>
		public bool IsReadOnly { get { return true; } }
		/// <summary>
		/// 移去栏位集合中指定的栏位对象
		/// </summary>
		/// <param name="item">栏位名</param>
		/// <returns></returns>
		public bool Remove(SQLiteColumn item) { return _lst.Remove(item); }

		#endregion

		#region IEnumerable<SQLiteColumn> 成员
		/// <summary>
		/// 迭代栏位对象集合
		/// </summary>
		/// <returns>返回栏位对象</returns>
		public IEnumerator<SQLiteColumn> GetEnumerator() { return _lst.GetEnumerator(); }

		#endregion

		#region IEnumerable 成员
		/// <summary>
		/// 迭代栏位对象集合
		/// </summary>
		/// <returns>返回栏位对象</returns>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return _lst.GetEnumerator(); }

		#endregion

		/// <summary>
		/// 使栏位为初始化状态
		/// </summary>
		public SQLiteColumnList()
		{
			// Every member forwards to this list, so order and duplicates behave as in List<T>.
			// SQLiteColumn does not override Equals, so Contains, IndexOf and Remove compare
			// references: Remove(new SQLiteColumn("Id")) finds nothing and returns false.
			_lst = new List<SQLiteColumn>();
		}
		#endregion
	}
}
