/*
 * A SmartClassRecord carrying a MicroCourse and an Exam. The copy constructor assigns both from
 * the source after the base part, and Clone returns a new StartMicroCourseRecord built that way.
 */
using System;
using Entity.Bean;
using Newtonsoft.Json;
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    public class StartMicroCourseRecord : SmartClassRecord
    {
        public MicroCourse MicroCourse { get; set; }

        public Exam Exam { get; set; }

        public StartMicroCourseRecord() : base()
        {

		}

        public StartMicroCourseRecord(StartMicroCourseRecord r) : base(r) {
			MicroCourse = r.MicroCourse;
			Exam = r.Exam;
		}

		public override Object Clone()
        {
            return new StartMicroCourseRecord(this);
        }
    }
}
