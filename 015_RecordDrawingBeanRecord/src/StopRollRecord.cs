/*
 * A SmartClassRecord carrying a list of students. Clone uses the copy constructor.
 */
using System;
using System.Collections.Generic;
using Entity.Bean;
using Newtonsoft.Json;
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    public class StopRollRecord : SmartClassRecord
    {
        public List<Student> Students { get; set; }

        public StopRollRecord()
        {

		}

        /// <summary>
        /// Only the list reference is copied, so a clone and its source share one List; adding or
        /// removing students through either shows in both.
        /// </summary>
        public StopRollRecord(StopRollRecord r) : base(r) {
			Students = r.Students;
		}

        public override Object Clone()
        {
            return new StopRollRecord(this);
        }
    }
}
