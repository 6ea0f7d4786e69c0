/*
 * SmartClassRecord holding a user id string; Clone yields a ChangeUserRecord whose id, type and
 * creation time match the source.
 */
using System;

namespace RecordDrawing.Bean.Record
{
    public class ChangeUserRecord : SmartClassRecord
    {
        private String userId;

        public string UserId { get => userId; set => userId=value; }

        public ChangeUserRecord()
        {

        }
        public ChangeUserRecord(ChangeUserRecord r) : base(r)
        {
            this.userId = r.UserId;
        }
        public override object Clone()
        {
            return new ChangeUserRecord(this);
        }
    }
}
