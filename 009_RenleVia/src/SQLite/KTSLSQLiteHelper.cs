/*
 * Keeps one lazily created SQLiteConnection to the database file whose path the constructor reads,
 * and runs SQL through it while holding the static locker. Most Execute methods open the
 * connection, run one command and close it again in a finally. On the first open the connection
 * also creates its directory and the LessonRecord table. Each close records last_insert_rowid. The
 * lesson-record methods are built on ExecuteNonQuery and ExecuteDatatable, and each pairs an
 * insert with an update so that it acts as an upsert keyed by OpenId. The transaction overloads
 * run on the transaction's connection and leave closing to the caller.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace RenleVia.SQLite
{
    /// <summary>
    /// 提供数据库访问的数据帮助类
    /// </summary>
    class KTSLSQLiteHelper
    {
        #region 单例实现
        /// <summary>
        /// 当前方法使用的锁定对象
        /// </summary>
        public readonly static Object locker = new object();

        /// <summary>
        /// Only the file path is read here; nothing touches the database until the first command
        /// calls OpenConnection.
        /// </summary>
        private KTSLSQLiteHelper()
        {
            _dataFile = AppUtils.GetKtslDbPath();
        }

        /// <summary>
        /// Holds the single instance. Because Nest has a static constructor, _instance is built the
        /// first time Nest.Instance is read, and type initialization runs once even when callers
        /// arrive at the same time.
        /// </summary>
        private class Nest
        {
            // Explicit static constructor to tell C# compiler
            // not to mark type as beforefieldinit.
            static Nest()
            {
            }

            private Nest() { }
            private static KTSLSQLiteHelper _instance = new KTSLSQLiteHelper();

            public static KTSLSQLiteHelper Instance
            {
                get { return _instance; }
            }
        }
        /// <summary>
        /// Every caller shares this one object, so _conn and _lastInsertRowId are shared by all
        /// users of the helper, just as the static locker is.
        /// </summary>
        public static KTSLSQLiteHelper Instance
        {
            get { return Nest.Instance; }
        }

        #endregion
        #region 字段属性

        private string _dataFile;//数据库文件的路径

        /// <summary>
        /// 与数据库建立的链接
        /// </summary>
        private SQLiteConnection _conn;

        /// <summary>
        /// 本连接最后插入的行ID, 在关闭连接前记下
        /// </summary>
        private Int64 _lastInsertRowId;

        #endregion

        /// <summary>
        /// 记录课程是否正在进行，数据存储到数据库里
        /// </summary>
        /// <returns></returns>
        public bool BookLessonInProgress(string openId)
        {
            // locker is the same object that the Execute methods lock. Monitor locks are
            // re-entrant, so taking it again inside ExecuteNonQuery on this thread does not block,
            // and other threads that use the helper see the insert and the follow-up update as one
            // step.
            lock (locker)
            {
                var parameters = new Dictionary<string, object> { { "@OpenId", openId } };
                // OpenId is the primary key: for an existing row the insert is ignored (no changed
                // rows), so the LastLesson fields keep their values and the update below sets the flag.
                var result = this.ExecuteNonQuery("INSERT OR IGNORE INTO LessonRecord(OpenId, LessonInProgress) VALUES(@OpenId, 1)", parameters);
                // Trace: a new OpenId inserts one row, so result is 1 and the update is skipped;
                // an existing OpenId gives 0 from the ignored insert, and the update then returns
                // 1.
                if (result <= 0)
                {
                    result = this.ExecuteNonQuery("update LessonRecord set LessonInProgress = 1 where OpenId = @OpenId", parameters);
                }
                // True only when exactly one row changed; an exception from either statement
                // propagates rather than producing false.
                return result == 1;
            }
        }
        /// <summary>
        /// 更新课程是否正在进行的布尔值
        /// </summary>
        /// <param name="openId"></param>
        /// <param name="lessonInProgress"></param>
        /// <returns></returns>
        public bool UpdateLessonInfo(string openId, bool lessonInProgress)
        {
            // Setting the flag goes through BookLessonInProgress, which takes the lock itself;
            // only clearing the flag is handled below.
            if (lessonInProgress)
            {
                return BookLessonInProgress(openId);
            }
            lock (locker)
            {
                var parameters = new Dictionary<string, object> { { "@OpenId", openId } };
                var result = this.ExecuteNonQuery("update LessonRecord set LessonInProgress = 0 where OpenId = @OpenId", parameters);
                // Zero rows updated means there is no row for this OpenId yet, so one is created
                // with the flag at 0 and the LastLesson columns NULL.
                if (result <= 0)
                {
                    result = this.ExecuteNonQuery("INSERT OR REPLACE INTO LessonRecord(OpenId, LessonInProgress) VALUES(@OpenId, 0)", parameters);
                }
                return result == 1;
            }
        }
        /// <summary>
        /// 更新最近的课程记录
        /// </summary>
        /// <param name="lastClass"></param>
        /// <returns></returns>
        public bool UpdateLastClass(Entity.Bean.LastLessonClass lastClass)
        {
            lock (locker)
            {
                // Every LastLessonClass field is bound as a parameter, so no value is written into
                // the SQL text.
                var parameters = new Dictionary<string, object>
                {
                    { "@OpenId", lastClass.UserOpenId },
                    { "@LessonId", lastClass.LessonId },
                    { "@LessonClassId", lastClass.LessonClassId },
                    { "@LessonClassNo", lastClass.LessonClassNo },
                    { "@LessonTimeDiff", lastClass.LessonTimeDiff }
                };
                // The same rule applies here: on a key conflict the insert is ignored and the update
                // below writes the last class, keeping LessonInProgress.
                var r = this.ExecuteNonQuery("INSERT OR IGNORE INTO LessonRecord(OpenId ,LastLessonId, LastLessonClassId, LastLessonClassNo, LastLessonTimeDiff) VALUES(@OpenId, @LessonId, @LessonClassId, @LessonClassNo, @LessonTimeDiff)", parameters);
                // For a new OpenId, r is 1 and the new row starts with LessonInProgress at the
                // table DEFAULT 0, so no update runs.
                if (r <= 0)
                {
                    r = this.ExecuteNonQuery("update LessonRecord set LastLessonId = @LessonId, LastLessonClassId = @LessonClassId, LastLessonClassNo = @LessonClassNo, LastLessonTimeDiff = @LessonTimeDiff where OpenId = @OpenId", parameters);
                }
                return r == 1;
            }
        }
        /// <summary>
        /// Returns null when no row has this OpenId; otherwise the first row is mapped by the
        /// DataRow overload, and there is at most one because OpenId is the primary key.
        /// </summary>
        public Entity.Bean.LastLessonClass GetLastLessonClass(string userOpenId)
        {
            lock (locker)
            {
                var qdt = this.ExecuteDatatable("select * from LessonRecord where OpenId = @OpenId", new Dictionary<string, object> { { "@OpenId", userOpenId } });
                if (qdt.Rows.Count > 0)
                {
                    var qdr = qdt.Rows[0];
                    return GetLastLessonClass(qdr);
                }
                return null;
            }
        }
        /// <summary>
        /// NULL columns come through GetDataFieldValue as null, and Convert.ToInt64/ToInt32 turn
        /// null into 0. A row made only by BookLessonInProgress therefore reads back with LessonId,
        /// LessonClassId, LessonClassNo and LessonTimeDiff all 0.
        /// </summary>
        Entity.Bean.LastLessonClass GetLastLessonClass(DataRow dataRow)
        {
            var r = new Entity.Bean.LastLessonClass();
            r.UserOpenId = (string)GetDataFieldValue(dataRow, "OpenId");
            r.LessonId = Convert.ToInt64(GetDataFieldValue(dataRow, "LastLessonId"));
            // If the stored value lies outside the Int32 range, Convert.ToInt32 throws
            // OverflowException.
            r.LessonClassId = Convert.ToInt32(GetDataFieldValue(dataRow, "LastLessonClassId"));
            r.LessonClassNo = Convert.ToInt32(GetDataFieldValue(dataRow, "LastLessonClassNo"));
            r.LessonTimeDiff = Convert.ToInt64(GetDataFieldValue(dataRow, "LastLessonTimeDiff"));
            return r;
        }
        /// <summary>
        /// Turns DBNull.Value into null so that callers can use ordinary null handling; any other
        /// value is returned unchanged. A fieldName that is not a column of the row's table makes
        /// the indexer throw.
        /// </summary>
        object GetDataFieldValue(DataRow dataRow, string fieldName)
        {
            var o = dataRow[fieldName];
            if (o == DBNull.Value)
            {
                o = null;
            }
            return o;
        }
        /// <summary>
        /// 打开与数据库的链接
        /// </summary>
        void OpenConnection()
        {
            // _conn is created once and then reused; on later calls only its state is checked, and
            // it is reopened when an earlier call closed it.
            if (_conn == null)
            {
                // CreateDirectory does nothing when the folder already exists, and it runs before
                // Open so that the folder is there first.
                Directory.CreateDirectory(AppUtils.GetMilefenAppDataPath());
                _conn = new SQLiteConnection(@"Data Source=" + _dataFile);
                _conn.Open();
                // The schema is created only on this first open in the process, and IF NOT EXISTS
                // leaves an existing table and its rows untouched. OpenId TEXT PRIMARY KEY is the
                // constraint that makes the INSERT OR IGNORE and INSERT OR REPLACE statements
                // above collide for the same user.
                new SQLiteCommand("CREATE TABLE IF NOT EXISTS LessonRecord(OpenId TEXT PRIMARY KEY, LessonInProgress INTEGER DEFAULT 0, LastLessonId INTEGER, LastLessonClassId INTEGER, LastLessonClassNo INTEGER, LastLessonTimeDiff INTEGER)", _conn).ExecuteNonQuery();
            }

            // Only the Closed state triggers a reopen; an Open connection is used as it is.
            if (_conn.State == ConnectionState.Closed)
            {
                _conn.Open();
            }
        }

        /// <summary>
        /// 关闭与数据库的链接
        /// </summary>
        void CloseConnection()
        {
            // Each Execute method that calls this does so from a finally that follows
            // OpenConnection.
            if (_conn.State == ConnectionState.Open)
            {
                // Errors from Close are swallowed so they never replace an exception that is
                // already leaving the command through the caller's finally. last_insert_rowid()
                // belongs to the connection, so it is kept before the connection is closed.
                try
                {
                    // The value is refreshed on every close, including after selects and updates.
                    // LastInsertRowId therefore reports what the connection returned when the
                    // latest helper command finished, which need not be the insert a particular
                    // caller made.
                    _lastInsertRowId = (Int64)new SQLiteCommand("select last_insert_rowid()", _conn).ExecuteScalar();
                    _conn.Close();
                }
                catch { }
            }
        }

        /// <summary>
        /// 执行SQL返回表对象，如果此语句不返回表对象（即您使用的update,create table,insert用此方法就不会返回正确的表对象了）
        /// </summary>
        /// <param name="cmdText">执行的SQL操作命令</param>
        /// <returns>查询成功的表对象</returns>
        public DataTable ExecuteDatatable(string cmdText)
        {
            // The whole fill runs under locker. The connection is closed in the finally even if
            // Fill throws; the exception then reaches the caller and no table is returned.
            lock (locker)
            {
                DataTable dt = new DataTable();
                try
                {
                    OpenConnection();
                    SQLiteCommand cmd = new SQLiteCommand(cmdText, _conn);
                    SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                    sda.Fill(dt);
                    // The name is the current local time to the second, so two tables filled
                    // within the same second get the same TableName.
                    dt.TableName = "Table" + DateTime.Now.ToString("yyyyMMddHHmmss");
                }
                finally
                {
                    CloseConnection();
                }

                return (dt);
            }
        }

        /// <summary>
        /// 执行SQL返回表对象，如果此语句不返回表对象（即您使用的update,create table,insert用此方法就不会返回正确的表对象了）
        /// </summary>
        /// <param name="cmdText">执行的SQL操作命令</param>
        /// <returns>查询成功的表对象</returns>
        public DataTable ExecuteDatatable(string cmdText, Dictionary<string, object> dicParameters)
        {
            lock (locker)
            {
                DataTable dt = new DataTable();
                try
                {
                    OpenConnection();
                    SQLiteCommand cmd = new SQLiteCommand(cmdText, _conn);
                    SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                    // Each dictionary key becomes the parameter name exactly as given, so the keys
                    // must match the placeholders in cmdText, e.g. "@OpenId".
                    cmd.Parameters.AddRange(GetParametersList(dicParameters).ToArray());
                    sda.Fill(dt);
                    dt.TableName = "Table" + DateTime.Now.ToString("yyyyMMddHHmmss");
                }
                finally
                {
                    CloseConnection();
                }

                return (dt);
            }
        }
        /// <summary>
        /// 执行SQL返回表对象，如果此语句不返回表对象（即您使用的update,create table,insert用此方法就不会返回正确的表对象了）
        /// </summary>
        /// <param name="cmdText">执行的SQL操作命令</param>
        /// <returns>查询成功的表对象</returns>
        public DataTable ExecuteDatatable(string cmdText, IEnumerable<SQLiteParameter> parameters)
        {
            lock (locker)
            {
                DataTable dt = new DataTable();
                try
                {
                    OpenConnection();
                    SQLiteCommand cmd = new SQLiteCommand(cmdText, _conn);
                    SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                    // The caller's SQLiteParameter objects are attached directly to this command.
                    cmd.Parameters.AddRange(parameters.ToArray());
                    sda.Fill(dt);
                    dt.TableName = "Table" + DateTime.Now.ToString("yyyyMMddHHmmss");
                }
                finally
                {
                    CloseConnection();
                }

                return (dt);
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="cmdText">执行的SQL语句</param>
        /// <returns>执行成功返回影响的行数，失败则返回-1</returns>
        public int ExecuteNonQuery(string cmdText, Dictionary<string, object> dicParameters)
        {
            lock (locker)
            {
                // An exception from OpenConnection or from the command propagates after the
                // finally has closed the connection.
                int result = -1;
                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    cmd.CommandText = cmdText;
                    // Parameters are built before the connection is opened, so a null dictionary
                    // throws here without touching the database.
                    foreach (KeyValuePair<string, object> item in dicParameters)
                    {
                        cmd.Parameters.Add(new SQLiteParameter(item.Key, item.Value));
                    }
                    try
                    {
                        OpenConnection();
                        cmd.Connection = _conn;
                        result = cmd.ExecuteNonQuery();
                    }
                    finally
                    {
                        CloseConnection();
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="cmdText">执行的SQL语句</param>
        /// <returns>执行成功返回影响的行数，失败则返回-1</returns>
        public int ExecuteNonQuery(string cmdText, List<SQLiteParameter> parameters)
        {
            lock (locker)
            {
                int result = -1;
                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    cmd.CommandText = cmdText;
                    cmd.Parameters.AddRange(parameters.ToArray());
                    try
                    {
                        OpenConnection();
                        cmd.Connection = _conn;
                        result = cmd.ExecuteNonQuery();
                    }
                    finally
                    {
                        CloseConnection();
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="cmdText">执行的SQL语句</param>
        /// <returns>执行成功返回影响的行数，失败则返回-1</returns>
        public int ExecuteNonQuery(string cmdText, params SQLiteParameter[] commandParameters)
        {
            lock (locker)
            {
                int result = -1;
                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    cmd.CommandText = cmdText;
                    // A null or empty array means no parameters, which also lets the method be
                    // called with cmdText alone.
                    if ((commandParameters != null) && (commandParameters.Length != 0))
                    {
                        cmd.Parameters.AddRange(commandParameters);
                    }
                    try
                    {
                        OpenConnection();
                        cmd.Connection = _conn;
                        result = cmd.ExecuteNonQuery();
                    }
                    finally
                    {
                        CloseConnection();
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="cmdText">执行的SQL语句</param>
        /// <returns>执行成功返回影响的行数，失败则返回-1</returns>
        public int ExecuteNonQuery(CommandType cmdType, string cmdText, params SQLiteParameter[] commandParameters)
        {
            // Passes a null transaction, so the call opens _conn itself. This path has no
            // CloseConnection, so the connection stays open afterwards and _lastInsertRowId is not
            // refreshed.
            lock (locker)
            {
                return ExecuteNonQuery(null, cmdType, cmdText, commandParameters);
            }
        }

        /// <summary>
        /// 执行SQL语句并返回受影响行数，使用事务处理
        /// </summary>
        /// <param name="trans">事务操作对象</param>
        /// <param name="cmdText">执行的SQL语句</param>
        /// <returns>执行成功返回影响的行数，失败则返回-1</returns>
        public int ExecuteNonQuery(SQLiteTransaction trans, string cmdText, params SQLiteParameter[] commandParameters)
        {
            lock (locker)
            {
                SQLiteCommand cmd = new SQLiteCommand();
                // The command runs on the transaction's connection, or on _conn when that
                // connection is null, and PrepareCommand enlists it in the transaction. Committing
                // and closing are left to whoever owns the transaction.
                PrepareCommand(cmd, trans.Connection == null ? _conn : trans.Connection, trans, CommandType.Text, cmdText, commandParameters);
                int result = cmd.ExecuteNonQuery();
                // Clearing detaches the caller's SQLiteParameter objects so that they can be added
                // to another command afterwards.
                cmd.Parameters.Clear();
                return result;
            }
        }
        /// <summary>
        /// 执行SQL语句并返回受影响行数，使用事务处理
        /// </summary>
        /// <param name="trans">事务操作对象</param>
        /// <param name="cmdText">执行的SQL语句</param>
        /// <returns>执行成功返回影响的行数，失败则返回-1</returns>
        public int ExecuteNonQuery(SQLiteTransaction trans, CommandType cmdType, string cmdText, params SQLiteParameter[] commandParameters)
        {
            lock (locker)
            {
                SQLiteCommand cmd = new SQLiteCommand();
                // Only the case without a transaction opens _conn here; with a transaction,
                // PrepareCommand opens the transaction's connection if needed.
                if (trans == null)
                    OpenConnection();
                PrepareCommand(cmd, trans == null || trans.Connection == null ? _conn : trans.Connection, trans, cmdType, cmdText, commandParameters);
                int result = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return result;
            }
        }

        /// <summary>
        /// 返回一个指定初始SQL语句执行结果集的第一行第一列（执行完该语句后将立即记性关闭连接和回收资源）
        /// </summary>
        /// <param name="cmdText">要执行的SQL语句</param>
        /// <returns>执行体返回的第一行第一列结果</returns>
        public object ExecuteScalar(string cmdText, Dictionary<string, object> dicParameters)
        {
            lock (locker)
            {
                object obj = null;
                try
                {
                    OpenConnection();
                    SQLiteCommand cmd = new SQLiteCommand(cmdText, _conn);
                    cmd.Parameters.AddRange(GetParametersList(dicParameters).ToArray());
                    obj = cmd.ExecuteScalar();

                    // A query that returns no row and a NULL in the first column both come back as
                    // null, so callers cannot tell them apart.
                    if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
                    {
                        obj = null;
                    }

                }
                finally
                {
                    CloseConnection();
                }
                return obj;
            }
        }

        /// <summary>
        /// 返回一个指定初始SQL语句执行结果集的第一行第一列（执行完该语句后将立即记性关闭连接和回收资源）
        /// </summary>
        /// <param name="cmdText">要执行的SQL语句</param>
        /// <returns>执行体返回的第一行第一列结果</returns>
        public object ExecuteScalar(string cmdText, List<SQLiteParameter> parameters)
        {
            lock (locker)
            {
                object obj = null;
                try
                {
                    OpenConnection();
                    SQLiteCommand cmd = new SQLiteCommand(cmdText, _conn);

                    cmd.Parameters.AddRange(parameters.ToArray());
                    obj = cmd.ExecuteScalar();

                    if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
                    {
                        obj = null;
                    }

                }
                finally
                {
                    CloseConnection();
                }
                return obj;
            }
        }

        /// <summary>
        /// 返回一个指定初始SQL语句执行结果集的第一行第一列（执行完该语句后将立即记性关闭连接和回收资源）
        /// </summary>
        /// <param name="cmdText">要执行的SQL语句</param>
        /// <returns>执行体返回的第一行第一列结果</returns>
        public object ExecuteScalar(string cmdText, params SQLiteParameter[] commandParameters)
        {
            lock (locker)
            {
                object obj = null;
                try
                {
                    OpenConnection();
                    SQLiteCommand cmd = new SQLiteCommand(cmdText, _conn);
                    if ((commandParameters != null) && (commandParameters.Length != 0))
                    {
                        cmd.Parameters.AddRange(commandParameters);
                    }
                    obj = cmd.ExecuteScalar();

                    if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
                    {
                        obj = null;
                    }

                }
                finally
                {
                    CloseConnection();
                }
                return obj;
            }
        }

        /// <summary>
        /// 返回一个指定初始SQL语句执行结果集的第一行第一列（执行完该语句后将立即记性关闭连接和回收资源）
        /// </summary>
        /// <param name="cmdText">要执行的SQL语句</param>
        /// <returns>执行体返回的第一行第一列结果</returns>
        public T ExecuteScalar<T>(string cmdText, Dictionary<string, object> dicParameters)
        {
            lock (locker)
            {
                // Takes locker again through the non-generic overload, which the re-entrant lock
                // allows.
                object obj = ExecuteScalar(cmdText, dicParameters);
                if (obj == null)
                {
                    return default(T);
                }
                // Convert.ChangeType converts the provider's value to T; for example, an Int64 5
                // from a COUNT becomes int 5 when T is int, and a value that cannot convert
                // throws. A null result gives default(T), so 0 for numbers.
                return (T)Convert.ChangeType(obj, typeof(T));
            }
        }

        /// <summary>
        /// 返回一个指定初始SQL语句执行结果集的第一行第一列（执行完该语句后将立即记性关闭连接和回收资源）
        /// </summary>
        /// <param name="cmdText">要执行的SQL语句</param>
        /// <returns>执行体返回的第一行第一列结果</returns>
        public T ExecuteScalar<T>(string cmdText, List<SQLiteParameter> parameters)
        {
            lock (locker)
            {
                object obj = ExecuteScalar(cmdText, parameters);
                if (obj == null)
                {
                    return default(T);
                }
                return (T)Convert.ChangeType(obj, typeof(T));
            }
        }

        /// <summary>
        /// 返回一个指定初始SQL语句执行结果集的第一行第一列（执行完该语句后将立即记性关闭连接和回收资源）
        /// </summary>
        /// <param name="cmdText">要执行的SQL语句</param>
        /// <returns>执行体返回的第一行第一列结果</returns>
        public T ExecuteScalar<T>(string cmdText, params SQLiteParameter[] commandParameters)
        {
            lock (locker)
            {
                object obj = ExecuteScalar(cmdText, commandParameters);
                if (obj == null)
                {
                    return default(T);
                }
                return (T)Convert.ChangeType(obj, typeof(T));
            }
        }

        /// <summary>
        /// Wraps each key/value pair in a SQLiteParameter and keeps the key as the parameter name.
        /// </summary>
        private List<SQLiteParameter> GetParametersList(Dictionary<string, object> dicParameters)
        {
            var lstParameters = new List<SQLiteParameter>();
            foreach (KeyValuePair<string, object> item in dicParameters)
            {
                lstParameters.Add(new SQLiteParameter(item.Key, item.Value));
            }
            return lstParameters;
        }


        /// <summary>
        /// Performs the same conversion as GetParametersList, but into an array sized to
        /// dicParameters.Count.
        /// </summary>
        private SQLiteParameter[] GetParametersArray(Dictionary<string, object> dicParameters)
        {
            var arr = new SQLiteParameter[dicParameters.Count];
            int i = 0;
            foreach (KeyValuePair<string, object> item in dicParameters)
            {
                arr[i] = new SQLiteParameter(item.Key, item.Value);
                i++;
            }
            return arr;
        }

        private SQLiteParameter[] GetParametersArray(List<SQLiteParameter> parameters)
        {
            var arr = new SQLiteParameter[parameters.Count];
            int i = 0;
            foreach (var item in parameters)
            {
                arr[i] = item;
                i++;
            }
            return arr;
        }




        /// <summary>
        /// 转义特殊符号
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string Escape(string data)
        {
            // Doubles each single quote so that the text can sit inside a single-quoted SQL
            // literal; for example, O'Neil becomes O''Neil. A null data throws.
            return data.Replace("'", "''");
        }

        /// <summary>
        /// 向数据库内插入数据，dic是关联了字段名和插入的变量值的一个字典对象
        /// </summary>
        /// <param name="tableName">要插入的表的名字</param>
        /// <param name="dic">字段名与插入数据的字典对象</param>
        /// <returns>成功返回影响的行数，失败则返回-1</returns>
        public int Insert(string tableName, Dictionary<string, object> dic)
        {
            lock (locker)
            {
                // Values are bound as parameters named "@" plus the column name, while the table
                // and column names go into the SQL text as given.
                var parameters = dic.ToDictionary(e => "@" + e.Key, e => e.Value);
                // Example: tableName "LessonRecord" with keys OpenId and LessonInProgress produces
                // "insert into LessonRecord(OpenId,LessonInProgress)
                // values(@OpenId,@LessonInProgress)"; both lists come from the same Keys order, so
                // columns and placeholders line up.
                return ExecuteNonQuery($"insert into {tableName}({string.Join(",", dic.Keys)}) values({string.Join(",", dic.Keys.Select(k => "@" + k))})", parameters);
            }
        }

        /// <summary>
        /// 向数据库中更新数据，condition是字段名，value是条件具体值
        /// </summary>
        /// <param name="dicData">字段名与更新数据的字典对象</param>
        /// <param name="tableName">表名</param>
        /// <param name="colCond">字段名</param>
        /// <param name="varCond">条件值</param>
        /// <returns>成功返回影响的行数，失败则返回-1</returns>
        public int Update(string tableName, Dictionary<string, object> dicData, string colCond, object varCond)
        {
            lock (locker)
            {
                var parameters = dicData.ToDictionary(e => "@" + e.Key, e => e.Value);
                // The "@cond_" prefix keeps the WHERE value apart from a SET value for the same
                // column; for example, changing OpenId where OpenId holds the old value binds
                // @OpenId and @cond_OpenId separately.
                parameters["@cond_" + colCond] = varCond;
                // Example: dicData {LessonInProgress: 1} with colCond "OpenId" gives "update T set
                // LessonInProgress = @LessonInProgress where OpenId = @cond_OpenId".
                return ExecuteNonQuery($"update {tableName} set {string.Join(",", dicData.Keys.Select(k => $"{k} = @{k}"))} where {colCond} = @cond_{colCond}", parameters);
            }
        }

        /// <summary>
        /// 向数据库中更新数据，condition是字段名，value是条件具体值
        /// </summary>
        /// <param name="dicData">字段名与更新数据的字典对象</param>
        /// <param name="tableName">表名</param>
        /// <param name="dicCond">条件集合</param>
        /// <returns>成功返回影响的行数，失败则返回-1</returns>
        public int Update(string tableName, Dictionary<string, object> dicData, Dictionary<string, object> dicCond)
        {
            lock (locker)
            {
                var parameters = dicData.ToDictionary(e => "@" + e.Key, e => e.Value);
                foreach (var item in dicCond)
                {
                    parameters["@cond_" + item.Key] = item.Value;
                }
                // Conditions are joined with "and", so every pair must match. An empty dicCond
                // leaves nothing after "Where", and SQLite rejects the statement.
                return ExecuteNonQuery($"Update {tableName} Set {string.Join(",", dicData.Keys.Select(k => $"{k} = @{k}"))} Where {string.Join(" and ", dicCond.Keys.Select(k => $"{k} = @cond_{k}"))}", parameters);
            }
        }

        /// <summary>
        /// 获取最后一次插入本连接的行的ID
        /// </summary>
        /// <returns></returns>
        public Int64 LastInsertRowId()
        {
            // Returns the value stored by the latest CloseConnection; it stays 0 until some helper
            // command has closed the connection.
            lock (locker)
            {
                return _lastInsertRowId;
            }
        }

        /// <summary>
        /// 实现SQL语句的执行
        /// </summary>
        /// <param name="cmd">要执行的SQL语句的SQLiteCommand对象</param>
        /// <param name="conn">数据库打开的链接</param>
        /// <param name="trans">事务对象</param>
        /// <param name="cmdType">SQL语句的类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="cmdParms">SQL语句中使用到的变量数组，如果没有用到则为null</param>
        void PrepareCommand(SQLiteCommand cmd, SQLiteConnection conn, SQLiteTransaction trans, CommandType cmdType, string cmdText, SQLiteParameter[] cmdParms)
        {
            lock (locker)
            {
                // Opens whichever connection was passed if it is not open, so both a transaction's
                // connection and _conn work here.
                if (conn.State != ConnectionState.Open)
                    conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = cmdText;

                // Without a transaction, the statement runs in SQLite's autocommit mode.
                if (trans != null)
                    cmd.Transaction = trans;

                cmd.CommandType = cmdType;

                // A null array means no parameters; otherwise each parameter is added to the
                // command's collection one at a time.
                if (cmdParms != null)
                {
                    foreach (SQLiteParameter parm in cmdParms)
                        cmd.Parameters.Add(parm);
                }
            }
        }


    }//Class_end
}
