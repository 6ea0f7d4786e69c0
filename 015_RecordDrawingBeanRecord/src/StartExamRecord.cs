/*
 * A SmartClassRecord carrying one Exam. Copying passes the source to the base constructor and then
 * assigns the same Exam, and Clone wraps that.
 */
using System;
using Entity.Bean;
using Newtonsoft.Json;
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    public class StartExamRecord : SmartClassRecord
    {
        public Exam Exam { get; set; }

        public StartExamRecord()
        {

		}

        public StartExamRecord(StartExamRecord r) :base(r) {
			Exam = r.Exam;
		}

        public override Object Clone()
        {
            return new StartExamRecord(this);
        }
    }
}
