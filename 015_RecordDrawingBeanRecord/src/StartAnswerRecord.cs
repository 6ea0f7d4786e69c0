/*
 * A SmartClassRecord carrying only an Exam. The copy constructor gives the copy the same Exam
 * value after the base part, and Clone returns that copy.
 */
using System;
using Entity.Bean;
using Newtonsoft.Json;
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    public class StartAnswerRecord : SmartClassRecord
    {
		public Exam Exam { get; set; }

		public StartAnswerRecord() {

		}


        public StartAnswerRecord(StartAnswerRecord r) : base(r) {
			Exam = r.Exam;
		}

        public override Object Clone()
        {
            return new StartAnswerRecord(this);
        }
    }
}
