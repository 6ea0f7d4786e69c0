/*
 * A SmartClassRecord carrying teacher and group id strings. The copy constructor copies both after
 * the base part, and Clone returns that copy as a new StartLessonRecord.
 */
using System;
using Entity.Bean;
using Newtonsoft.Json;
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    public class StartLessonRecord : SmartClassRecord
    {
        public string TeacherId { get; set; }
        
        public string GroupId { get; set; }

        public StartLessonRecord()
        {

		}

        public StartLessonRecord(StartLessonRecord r) : base(r) {
			TeacherId = r.TeacherId;
			GroupId = r.GroupId;
		}

		public override Object Clone()
        {
            return new StartLessonRecord(this);
        }
    }
}
