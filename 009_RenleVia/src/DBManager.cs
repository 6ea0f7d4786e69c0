using System.Data.SQLite;
using Entity.Bean;

namespace RenleVia
{
    /// <summary>
    /// 应用数据库(Board.db)中的轨迹、备课和教辅记录; 表在第一次打开时创建
    /// </summary>
    public class DBManager
    {
        private static readonly object locker = new object();
        private static DBManager _instance;

        private readonly SQLiteConnection _conn;

        private DBManager()
        {
            _conn = new SQLiteConnection("Data Source=" + AppUtils.GetDatabaseFullFileName());
            Execute("CREATE TABLE IF NOT EXISTS Locus(LocalLocusId INTEGER PRIMARY KEY, FileName TEXT)");
            Execute("CREATE TABLE IF NOT EXISTS PrepareLesson(LocalPrepareLessonId TEXT PRIMARY KEY, FileName TEXT)");
            Execute("CREATE TABLE IF NOT EXISTS Workbook(ServerWorkbookId INTEGER PRIMARY KEY, FileName TEXT)");
        }

        public static DBManager instance()
        {
            lock (locker)
            {
                if (_instance == null)
                {
                    _instance = new DBManager();
                }
                return _instance;
            }
        }

        public int DeleteLocus(Locus locus)
        {
            return Execute("DELETE FROM Locus WHERE LocalLocusId = @Id", new SQLiteParameter("@Id", locus.LocalLocusId));
        }

        public int DeletePrepareLesson(PrepareLesson prepareLesson)
        {
            return Execute("DELETE FROM PrepareLesson WHERE LocalPrepareLessonId = @Id", new SQLiteParameter("@Id", prepareLesson.LocalPrepareLessonId));
        }

        public int DeleteWorkbook(Workbook workbook)
        {
            return Execute("DELETE FROM Workbook WHERE ServerWorkbookId = @Id", new SQLiteParameter("@Id", workbook.ServerWorkbookId));
        }

        private int Execute(string sql, params SQLiteParameter[] parameters)
        {
            lock (locker)
            {
                _conn.Open();
                try
                {
                    using (var cmd = new SQLiteCommand(sql, _conn))
                    {
                        cmd.Parameters.AddRange(parameters);
                        return cmd.ExecuteNonQuery();
                    }
                }
                finally
                {
                    _conn.Close();
                }
            }
        }
    }
}
