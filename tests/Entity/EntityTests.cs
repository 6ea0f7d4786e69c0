using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using Entity.Bean;
using RenleVia.Bean;
using Xunit;

namespace Tests.Entity
{
    public class EntityTests
    {
        [Fact]
        public void DistanceAndVelocityFollowTheTwoPoints()
        {
            var a = new InkPoint(0, 0, 100, 1000, DateTime.Now, "pen", 0, 0);
            var b = new InkPoint(3, 4, 100, 1020, DateTime.Now, "pen", 3, 4);

            Assert.Equal(5f, a.DistanceTo(b));
            Assert.Equal(250f, a.VelocityTo(b));
            Assert.Equal(0f, a.VelocityTo(a));
        }

        [Fact]
        public void UserConfigValueUpdatedIsReadBack()
        {
            var user = new User();
            var config = new UserConfig { UserConfigCode = "pen.color", UserConfigValue = "red" };
            Assert.False(user.UpdateUserConfig(config));

            user.UserConfigs = new Dictionary<string, UserConfig>();
            Assert.True(user.UpdateUserConfig(config));
            Assert.True(user.UpdateUserConfig(new UserConfig { UserConfigCode = "pen.color", UserConfigValue = "blue" }));

            Assert.Equal("blue", user.GetUserConfigValue("pen.color"));
            Assert.Same(config, user.UserConfigs["pen.color"]);
            Assert.Equal("", user.GetUserConfigValue("pen.width"));
        }

        [Fact]
        public void FindGroupAndFindStudentPickTheMatchingEntry()
        {
            var tom = new Student { StudentMd5UserId = "tom" };
            var ann = new Student { StudentMd5UserId = "ann" };
            var g1 = new Group { ServerGroupId = "1" };
            var g2 = new Group { ServerGroupId = "2", Students = new List<Student> { tom, ann } };
            var user = new User { Groups = new List<Group> { g1, g2 } };

            Assert.Same(g2, user.FindGroup("2"));
            Assert.Null(user.FindGroup("3"));
            Assert.Same(ann, user.FindGroup("2").FindStudent("ann"));
            Assert.Null(g2.FindStudent("bob"));
            Assert.Null(g2.FindStudent(""));
            Assert.Null(g1.FindStudent("tom"));
        }

        [Fact]
        public void HtmlCodeGivesTheBackgroundColour()
        {
            var background = new BackgroundImage { CodeName = "#336699" };
            Assert.True(background.IsBackColor);
            Assert.Equal(Color.FromArgb(0x33, 0x66, 0x99).ToArgb(), background.BackColor.ToArgb());

            background.CodeName = "wood.png";
            Assert.False(background.IsBackColor);
        }

        [Fact]
        public void SyncLogMapsToJsonAndBack()
        {
            var serializer = new DataContractJsonSerializer(typeof(SyncFileLog));
            var log = new SyncFileLog { ServerId = 42, SyncFileType = SyncFileType.RecordMicroCourse, UploadStatus = UploadStatus.Uploading, Percent = 40, CreateDateTime = new DateTime(2020, 1, 2, 3, 4, 5) };
            var stream = new MemoryStream();
            serializer.WriteObject(stream, log);
            var json = Encoding.UTF8.GetString(stream.ToArray());

            Assert.Contains("\"resource_server_id\":\"42\"", json);
            Assert.Contains("\"create_datetime\":\"2020-01-02 03:04:05\"", json);
            Assert.Contains("\"file_type\":3", json);
            Assert.Contains("\"percent\":40", json);

            var back = (SyncFileLog)serializer.ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(json)));
            Assert.Equal(42, back.ServerId);
            Assert.Equal(SyncFileType.RecordMicroCourse, back.SyncFileType);
            Assert.Equal(40, back.Percent);
            Assert.Equal(log.CreateDateTime, back.CreateDateTime);

            json = json.Replace("2020-01-02 03:04:05", "not a date");
            back = (SyncFileLog)serializer.ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(json)));
            Assert.Equal(default(DateTime), back.CreateDateTime);
        }
    }
}
