/*
 * Keeps one SQLite connection to the local database file behind a single shared instance and runs
 * parameterized statements through it under the static locker. Most calls open the connection,
 * run, then close it; the first open also creates the folder and the Locus table. Each close
 * stores the connection's last inserted row id, so that id outlives the close. Insert and the
 * Update overloads build SQL from dictionary keys and bind the values as @-named parameters.
 * InsertLocus pairs an Insert with LastInsertRowId to return the new row's key, and the
 * transaction overloads run without closing anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Entity;
using TelleNia.Common;
using RenleVia.Bean;

namespace RenleVia.SQLite
{
    /// <summary>
    ///     作业相关数据库的操作
    /// </summary>
    internal class CysavanSQLiteHelper
    {
        /// <summary>
        ///     静态锁
        /// </summary>
        public static readonly object locker = new object();

        /// <summary>
        /// Path of the database file, set by the constructor.
        /// </summary>
        private string _dataFile;

        /// <summary>
        /// Created by the first OpenConnection and reused for the life of the instance; it is
        /// opened and closed around most calls rather than held open.
        /// </summary>
        private SQLiteConnection _conn;

        /// <summary>
        /// The id of the last row inserted, kept when the connection closes.
        /// </summary>
        private long _lastInsertRowId;

        /// <summary>
        ///     私有内部类，实现精确的延迟加载
        /// </summary>
        private class Nest
        {
            /// <summary>
            ///     静态变量，实例对象
            /// </summary>
            private static CysavanSQLiteHelper _instance = new CysavanSQLiteHelper();


            /// <summary>
            ///     构造函数
            /// </summary>
            private Nest()
            {
            }

            /// <summary>
            ///     产生唯一 CysavanSQLiteHelper 实例
            /// </summary>
            public static CysavanSQLiteHelper Instance
            {
                get
                {
                    // The instance lives in Nest's static field, which the runtime initializes
                    // once even under concurrent first access, so the private constructor runs a
                    // single time.
                    return _instance;
                }
            }
        }

        /// <summary>
        ///     返回唯一实例
        /// </summary>
        public static CysavanSQLiteHelper Instance
        {
            get
            {
                return Nest.Instance;
            }
        }


        /// <summary>
        ///     构造函数，进行基本初始化
        /// </summary>
        private CysavanSQLiteHelper()
        {
            // Only the path is resolved here; neither the folder nor the file is touched until the
            // first OpenConnection.
            _dataFile = AppUtils.GetCysavanDbPath();
        }

        /// <summary>
        ///     插入微课
        /// </summary>
        public int InsertMicroCourse(string fileName, User user, MicroCourse microCourse)
        {
            // Exam id, source url and tags go in as empty strings and the server locus id as 0;
            // the result is the new row's LocalLocusId.
            return InsertLocus(fileName, user.Md5UserId, microCourse.MicroCourseName, microCourse.MicroCourseDescription,
                LocusType.MicroCourse, microCourse.PaperCount, microCourse.Duration, user.UserName,
                serverSubjectId: microCourse.ServerSubjectId);
        }

        /// <summary>
        ///     插入墨迹表
        /// </summary>
        private int InsertLocus(string fileName, string md5UserId, string locusName, string locusDescription,
            LocusType locusType, int paperCount, int duration,
            string uploadUser,
            string examId = "", string examSrcUrl = "", string tags = "", int serverSubjectId = 0, long serverLocusId = 0
        )
        {
            // Returns the LocalLocusId of the new row.
            lock (locker)
            {
                Insert("Locus", new Dictionary<string, object>
                {
                    { "FileName", fileName }, { "Md5UserId", md5UserId }, { "LocusName", locusName },
                    { "LocusDescription", locusDescription }, { "LocusType", (int)locusType }, { "PaperCount", paperCount },
                    { "Duration", duration }, { "UploadUser", uploadUser }, { "ExamId", examId }, { "ExamSrcUrl", examSrcUrl },
                    { "Tags", tags }, { "ServerSubjectId", serverSubjectId }, { "ServerLocusId", serverLocusId }
                });
                // The id is the value CloseConnection captured when Insert closed the connection,
                // and holding the lock across both calls keeps another thread's statement from
                // replacing it in between. If Locus holds rows up to id 4, the new row gets 5 and
                // 5 is returned after the long is cast to int.
                return (int)LastInsertRowId();
            }
        }


        /// <summary>
        ///     获取数据行的属性值
        /// </summary>
        /// <param name="dataRow"></param>
        /// <param name="fieldName"></param>
        private object GetDataFieldValue(DataRow dataRow, string fieldName)
        {
            var o = dataRow[fieldName];
            // A SQL NULL arrives as DBNull.Value and is returned as a plain null, so callers need
            // to test only for null.
            if (o == DBNull.Value)
            {
                o = null;
            }
            return o;
        }

        /// <summary>
        ///     打开数据库
        /// </summary>
        private void OpenConnection()
        {
            // This runs on the first call only: CreateDirectory does nothing when the folder
            // exists, and CREATE TABLE IF NOT EXISTS leaves an existing Locus table and its rows
            // as they are.
            if (_conn == null)
            {
                Directory.CreateDirectory(AppUtils.GetCysavanRootPath());
                _conn = new SQLiteConnection(@"Data Source=" + _dataFile);
                _conn.Open();
                new SQLiteCommand("CREATE TABLE IF NOT EXISTS Locus(LocalLocusId INTEGER PRIMARY KEY AUTOINCREMENT, FileName TEXT, Md5UserId TEXT, LocusName TEXT, LocusDescription TEXT, LocusType INTEGER, PaperCount INTEGER, Duration INTEGER, UploadUser TEXT, ExamId TEXT, ExamSrcUrl TEXT, Tags TEXT, ServerSubjectId INTEGER, ServerLocusId INTEGER)", _conn).ExecuteNonQuery();
            }
            // Later calls reopen the connection that CloseConnection closed; only the Closed state
            // is reopened here.
            if (_conn.State == ConnectionState.Closed)
            {
                _conn.Open();
            }
        }

        /// <summary>
        ///     关闭数据库
        /// </summary>
        private void CloseConnection()
        {
            if (_conn.State == ConnectionState.Open)
            {
                // last_insert_rowid() belongs to the connection, so it is kept before closing.
                try
                {
                    // Every close, after a select as much as after an insert, rewrites the stored
                    // value with whatever the connection reports at that moment, which is why
                    // InsertLocus reads it straight after Insert.
                    _lastInsertRowId = (long)new SQLiteCommand("select last_insert_rowid()", _conn).ExecuteScalar();
                    // If the read or Close throws, the catch below drops the exception, leaving
                    // the stored id as it was and the connection possibly still open for the next
                    // OpenConnection to reuse.
                    _conn.Close();
                }
                catch { }
            }
        }

        /// <summary>
        ///     执行返回数据表
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>返回数据集合</returns>
        public DataTable ExecuteDatatable(string cmdText)
        {
            lock (locker)
            {
                DataTable dt = new DataTable();
                try
                {
                    OpenConnection();
                    SQLiteCommand cmd = new SQLiteCommand(cmdText, _conn);
                    SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                    sda.Fill(dt);
                    // The name is Table plus the local time to the second in fourteen digits, so
                    // two tables filled within the same second share a name.
                    dt.TableName = "Table" + DateTime.Now.ToString("yyyyMMddHHmmss");
                }
                finally
                {
                    // The close runs even when Fill throws, and the exception still leaves the
                    // method; the table is returned only on success.
                    CloseConnection();
                }
                return dt;
            }
        }

        /// <summary>
        ///     执行返回数据表
        /// </summary>
        /// <param name="cmdText">sql语句</param>
        /// <param name="dicParameters">参数集合</param>
        /// <returns>返回数据集合</returns>
        public DataTable ExecuteDatatable(string cmdText, Dictionary<string, object> dicParameters)
        {
            // Dictionary keys become parameter names verbatim, so they must carry the prefix the
            // SQL uses, as in @id for a key written @id.
            return ExecuteDatatable(cmdText, GetParametersList(dicParameters));
        }

        /// <summary>
        ///     执行返回数据表
        /// </summary>
        /// <param name="cmdText">sql语句</param>
        /// <param name="parameters">参数队列</param>
        /// <returns>返回数据集合</returns>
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
                    // The parameters are attached to the command before Fill runs it, and ToArray
                    // enumerates the sequence once here.
                    cmd.Parameters.AddRange(parameters.ToArray());
                    sda.Fill(dt);
                    dt.TableName = "Table" + DateTime.Now.ToString("yyyyMMddHHmmss");
                }
                finally
                {
                    CloseConnection();
                }
                return dt;
            }
        }

        /// <summary>
        ///     执行操作
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="dicParameters">参数字典</param>
        /// <returns>返回受影响的行数</returns>
        public int ExecuteNonQuery(string cmdText, Dictionary<string, object> dicParameters)
        {
            // Keys are used unchanged as parameter names; Insert and Update add the @ before they
            // call this.
            return ExecuteNonQuery(cmdText, GetParametersArray(dicParameters));
        }

        /// <summary>
        ///     执行操作
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="parameters">参数队列</param>
        /// <returns>返回受影响的行数</returns>
        public int ExecuteNonQuery(string cmdText, List<SQLiteParameter> parameters)
        {
            return ExecuteNonQuery(cmdText, GetParametersArray(parameters));
        }

        /// <summary>
        ///     执行操作
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数元素列表</param>
        public int ExecuteNonQuery(string cmdText, params SQLiteParameter[] commandParameters)
        {
            lock (locker)
            {
                int result = -1;
                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    cmd.CommandText = cmdText;
                    // A null or empty parameter array adds nothing, so plain SQL text can run
                    // through this overload.
                    if ((commandParameters != null) && (commandParameters.Length != 0))
                    {
                        cmd.Parameters.AddRange(commandParameters);
                    }
                    try
                    {
                        OpenConnection();
                        // The command is bound to the connection only after it is open; the using
                        // block disposes the command, and the finally closes the connection
                        // whether or not execution throws.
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
        ///     执行操作
        /// </summary>
        /// <param name="cmdType">类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数元素列表</param>
        public int ExecuteNonQuery(CommandType cmdType, string cmdText, params SQLiteParameter[] commandParameters)
        {
            lock (locker)
            {
                // A null transaction selects the overload that opens the shared connection itself
                // and, unlike the plain overloads, leaves it open until another method's
                // CloseConnection shuts it.
                return ExecuteNonQuery(null, cmdType, cmdText, commandParameters);
            }
        }

        /// <summary>
        ///     执行操作
        /// </summary>
        /// <param name="trans">事务</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数元素列表</param>
        public int ExecuteNonQuery(SQLiteTransaction trans, string cmdText, params SQLiteParameter[] commandParameters)
        {
            lock (locker)
            {
                SQLiteCommand cmd = new SQLiteCommand();
                // trans must not be null here, since its Connection is read directly; when the
                // transaction carries no connection the shared one is used, and PrepareCommand
                // opens it if needed.
                PrepareCommand(cmd, trans.Connection == null ? _conn : trans.Connection, trans, CommandType.Text, cmdText, commandParameters);
                int result = cmd.ExecuteNonQuery();
                // Clearing detaches the caller's parameter objects from this command once it has
                // run.
                cmd.Parameters.Clear();
                return result;
            }
        }

        /// <summary>
        ///     执行操作
        /// </summary>
        /// <param name="trans">事务</param>
        /// <param name="cmdType">类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数元素列表</param>
        public int ExecuteNonQuery(SQLiteTransaction trans, CommandType cmdType, string cmdText,
            params SQLiteParameter[] commandParameters)
        {
            lock (locker)
            {
                SQLiteCommand cmd = new SQLiteCommand();
                // The shared connection is opened only when no transaction is given; nothing here
                // closes it, so it stays open after the call.
                if (trans == null)
                    OpenConnection();
                PrepareCommand(cmd, trans == null || trans.Connection == null ? _conn : trans.Connection, trans, cmdType, cmdText, commandParameters);
                int result = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return result;
            }
        }

        /// <summary>
        ///     返回查询第一行第一列
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="dicParameters">参数字典</param>
        public object ExecuteScalar(string cmdText, Dictionary<string, object> dicParameters)
        {
            return ExecuteScalar(cmdText, GetParametersArray(dicParameters));
        }

        /// <summary>
        ///     返回查询第一行第一列
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="parameters">参数队列</param>
        public object ExecuteScalar(string cmdText, List<SQLiteParameter> parameters)
        {
            return ExecuteScalar(cmdText, GetParametersArray(parameters));
        }

        /// <summary>
        ///     返回查询第一行第一列
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数列表</param>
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
                    // A missing row and a SQL NULL both come back as null, so callers cannot tell
                    // the two apart.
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
        ///     返回查询第一行第一列
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="dicParameters">参数字典</param>
        public T ExecuteScalar<T>(string cmdText, Dictionary<string, object> dicParameters)
        {
            lock (locker)
            {
                // ExecuteScalar takes the lock again inside; Monitor locks are reentrant for the
                // same thread, so this nesting does not block.
                object obj = ExecuteScalar(cmdText, dicParameters);
                if (obj == null)
                {
                    return default(T);
                }
                // A null result gives default(T), such as 0 for int; otherwise Convert.ChangeType
                // converts the value, so a SQLite integer returned as long 5 becomes int 5, and a
                // value that cannot convert throws.
                return (T)Convert.ChangeType(obj, typeof(T));
            }
        }

        /// <summary>
        ///     返回查询第一行第一列
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="parameters">参数队列</param>
        public T ExecuteScalar<T>(string cmdText, List<SQLiteParameter> parameters)
        {
            lock (locker)
            {
                object obj = ExecuteScalar(cmdText, parameters);
                // This uses the same mapping as the dictionary overload: null becomes default(T),
                // and anything else goes through Convert.ChangeType.
                if (obj == null)
                {
                    return default(T);
                }
                return (T)Convert.ChangeType(obj, typeof(T));
            }
        }

        /// <summary>
        ///     返回查询第一行第一列
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数列表</param>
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
        ///     根据参数字典生成参数队列
        /// </summary>
        /// <param name="dicParameters">参数字典</param>
        private List<SQLiteParameter> GetParametersList(Dictionary<string, object> dicParameters)
        {
            var lstParameters = new List<SQLiteParameter>();
            foreach (KeyValuePair<string, object> item in dicParameters)
            {
                // Each key becomes the parameter name unchanged and its value the parameter value,
                // in the dictionary's enumeration order.
                lstParameters.Add(new SQLiteParameter(item.Key, item.Value));
            }
            return lstParameters;
        }

        /// <summary>
        ///     根据参数字典生成参数数组
        /// </summary>
        /// <param name="dicParameters">参数字典</param>
        private SQLiteParameter[] GetParametersArray(Dictionary<string, object> dicParameters)
        {
            return GetParametersList(dicParameters).ToArray();
        }

        /// <summary>
        ///     根据参数队列生成参数数组
        /// </summary>
        /// <param name="parameters">参数队列</param>
        private SQLiteParameter[] GetParametersArray(List<SQLiteParameter> parameters)
        {
            return parameters.ToArray();
        }

        /// <summary>
        ///     字符串转义处理
        /// </summary>
        /// <param name="data">需要处理的字符串</param>
        public string Escape(string data)
        {
            // Doubles each single quote for text placed inside a quoted SQL literal, so it's
            // becomes it''s.
            return data.Replace("'", "''");
        }

        /// <summary>
        ///     插入数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dic">数据键值对</param>
        /// <returns>成功返回1，失败返回0</returns>
        public int Insert(string tableName, Dictionary<string, object> dic)
        {
            lock (locker)
            {
                // Only values are bound; the table and column names go into the text as given. For
                // Locus with keys FileName and PaperCount the SQL is insert into
                // Locus(FileName,PaperCount) values(@FileName,@PaperCount), and the result is the
                // affected row count.
                var parameters = dic.ToDictionary(e => "@" + e.Key, e => e.Value);
                return ExecuteNonQuery($"insert into {tableName}({string.Join(",", dic.Keys)}) values({string.Join(",", dic.Keys.Select(k => "@" + k))})", parameters);
            }
        }

        /// <summary>
        ///     更新数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dicData">数据键值对</param>
        /// <param name="colCond">更新条件的列名</param>
        /// <param name="varCond">更新条件的匹配值</param>
        /// <returns>成功返回1，失败返回0</returns>
        public int Update(string tableName, Dictionary<string, object> dicData, string colCond, object varCond)
        {
            lock (locker)
            {
                var parameters = dicData.ToDictionary(e => "@" + e.Key, e => e.Value);
                // The condition parameter gets a cond_ prefix, so a column that is both updated
                // and used as the condition binds two distinct values, as in set Tags = @Tags
                // where Tags = @cond_Tags.
                parameters["@cond_" + colCond] = varCond;
                return ExecuteNonQuery($"update {tableName} set {string.Join(",", dicData.Keys.Select(k => $"{k} = @{k}"))} where {colCond} = @cond_{colCond}", parameters);
            }
        }

        /// <summary>
        ///     更新数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dicData">数据键值对</param>
        /// <param name="dicCond">更新条件的键值对</param>
        /// <returns>成功返回1，失败返回0</returns>
        public int Update(string tableName, Dictionary<string, object> dicData, Dictionary<string, object> dicCond)
        {
            lock (locker)
            {
                var parameters = dicData.ToDictionary(e => "@" + e.Key, e => e.Value);
                foreach (var item in dicCond)
                {
                    // Conditions are joined with and, so keys LocusType and Md5UserId give where
                    // LocusType = @cond_LocusType and Md5UserId = @cond_Md5UserId.
                    parameters["@cond_" + item.Key] = item.Value;
                }
                return ExecuteNonQuery($"update {tableName} set {string.Join(",", dicData.Keys.Select(k => $"{k} = @{k}"))} where {string.Join(" and ", dicCond.Keys.Select(k => $"{k} = @cond_{k}"))}", parameters);
            }
        }

        /// <summary>
        ///     返回上一次插入操作的RowId
        /// </summary>
        public long LastInsertRowId()
        {
            lock (locker)
            {
                // This returns the value stored at the last CloseConnection, not a fresh query, so
                // it reflects the most recent statement that closed the connection.
                return _lastInsertRowId;
            }
        }

        /// <summary>
        ///     做一些处理在执行SQL语句之前
        /// </summary>
        /// <param name="cmd">SQLcommand对象</param>
        /// <param name="conn">连接</param>
        /// <param name="trans">事务</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">command text 命令文本，此处为sql</param>
        /// <param name="cmdParms">SQLiteParameter的参数集合</param>
        private void PrepareCommand(SQLiteCommand cmd, SQLiteConnection conn, SQLiteTransaction trans,
            CommandType cmdType,
            string cmdText, SQLiteParameter[] cmdParms)
        {
            lock (locker)
            {
                // Opens the given connection when it is in any state other than Open, which lets
                // the transaction overloads run without OpenConnection.
                if (conn.State != ConnectionState.Open)
                    conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = cmdText;

                // A transaction is attached only when one is given; otherwise the command runs in
                // SQLite's autocommit mode.
                if (trans != null)
                    cmd.Transaction = trans;

                cmd.CommandType = cmdType;

                // A null array adds no parameters; otherwise entries are added one by one in array
                // order.
                if (cmdParms != null)
                {
                    foreach (SQLiteParameter parm in cmdParms)
                        cmd.Parameters.Add(parm);
                }
            }
        }
    }
}
