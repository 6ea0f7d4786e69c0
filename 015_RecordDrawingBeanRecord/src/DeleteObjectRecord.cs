/*
 * Timestamped record that names an object and gives its layer index; Clone copies both along with
 * the base fields.
 */
using System;

namespace RecordDrawing.Bean.Record
{
    public class DeleteObjectRecord : PririraRecord
    {
        private String name;
        /// <summary>
        /// Not range-checked here; whatever integer is set is stored and copied as given.
        /// </summary>
        private int layerIndex;

        public string Name { get => name; set => name=value; }
        public int LayerIndex { get => layerIndex; set => layerIndex=value; }

        public DeleteObjectRecord()
        {

        }
        public DeleteObjectRecord(DeleteObjectRecord r) : base(r)
        {
            this.name = r.Name;
            this.layerIndex = r.LayerIndex;
        }
        public override object Clone()
        {
            return new DeleteObjectRecord(this);
        }
    }
}
