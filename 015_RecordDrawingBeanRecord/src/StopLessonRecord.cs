/*
 * A SmartClassRecord carrying a lesson name, a description and a LessonSaveFlag. The copy
 * constructor copies all three after passing the source to the base, and Clone returns that copy.
 */
using System;
using Entity.Bean;
using Newtonsoft.Json;
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    public class StopLessonRecord : SmartClassRecord
    {
        public string LessonName { get; set; }

        public string LessonDescription { get; set; }

        public LessonSaveFlag LessonSaveFlag { get; set; }

        public StopLessonRecord(){

		}

        public StopLessonRecord(StopLessonRecord r) : base(r) {
			LessonName = r.LessonName;
			LessonDescription = r.LessonDescription;
			LessonSaveFlag = r.LessonSaveFlag;
		}

        public override Object Clone()
        {
            return new StopLessonRecord(this);
        }
    }
}
