// Stand-in for System.Data.SQLite, the ADO.NET provider whose native part (SQLite.Interop.dll) is
// Windows-only: the classes and members the program calls, each handing on to Mono.Data.Sqlite,
// which runs on the system libsqlite3.
using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    public class SQLiteConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        /// <summary>
        /// A Windows path in "Data Source=" (backslashes) is handed on with this system's separator.
        /// </summary>
        public SQLiteConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString.Replace('\\', IO.Path.DirectorySeparatorChar));
        }

        public ConnectionState State { get { return Inner.State; } }

        public void Open() { Inner.Open(); }

        public void Close() { Inner.Close(); }

        public SQLiteTransaction BeginTransaction() { return new SQLiteTransaction(this); }

        public void Dispose() { Inner.Dispose(); }
    }

    public class SQLiteTransaction : IDisposable
    {
        internal readonly SqliteTransaction Inner;

        internal SQLiteTransaction(SQLiteConnection connection)
        {
            Connection = connection;
            Inner = connection.Inner.BeginTransaction();
        }

        public SQLiteConnection Connection { get; private set; }

        public void Commit() { Inner.Commit(); }

        public void Rollback() { Inner.Rollback(); }

        public void Dispose() { Inner.Dispose(); }
    }

    public class SQLiteParameter
    {
        internal readonly SqliteParameter Inner;

        public SQLiteParameter(string parameterName, object value)
        {
            Inner = new SqliteParameter(parameterName, value);
        }
    }

    public class SQLiteParameterCollection
    {
        private readonly SqliteParameterCollection _inner;

        internal SQLiteParameterCollection(SqliteParameterCollection inner) { _inner = inner; }

        public void Add(SQLiteParameter parameter) { _inner.Add(parameter.Inner); }

        public void AddRange(SQLiteParameter[] parameters)
        {
            foreach (var parameter in parameters)
            {
                Add(parameter);
            }
        }

        public void Clear() { _inner.Clear(); }
    }

    public class SQLiteCommand : IDisposable
    {
        internal readonly SqliteCommand Inner = new SqliteCommand();
        private SQLiteConnection _connection;
        private SQLiteTransaction _transaction;

        public SQLiteCommand()
        {
            Parameters = new SQLiteParameterCollection(Inner.Parameters);
        }

        public SQLiteCommand(string commandText, SQLiteConnection connection) : this()
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get { return Inner.CommandText; } set { Inner.CommandText = value; } }

        public CommandType CommandType { get { return Inner.CommandType; } set { Inner.CommandType = value; } }

        public SQLiteConnection Connection
        {
            get { return _connection; }
            set { _connection = value; Inner.Connection = value == null ? null : value.Inner; }
        }

        public SQLiteTransaction Transaction
        {
            get { return _transaction; }
            set { _transaction = value; Inner.Transaction = value == null ? null : value.Inner; }
        }

        public SQLiteParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery() { return Inner.ExecuteNonQuery(); }

        public object ExecuteScalar() { return Inner.ExecuteScalar(); }

        public void Dispose() { Inner.Dispose(); }
    }

    public class SQLiteDataAdapter
    {
        private readonly SqliteDataAdapter _inner;

        public SQLiteDataAdapter(SQLiteCommand command) { _inner = new SqliteDataAdapter(command.Inner); }

        public int Fill(DataTable dataTable) { return _inner.Fill(dataTable); }
    }
}
