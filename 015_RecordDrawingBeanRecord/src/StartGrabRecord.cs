/*
 * A SmartClassRecord with no fields of its own, so copying and Clone only pass the source to the
 * base constructor.
 */
using System;
using Entity.Bean;
using Newtonsoft.Json;
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    public class StartGrabRecord : SmartClassRecord
    {
        public StartGrabRecord(){

		}

        public StartGrabRecord(StartGrabRecord r) : base(r){
		}

		public override Object Clone()
        {
            return new StartGrabRecord(this);
        }
    }
}
