/*
 * Represents one sampled pen point: float screen coordinates, raw integer tablet coordinates,
 * pressure, a numeric timestamp plus a DateTime, and the reporting device's id. A point can be
 * built fresh, copied with the copy constructor or Clone, or refilled in place through Reset,
 * which returns the same instance. Helpers measure straight-line distance and derive a speed
 * between two points from their Time values, caching it in Velocity. Equality compares
 * coordinates, pressure and both timestamps, but not the device id or velocity.
 */
namespace BlackBoardControl
{
    using System;
    using System.Drawing;

    public class InkPoint
    {
        private float _x;
        private float _y;
        private int _pressure;
        private long _time;
        private DateTime _datetime;
        private string _deviceId;

        /// <summary>
        /// Filled by VelocityTo or the setter. The copy constructor and Clone leave it at zero, and
        /// Reset keeps whatever value was there.
        /// </summary>
        private float _velocity;
        private double _acceleration;

        /// <summary>
        /// Integer tablet coordinates kept beside the float X/Y; the full constructor and Reset
        /// always set both pairs together.
        /// </summary>
        private int _wacomX;
        private int _wacomY;

        public InkPoint()
        {
        }

        public InkPoint(float x, float y, int pressure, long time, DateTime datetime, string deviceId, int wacomX, int wacomY)
        {
            this._x = x;
            this._y = y;
            this._wacomX = wacomX;
            this._wacomY = wacomY;
            this._pressure = pressure;
            this._time = time;
            this._datetime = datetime;
            this._deviceId = deviceId;
        }

        /// <summary>
        /// Copies every field except velocity, so the copy's Velocity is zero until VelocityTo is
        /// called on it.
        /// </summary>
        public InkPoint(InkPoint p)
        {
            this._x = p._x;
            this._y = p._y;
            this._wacomX = p._wacomX;
            this._wacomY = p._wacomY;
            this._pressure = p._pressure;
            this._time = p._time;
            this._datetime = p._datetime;
            this._deviceId = p._deviceId;
        }

        /// <summary>
        /// Overwrites the same fields as the full constructor and returns this, so one instance can
        /// be reused for a new sample without allocating.
        /// </summary>
        public InkPoint Reset(float x, float y, int pressure, long time, DateTime datetime, string deviceId, int wacomX, int wacomY)
        {
            this._x = x;
            this._y = y;
            this._wacomX = wacomX;
            this._wacomY = wacomY;
            this._pressure = pressure;
            this._time = time;
            this._datetime = datetime;
            this._deviceId = deviceId;
            return this;
        }

        /// <summary>
        /// Floats are compared with ==, so two points are equal only when their coordinates match
        /// exactly. DeviceId and Velocity are ignored, so identical samples from different devices
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is InkPoint))
            {
                return false;
            }
            InkPoint point = (InkPoint) obj;
            return ((((this._x == point._x) && (this._y == point._y)) && ((this._wacomX == point._wacomX) && (this._wacomY == point._wacomY))) && ((this._pressure == point._pressure) && (this._time == point._time))) && this._datetime.Equals(point._datetime);
        }

        /// <summary>
        /// Gives the same state as the copy constructor, but returned as object, so callers must
        /// cast it.
        /// </summary>
        public object Clone()
        {
            return new InkPoint { _x = this._x, _y = this._y, _wacomX = this._wacomX, _wacomY = this._wacomY, _pressure = this._pressure, _time = this._time, _datetime = this._datetime, _deviceId = this._deviceId };
        }
        /// <summary>
        /// Euclidean distance in X/Y units; for (0,0) and (3,4) it gives 5.
        /// </summary>
        public float DistanceTo(InkPoint p)
        {
            return (float)Math.Sqrt(Math.Pow(this.X - p.X, 2.0) + Math.Pow(this.Y - p.Y, 2.0));
        }


        /// <summary>
        /// Divides the distance by this.Time minus p.Time, then both stores the result in Velocity
        /// and returns it. With this at (3,4) at time 12 and p at (0,0) at time 10, elapsed is 2
        /// and the speed is 2.5. If p is the later point the result is negative. Equal times give 0
        /// instead of dividing by zero.
        /// </summary>
        public float VelocityTo(InkPoint p)
        {
            double elapsed = this.Time - p.Time;
            if (elapsed != 0.0)
            {
                return this.Velocity = (float) (this.DistanceTo(p) / elapsed);
            }
            return this.Velocity = 0f;
        }

        public PointF ToPointF()
        {
            return new PointF(this._x, this._y);
        }

        /// <summary>
        /// The cast truncates toward zero, so (2.7, -1.5) becomes (2, -1).
        /// </summary>
        public Point ToPoint()
        {
            return new Point((int) this._x, (int) this._y);
        }

        public float X
        {
            get
            {
                return this._x;
            }
            set
            {
                this._x = value;
            }
        }

        public float Y
        {
            get
            {
                return this._y;
            }
            set
            {
                this._y = value;
            }
        }

        public int Pressure
        {
            get
            {
                return this._pressure;
            }
            set
            {
                this._pressure = value;
            }
        }

        public long Time
        {
            get
            {
                return this._time;
            }
            set
            {
                this._time = value;
            }
        }

        public DateTime Datetime
        {
            get
            {
                return this._datetime;
            }
            set
            {
                this._datetime = value;
            }
        }

        public string DeviceId
        {
            get
            {
                return this._deviceId;
            }
            set
            {
                this._deviceId = value;
            }
        }

        public float Velocity
        {
            get
            {
                return this._velocity;
            }
            set
            {
                this._velocity = value;
            }
        }

        public int WacomX
        {
            get
            {
                return this._wacomX;
            }
            set
            {
                this._wacomX = value;
            }
        }

        public int WacomY
        {
            get
            {
                return this._wacomY;
            }
            set
            {
                this._wacomY = value;
            }
        }
        /// <summary>
        /// Shows only the float coordinates, for example InkPoint(1.5,2).
        /// </summary>
        public override string ToString()
        {
            return string.Concat(new object[] { "InkPoint(", this._x, ",", this._y, ")" });
        }
    }
}
