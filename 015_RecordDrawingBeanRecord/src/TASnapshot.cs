/*
 * An internal SmartClassRecord holding a user id and a Src string. The copy constructor copies
 * both strings after the base part, and Clone returns that copy.
 */
using System;
using Entity.Bean;
using Newtonsoft.Json;
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    internal class TASnapshot : SmartClassRecord
    {
        public string UserId { get; set; }

        public string Src { get; set; }

        public TASnapshot()
        {

		}

        public TASnapshot(TASnapshot r) : base(r) {
			UserId = r.UserId;
			Src = r.Src;
		}

        public override Object Clone()
        {
            return new TASnapshot(this);
        }
    }
}
