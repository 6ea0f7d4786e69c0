/*
 * A SmartClassRecord carrying a single MicroCourse. The copy constructor assigns it after the base
 * part, and Clone returns a new StopMicroCourseRecord built from this.
 */
using System;
using Entity.Bean;
using Newtonsoft.Json;
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    public class StopMicroCourseRecord : SmartClassRecord
    {
        public MicroCourse MicroCourse { get; set; }

        public StopMicroCourseRecord()
        {
		}

        public StopMicroCourseRecord(StopMicroCourseRecord r) : base(r) {
			MicroCourse = r.MicroCourse;
		}

        public override Object Clone()
        {
            return new StopMicroCourseRecord(this);
        }
    }
}
