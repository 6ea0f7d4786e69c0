/*
 * A SmartClassRecord with no fields of its own. Its copy constructor and Clone only forward the
 * source to the base constructor.
 */
using System;
using Entity.Bean;
using Newtonsoft.Json;
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    public class StartRollRecord : SmartClassRecord
    {
        public StartRollRecord()
        {
		}

        public StartRollRecord(StartRollRecord r) : base(r) {
		}

        public override Object Clone()
        {
            return new StartRollRecord(this);
        }
    }
}
