using System;

namespace RenleVia.Wacom
{
    /// <summary>
    /// Wacom板上的点对象
    /// </summary>
    internal class PointEx 
    {
        /// <summary>
        /// X坐标
        /// </summary>
        private int _x = -1;

        /// <summary>
        /// Y坐标
        /// </summary>
        private int _y = -1;

        /// <summary>
        /// 压力值
        /// </summary>
        private int _pressure = -1;

        /// <summary>
        /// 第一次记录时的时间戳
        /// </summary>
        private long _time = -1;

        /// <summary>
        /// 速度
        /// </summary>
        private double _velocity = 0.0F;

        /// <summary>
        /// 加速度
        /// </summary>
        private double _acceleration = 0.0F;


        /// <summary>
        /// 构造函数
        /// </summary>
        public PointEx() { }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="x">X</param>
        /// <param name="y">Y</param>
        /// <param name="pressure">压力值</param>
        /// <param name="time">当前时间戳</param>
        public PointEx(int x, int y, int pressure, long time)
        {
            // Velocity and acceleration are not set here; they stay at 0 until assigned.
            _x = x;
            _y = y;
            _pressure = pressure;
            _time = time;
        }


        /// <summary>
        /// 重置属性
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="pressure"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public PointEx Reset(int x, int y, int pressure, long time)
        {
            // Reuses this instance instead of allocating a new one, and leaves velocity unchanged;
            // returns this so calls can be chained.
            _x = x;
            _y = y;
            _pressure = pressure;
            _time = time;
            return this;
        }


        /// <summary>
        /// Equality ignores time and velocity. GetHashCode is not overridden, so equal points may
        /// not match as keys in hashed collections.
        /// </summary>
        public override bool Equals(object obj)
        {
            PointEx p = obj as PointEx;
            if (p == null) return false;
            return _x == p._x && _y == p._y
                && _pressure == p._pressure;
        }


        /// <summary>
        /// 计算两个点之间的距离
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public double DistanceTo(PointEx p)
        {
            // Euclidean distance; for example, (0,0) to (3,4) gives 5.
            return Math.Sqrt(Math.Pow(_x - p._x, 2) + Math.Pow(_y - p._y, 2));
        }

        /// <summary>
        /// 计算点的速度
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public double VelocityTo(PointEx p)
        {
            // Distance divided by time difference, in the time unit of the stamps. Equal times
            // give Infinity, or NaN when the distance is also 0; if p is later than this point the
            // result is negative.
            return this.DistanceTo(p) / (_time - p._time);
        }

        /// <summary>
        /// X坐标
        /// </summary>
        public int X
        {
            get { return _x; }
            set { _x = value; }
        }

        /// <summary>
        /// Y坐标
        /// </summary>
        public int Y
        {
            get { return _y; }
            set { _y = value; }
        }

        /// <summary>
        /// 压力值
        /// </summary>
        public int Pressure
        {
            get { return _pressure; }
            set { _pressure = value; }
        }

        /// <summary>
        /// 时间戳
        /// </summary>
        public long Time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// 速度
        /// </summary>
        public double Velocity
        {
            get { return _velocity; }
            set { _velocity = value; }
        }

        public override string ToString()
        {
            string str = string.Format("x={0},y={1},pressure={2},t={3},v={4}", _x, _y, _pressure, _time, _velocity);
            return str;
        }
    }
}
