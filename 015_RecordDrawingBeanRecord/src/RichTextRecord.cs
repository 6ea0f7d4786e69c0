/*
 * Adds a rich text string to an ImageRecord. Clone builds the copy through the copy constructor,
 * which sets RichText after the base part.
 */
using System;
using Newtonsoft.Json;

namespace RecordDrawing.Bean.Record
{
	public class RichTextRecord : ImageRecord, ICloneable
    {
		public string RichText { get; set; }

		public RichTextRecord():base()
        {

		}

        public RichTextRecord(RichTextRecord r) : base(r) {
			RichText = r.RichText;
		}

		public override object Clone()
        {
			return new RichTextRecord(this);
		}
	}
}
