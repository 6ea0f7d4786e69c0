/*
 * A SmartClassRecord without fields of its own. Copying and Clone rely entirely on the base copy
 * constructor receiving the source record.
 */
using System;
using Entity.Bean;
using Newtonsoft.Json;
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    public class StopGrabRecord : SmartClassRecord
    {
        public StopGrabRecord(){

		}

        public StopGrabRecord(StopGrabRecord r) : base(r){
		}

        public override Object Clone()
        {
            return new StopGrabRecord(this);
        }
    }
}
