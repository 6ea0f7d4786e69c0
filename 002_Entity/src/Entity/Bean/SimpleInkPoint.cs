/*
 * A value type for one pen sample: device type, X, Y and pressure, each an unsigned 16-bit number.
 * Equality compares all four fields, while IsEmpty looks only at position and pressure. The copy
 * constructor simply chains to the four-argument one.
 */
using System;
using System.Globalization;

namespace Entity.Bean
{
    /// <summary>
    /// 简单墨印坐标
    /// </summary>
    public struct SimpleInkPoint
    {
        /// <summary>
        /// 笔压力
        /// </summary>
        public ushort Pressure;
        /// <summary>
        /// X轴坐标
        /// </summary>
        public ushort X;
        /// <summary>
        /// Y轴坐标
        /// </summary>
        public ushort Y;
        /// <summary>
        /// 类型
        /// </summary>
        public ushort PenDeviceType;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="penDeviceType">类型</param>
        /// <param name="x">X轴坐标</param>
        /// <param name="y">Y轴坐标</param>
        /// <param name="pressure">压力</param>
        public SimpleInkPoint(ushort penDeviceType, ushort x, ushort y, ushort pressure)
        {
            this.PenDeviceType = penDeviceType;
            this.X = x;
            this.Y = y;
            this.Pressure = pressure;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="inkPoint"></param>
        public SimpleInkPoint(SimpleInkPoint inkPoint) : this(inkPoint.PenDeviceType, inkPoint.X, inkPoint.Y, inkPoint.Pressure) { }

        /// <summary>
        /// PenDeviceType is ignored here: the point (type 1, 0, 0, 0) is empty, yet it does not
        /// equal the point (type 0, 0, 0, 0).
        /// </summary>
        public bool IsEmpty()
        {
            return (this.X == 0 && this.Y == 0 && this.Pressure == 0);
        }
        public static bool operator ==(SimpleInkPoint r1, SimpleInkPoint r2)
        {
            return r1.Equals(r2);
        }
        public static bool operator !=(SimpleInkPoint r1, SimpleInkPoint r2)
        {
            return !r1.Equals(r2);
        }
        public bool Equals(SimpleInkPoint r)
        {
            return this.X == r.X && this.Y == r.Y && this.Pressure == r.Pressure && this.PenDeviceType == r.PenDeviceType;
        }
        public override bool Equals(object obj)
        {
            // The type test runs before the cast, so null or any boxed value that is not a
            // SimpleInkPoint gives false instead of throwing.
            return obj is SimpleInkPoint && Equals((SimpleInkPoint)obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override string ToString()
        {
            // Doubled braces print literal braces, so (1, 10, 20, 300) renders as
            // {PenDeviceType=1,X=10,Y=20,Pressure=300}.
            return string.Format(CultureInfo.CurrentCulture, "{{PenDeviceType={0},X={1},Y={2},Pressure={3}}}", this.PenDeviceType, this.X, this.Y, this.Pressure);
        }
    }
}
