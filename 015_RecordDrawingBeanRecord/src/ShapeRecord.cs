/*
 * Holds a drawn shape's start and end points, id, closing point count, pressure and layer flag on
 * top of PririraRecord. Clone returns a new ShapeRecord filled by the copy constructor.
 */
using System;

namespace RecordDrawing.Bean.Record
{
    public class ShapeRecord : PririraRecord, ICloneable
    {
        /// <summary>
        /// 起点 x
        /// </summary>
		public float Sx { get; set; }
        /// <summary>
        /// 起点y
        /// </summary>
		public float Sy { get; set; }
        /// <summary>
        /// 终点x
        /// </summary>
		public float Ex { get; set; }
        /// <summary>
        /// 终点y
        /// </summary>
		public float Ey { get; set; }

        public string Id { get; set; }
        /// <summary>
        /// 图形封闭的点数
        /// </summary>
        public int PointCount { get; set; }

        public int Pressure { get; set; }

        /// <summary>
        /// 判断是否是上层
        /// </summary>
        public bool IsUpPoint { get; set; }

        public ShapeRecord()
        {
		}

        /// <summary>
        /// Passes r to the base constructor first, then copies every property declared here. All of
        /// them are numbers, bools or immutable strings, so the copy shares no mutable state with
        /// r.
        /// </summary>
        public ShapeRecord(ShapeRecord r) : base(r)
        {
			Sx = r.Sx;
			Sy = r.Sy;
			Ex = r.Ex;
			Ey = r.Ey;
			Id = r.Id;
			PointCount = r.PointCount;
			Pressure = r.Pressure;
			IsUpPoint = r.IsUpPoint;
		}
		public override object Clone()
        {
			return new ShapeRecord(this);
		}
	}
}
