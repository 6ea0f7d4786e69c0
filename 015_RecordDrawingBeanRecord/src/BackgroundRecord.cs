/*
 * Timestamped record naming a background; its copy constructor adds the name to the fields
 * PririraRecord copies, and Clone returns a BackgroundRecord built from it.
 */
using System;

namespace RecordDrawing.Bean.Record
{
    public class BackgroundRecord : PririraRecord
    {
        private String name;

        public string Name { get => name; set => name=value; }

        public BackgroundRecord()
        {

        }
        public BackgroundRecord(BackgroundRecord r) : base(r)
        {
            this.name = r.Name;
        }
        public override object Clone()
        {
            return new BackgroundRecord(this);
        }
    }
}
