/*
 * An internal SmartClassRecord with a user id and a Src string. Clone returns a new TAStroke whose
 * copy constructor copies both after passing the source to the base.
 */
using System;
using Entity.Bean;
using Newtonsoft.Json;
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    internal class TAStroke : SmartClassRecord
    {
        public string UserId { get; set; }

        public string Src { get; set; }

        public TAStroke() : base()
        {

		}

        public TAStroke(TAStroke r) : base(r) {
			UserId = r.UserId;
			Src = r.Src;
		}

        public override Object Clone()
        {
            return new TAStroke(this);
        }
    }
}
