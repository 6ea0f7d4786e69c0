/*
 * A SmartClassRecord carrying one Exam. The copy constructor assigns it after the base part, and
 * Clone returns a new StopAnswerRecord made that way.
 */
using System;
using Entity.Bean;
using Newtonsoft.Json;
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    public class StopAnswerRecord : SmartClassRecord
    {
        public Exam Exam { get; set; }

        public StopAnswerRecord()
        {

		}

        public StopAnswerRecord(StopAnswerRecord r) : base(r) {
			Exam = r.Exam;
		}

		public override Object Clone()
        {
            return new StopAnswerRecord(this);
        }
    }
}
