using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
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
        /// Path of the database file; the constructor shown leaves it unset.
        /// </summary>
        private string _dataFile;

        /// <summary>
        /// One shared connection per instance; OpenConnection and CloseConnection manage it.
        /// </summary>
        private SQLiteConnection _conn;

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
                // Returns default, which is null for a class, rather than the _instance built by
                // the static initializer.
                get
                {
                    return default(CysavanSQLiteHelper);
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
                // Null on every call, so Instance.Something throws NullReferenceException.
                return default(CysavanSQLiteHelper);
            }
        }


        /// <summary>
        ///     构造函数，进行基本初始化
        /// </summary>
        private CysavanSQLiteHelper()
        {
        }

        /// <summary>
        ///     插入微课
        /// </summary>
        public int InsertMicroCourse(string fileName, User user, MicroCourse microCourse)
        {
            // Returns zero; nothing is inserted and none of the arguments are read.
            return 0;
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
            // The optional exam, tag and server fields default to empty or zero when omitted; the
            // method returns zero in any case.
            return 0;
        }


        /// <summary>
        ///     获取数据行的属性值
        /// </summary>
        /// <param name="dataRow"></param>
        /// <param name="fieldName"></param>
        private object GetDataFieldValue(DataRow dataRow, string fieldName)
        {
            // Null for every row and field name, so a missing column and a present one look the
            // same.
            return null;
        }

        /// <summary>
        ///     打开数据库
        /// </summary>
        private void OpenConnection()
        {
        }

        /// <summary>
        ///     关闭数据库
        /// </summary>
        private void CloseConnection()
        {
        }

        /// <summary>
        ///     执行返回数据表
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>返回数据集合</returns>
        public DataTable ExecuteDatatable(string cmdText)
        {
            // Every ExecuteDatatable overload returns null, so check for it before reading Rows.
            return null;
        }

        /// <summary>
        ///     执行返回数据表
        /// </summary>
        /// <param name="cmdText">sql语句</param>
        /// <param name="dicParameters">参数集合</param>
        /// <returns>返回数据集合</returns>
        public DataTable ExecuteDatatable(string cmdText, Dictionary<string, object> dicParameters)
        {
            // dicParameters is ignored; nothing is converted into SQLite parameters.
            return null;
        }

        /// <summary>
        ///     执行返回数据表
        /// </summary>
        /// <param name="cmdText">sql语句</param>
        /// <param name="parameters">参数队列</param>
        /// <returns>返回数据集合</returns>
        public DataTable ExecuteDatatable(string cmdText, IEnumerable<SQLiteParameter> parameters)
        {
            return null;
        }

        /// <summary>
        ///     执行操作
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="dicParameters">参数字典</param>
        /// <returns>返回受影响的行数</returns>
        public int ExecuteNonQuery(string cmdText, Dictionary<string, object> dicParameters)
        {
            // Each ExecuteNonQuery overload reports zero affected rows, which also reads as
            // failure to callers comparing against 1.
            return 0;
        }

        /// <summary>
        ///     执行操作
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="parameters">参数队列</param>
        /// <returns>返回受影响的行数</returns>
        public int ExecuteNonQuery(string cmdText, List<SQLiteParameter> parameters)
        {
            return 0;
        }

        /// <summary>
        ///     执行操作
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数元素列表</param>
        public int ExecuteNonQuery(string cmdText, params SQLiteParameter[] commandParameters)
        {
            return 0;
        }

        /// <summary>
        ///     执行操作
        /// </summary>
        /// <param name="cmdType">类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数元素列表</param>
        public int ExecuteNonQuery(CommandType cmdType, string cmdText, params SQLiteParameter[] commandParameters)
        {
            return 0;
        }

        /// <summary>
        ///     执行操作
        /// </summary>
        /// <param name="trans">事务</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数元素列表</param>
        public int ExecuteNonQuery(SQLiteTransaction trans, string cmdText, params SQLiteParameter[] commandParameters)
        {
            // The transaction argument is not used; nothing is committed or rolled back here.
            return 0;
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
            return 0;
        }

        /// <summary>
        ///     返回查询第一行第一列
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="dicParameters">参数字典</param>
        public object ExecuteScalar(string cmdText, Dictionary<string, object> dicParameters)
        {
            // The ExecuteScalar overloads return null, and the generic ones default(T): zero for
            // value types, null for reference types.
            return null;
        }

        /// <summary>
        ///     返回查询第一行第一列
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="parameters">参数队列</param>
        public object ExecuteScalar(string cmdText, List<SQLiteParameter> parameters)
        {
            return null;
        }

        /// <summary>
        ///     返回查询第一行第一列
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数列表</param>
        public object ExecuteScalar(string cmdText, params SQLiteParameter[] commandParameters)
        {
            return null;
        }

        /// <summary>
        ///     返回查询第一行第一列
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="dicParameters">参数字典</param>
        public T ExecuteScalar<T>(string cmdText, Dictionary<string, object> dicParameters)
        {
            return default(T);
        }

        /// <summary>
        ///     返回查询第一行第一列
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="parameters">参数队列</param>
        public T ExecuteScalar<T>(string cmdText, List<SQLiteParameter> parameters)
        {
            return default(T);
        }

        /// <summary>
        ///     返回查询第一行第一列
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数列表</param>
        public T ExecuteScalar<T>(string cmdText, params SQLiteParameter[] commandParameters)
        {
            return default(T);
        }

        /// <summary>
        ///     根据参数字典生成参数队列
        /// </summary>
        /// <param name="dicParameters">参数字典</param>
        private List<SQLiteParameter> GetParametersList(Dictionary<string, object> dicParameters)
        {
            // All three parameter builders return null rather than an empty collection.
            return null;
        }

        /// <summary>
        ///     根据参数字典生成参数数组
        /// </summary>
        /// <param name="dicParameters">参数字典</param>
        private SQLiteParameter[] GetParametersArray(Dictionary<string, object> dicParameters)
        {
            return null;
        }

        /// <summary>
        ///     根据参数队列生成参数数组
        /// </summary>
        /// <param name="parameters">参数队列</param>
        private SQLiteParameter[] GetParametersArray(List<SQLiteParameter> parameters)
        {
            return null;
        }

        /// <summary>
        ///     字符串转义处理
        /// </summary>
        /// <param name="data">需要处理的字符串</param>
        public string Escape(string data)
        {
            // Returns null for any input, including null and empty strings.
            return null;
        }

        /// <summary>
        ///     插入数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dic">数据键值对</param>
        /// <returns>成功返回1，失败返回0</returns>
        public int Insert(string tableName, Dictionary<string, object> dic)
        {
            // Documented as 1 on success and 0 on failure; this body returns 0, so callers see
            // every insert as failed.
            return 0;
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
            // Same 0 result as Insert; the condition column and value go unused.
            return 0;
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
            return 0;
        }

        /// <summary>
        ///     返回上一次插入操作的RowId
        /// </summary>
        public long LastInsertRowId()
        {
            // Zero; SQLite rowids start at 1 for a fresh table, so zero never names a real row.
            return 0;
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
        }
    }
}
