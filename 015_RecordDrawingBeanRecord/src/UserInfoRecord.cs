/*
 * Carries the user, device and client details for a recording as a record typed Info, and copies
 * them through a copy constructor that Clone uses.
 */
using RecordDrawing.Bean.Record;
using System;

namespace RecordDrawing.Bean.Record
{
    public class UserInfoRecord : PririraRecord
    {
        public string DeviceId { get; set; }

        public string DeviceType { get; set; }
        public string UserId { get; set; }
        public string Name { get; set; }
        public string Resolution { get; set; }
        public string OsVersion { get; set; }
        public DateTime CreateTime { get; set; }
        public string PririraVersion { get; set; }
        public string ClientVersion { get; set; }
        public int Id { get; set; }

        public UserInfoRecord()
        {
            this.recordType = RecordType.Info;
        }

        /// <summary>
        /// 复制构造函数
        /// </summary>
        /// <param name="r"></param>
        public UserInfoRecord(UserInfoRecord r) : base(r)
        {
            // Copies each property one by one after the base copy; all are strings, DateTime or
            // int, so the new record shares no mutable objects with the source.
            this.DeviceId = r.DeviceId;
            this.DeviceType = r.DeviceType;
            this.UserId = r.UserId;
            this.Name = r.Name;
            this.Resolution = r.Resolution;
            this.OsVersion = r.OsVersion;
            this.CreateTime = r.CreateTime;
            this.PririraVersion = r.PririraVersion;
            this.ClientVersion = r.ClientVersion;
            this.Id = r.Id;
        }

        /// <summary>
        /// Returns a new separate instance, typed as object to match the overridden base method.
        /// </summary>
        public override object Clone()
        {
            return new UserInfoRecord(this);
        }
    }
}
