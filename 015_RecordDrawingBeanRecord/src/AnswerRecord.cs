/*
 * Holds a student, an exam and the answer text as a SmartClassRecord. Clone returns a new
 * AnswerRecord built by the copy constructor, which hands the source to the base first.
 */
using System;
using Entity.Bean;
using Newtonsoft.Json;
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    public class AnswerRecord : SmartClassRecord
    {
        public Student Student { get; set; }

        public Exam Exam { get; set; }

        public string AnswerContent { get; set; }

        public AnswerRecord() : base(){

		}

        public AnswerRecord(AnswerRecord r) : base(r) {
			Student = r.Student;
			Exam = r.Exam;
			AnswerContent = r.AnswerContent;
		}

        public override Object Clone()
        {
            return new AnswerRecord(this);
        }
    }
}
