using System.Data.SQLite;

namespace System.Data.SQLite
{
    /// <summary>
	/// 事务管理器
	/// </summary>
	public class SQLiteTransactionManager
	{
		private SQLiteTransaction _transaction;
		private SQLiteConnection _connection;
		private bool _transactionOpen;

		/// <summary>
		/// The manager closes this connection after Commit or Rollback, so closing it becomes the
		/// manager's job.
		/// </summary>
		public SQLiteTransactionManager(SQLiteConnection connection)
		{
			_connection = connection;
		}
		/// <summary>
		/// 事务是否开启
		/// </summary>
		public bool IsOpen
		{
			get
			{
				return this._transactionOpen;
			}
		}

		/// <summary>
		/// 事务
		/// </summary>
		public SQLiteTransaction Transaction
		{
			get
			{
				return this._transaction;
			}
			// Replacing the transaction here does not change IsOpen.
			set
			{
				this._transaction = value;
			}
		}

		/// <summary>
		/// 开启事务
		/// </summary>
		public void BeginTransaction()
		{

			if (_connection.State != ConnectionState.Open)
				_connection.Open();

			// A second BeginTransaction while one is open is ignored, and the first transaction
			// stays in use.
			if (this._transactionOpen == false)
			{
				this._transactionOpen = true;
				this._transaction = _connection.BeginTransaction();
			}
		}
		/// <summary>
		/// 提交事务
		/// </summary>
		public void Commit()
		{
			// This does nothing unless a transaction was begun through this manager.
			// A commit that throws leaves the transaction open, so Rollback still ends it.
			if (this._transactionOpen == true)
			{
				this._transaction.Commit();
				this._transactionOpen = false;
				this.DisposeResource();
			}
		}
		/// <summary>
		/// 回滚事务
		/// </summary>
		public void Rollback()
		{
			if (this._transactionOpen == true)
			{
				this._transactionOpen = false;
				this._transaction.Rollback();
				this.DisposeResource();
			}
		}
		/// <summary>
		/// 事和释放资源
		/// </summary>
		private void DisposeResource()
		{
			this._transaction.Dispose();
			this._connection.Close();
		}
	}
}
