/*
 * Defines the root Record, which stores a record type and a creation time, and the PririraRecord
 * branch, which adds an integer timestamp. Each class clones through a copy constructor that
 * chains to its parent's, so every level copies its own fields.
 */
using Newtonsoft.Json;
using System;

namespace RecordDrawing.Bean.Record
{
    public class Record : ICloneable
    {
        protected RecordType recordType;
        private DateTime createDateTime;
        public RecordType RecordType { get => recordType; set => recordType = value; }
        public DateTime CreateDateTime { get => createDateTime; set => createDateTime = value; }

        public Record()
        {

        }
        public Record(Record r)
        {
            this.recordType = r.RecordType;
            this.createDateTime = r.CreateDateTime;
        }
        /// <summary>
        /// Virtual so that each subclass returns its own type; a subclass without an override would
        /// get a plain Record back and lose its fields.
        /// </summary>
        public virtual object Clone()
        {
            return new Record(this);
        }
    }

    public class PririraRecord : Record
    {
        private int timestamp;
        public int Timestamp { get => timestamp; set => timestamp=value; }

        public PririraRecord()
        {

        }
        public PririraRecord(PririraRecord r ) : base(r)
        {
            this.timestamp = r.Timestamp;
        }
        public override object Clone()
        {
            return new PririraRecord(this);
        }
    }
}
