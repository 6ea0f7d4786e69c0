using System;
using System.Collections.Generic;
using Entity.Bean;
using RenleVia.SQLite;
using Xunit;

namespace Tests.WeiKe
{
    /// <summary>
    /// KTSLSQLiteHelper's lesson records in ktsl.db; each test works on an OpenId of its own.
    /// </summary>
    public class LessonRecordTests
    {
        [Fact]
        public void LessonBookedUpdatedAndReadBackKeepsBothParts()
        {
            var db = KTSLSQLiteHelper.Instance;
            string openId = "test-" + Guid.NewGuid().ToString("N");
            try
            {
                Assert.True(db.BookLessonInProgress(openId));
                Assert.True(db.UpdateLastClass(new LastLessonClass { UserOpenId = openId, LessonId = 9001, LessonClassId = 3, LessonClassNo = 2, LessonTimeDiff = 45 }));
                Assert.True(db.UpdateLessonInfo(openId, false));

                LastLessonClass last = db.GetLastLessonClass(openId);
                Assert.Equal(9001, last.LessonId);
                Assert.Equal(3, last.LessonClassId);
                Assert.Equal(2, last.LessonClassNo);
                Assert.Equal(45, last.LessonTimeDiff);

                // booking again keeps the last class and sets the flag
                Assert.True(db.BookLessonInProgress(openId));
                Assert.Equal(9001, db.GetLastLessonClass(openId).LessonId);
                Assert.Equal(1, db.ExecuteScalar<int>("select LessonInProgress from LessonRecord where OpenId = @OpenId", new Dictionary<string, object> { { "@OpenId", openId } }));
                Assert.Null(db.GetLastLessonClass("no-such-" + openId));
            }
            finally
            {
                db.ExecuteNonQuery("delete from LessonRecord where OpenId = @OpenId", new Dictionary<string, object> { { "@OpenId", openId } });
            }
        }
    }
}
