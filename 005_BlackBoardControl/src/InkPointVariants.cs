/*
 * Defines several interchangeable shapes for one ink sample, from a mutable class with float
 * coordinates, timestamps and a device id down to compact structs of ushort fields.
 * SimpleInkPoint1.ToInkPoint widens a compact sample into InkPoint1, supplying the start DateTime
 * and device id that the struct does not carry. InkPoint1 adds geometry between two samples
 * (distance and velocity) and conversion to System.Drawing points. The classes treat two samples
 * as equal when X and Y match, while SimpleInkPoint1 compares all six fields. No state is shared
 * between instances.
 */
using System;
using System.Drawing;


namespace BlackBoardControl
{
    /// <summary>
    /// Mutable sample whose equality and hash depend only on X and Y, so samples at the same
    /// position but with different pressure or time compare equal. Changing X or Y on an instance
    /// already stored in a hash-based collection changes its hash code.
    /// </summary>
    public class InkPoint1
    {
        /// <summary>
        /// Leaves every field at its default: zero numbers, a null DeviceId and DateTime.MinValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InkPoint1()
        {

        }

        private float _x;//横坐标
        private float _y;//纵坐标
        private int _pressure;//压力值
        private long _time;//时间（ms）
        private DateTime _datetime;//时间（datetime）
        private string _deviceId;//设备Id
        /// <summary>
        /// Set only through the Velocity property; the constructors, Reset and Clone never assign
        /// or copy it.
        /// </summary>
        private float _velocity;//速度
        private double _acceleration;//加速度
        private int _wacomX;//XposTablet
        private int _wacomY;//YposTavblet

        /// <summary>
        /// Velocity is not a parameter, so a new instance starts with Velocity 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InkPoint1(float x, float y, int pressure, long time, DateTime datetime, string deviceId, int wacomX, int wacomY)
        {
            this._x = x;
            this._y = y;
            this._pressure = pressure;
            this._time = time;
            this._datetime = datetime;
            this._deviceId = deviceId;
            this._wacomX = wacomX;
            this._wacomY = wacomY;
        }

        /// <summary>
        /// Copies through the public properties; a null p throws NullReferenceException, and
        /// Velocity is not copied. The DeviceId string reference is shared, which is harmless
        /// because strings are immutable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InkPoint1(InkPoint1 p)
        {
            this._x = p.X;
            this._y = p.Y;
            this._pressure = p.Pressure;
            this._time = p.Time;
            this._datetime = p.Datetime;
            this._deviceId = p.DeviceId;
            this._wacomX = p.WacomX;
            this._wacomY = p.WacomY;
        }

        /// <summary>
        /// Overwrites the same fields as the full constructor in place and returns this, so a
        /// caller can reuse one instance instead of allocating. Velocity keeps whatever value it
        /// held before.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InkPoint1 Reset(float x, float y, int pressure, long time, DateTime datetime, string deviceId, int wacomX, int wacomY)
        {
            this._x = x;
            this._y = y;
            this._pressure = pressure;
            this._time = time;
            this._datetime = datetime;
            this._deviceId = deviceId;
            this._wacomX = wacomX;
            this._wacomY = wacomY;
            return this;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Comparing exact runtime types means an instance of a derived class never equals a
            // base InkPoint1, even at the same coordinates.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            // Uses exact float comparison: (1.5, 2) equals (1.5, 2) whatever the pressure or time,
            // but 1.5 does not equal 1.5000001, and a NaN coordinate makes a point unequal to
            // itself.
            return _x == ((InkPoint1)obj)._x && _y == ((InkPoint1)obj)._y;
        }

        /// <summary>
        /// The unchecked block lets the multiply by 397 wrap on overflow instead of throwing when
        /// the build has overflow checking enabled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Only X and Y feed the hash, matching Equals.
            return unchecked((_x.GetHashCode() * 397) ^ _y.GetHashCode());
        }

        /// <summary>
        /// Returns object, so callers must cast to InkPoint1; like the copy constructor, it leaves
        /// the clone's Velocity at 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object Clone()
        {
            return new InkPoint1(_x, _y, _pressure, _time, _datetime, _deviceId, _wacomX, _wacomY);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public float DistanceTo(InkPoint1 p)
        {
            // Euclidean distance worked out in double and then narrowed to float: from (0,0) to
            // (3,4) it gives sqrt(9+16) = 5.
            double lenth = Math.Sqrt(Math.Pow((this.X - p.X), 2) + Math.Pow((this.Y - p.Y), 2));
            return (float)lenth;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public float VelocityTo(InkPoint1 p)
        {
            // Divides the distance by this.Time minus p.Time, giving coordinate units per Time
            // unit; the sign follows the order, so it is positive only when this is the later
            // sample. Example: distance 5, times 120 and 100 give 5/20 = 0.25. Equal times make
            // float division by zero, giving Infinity, or NaN when the distance is also 0.
            double v = this.DistanceTo(p) / (this.Time-p.Time);
            return (float)v;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PointF ToPointF()
        {
            // float coordinates carry over to PointF without any loss.
            return new PointF(X, Y);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Point ToPoint()
        {
            // The int casts truncate toward zero, so 3.9 becomes 3 and -1.5 becomes -1.
            return new Point((int)X, (int)Y);
        }

        public float X
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _x; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _x = value; }
        }

        public float Y
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _y; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _y = value; }
        }

        public int Pressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _pressure; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _pressure = value; }
        }

        public long Time
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _time; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _time = value; }
        }

        public DateTime Datetime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _datetime; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _datetime = value; }
        }

        public string DeviceId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _deviceId; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _deviceId = value; }
        }

        /// <summary>
        /// This setter is the only way to give an instance a nonzero velocity.
        /// </summary>
        public float Velocity
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _velocity; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _velocity = value; }
        }

        public int WacomX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _wacomX; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _wacomX = value; }
        }

        public int WacomY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _wacomY; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _wacomY = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Tab-separated and shows only X, Y, pressure and time; the device id, DateTime,
            // velocity and tablet coordinates are left out.
            return "x:" + X + "\ty:" + Y + "\t压力:" + Pressure + "\t时间：" + Time;
        }
    }

    /// <summary>
    /// Narrower class with ushort coordinates and pressure and no time fields, so every value lies
    /// in 0 to 65535.
    /// </summary>
    public class InkPointTest
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InkPointTest()
        {

        }

        private ushort _x;//横坐标
        private ushort _y;//纵坐标
        private ushort _pressure;//压力值
        private ushort _wacomX;//XposTablet
        private ushort _wacomY;//YposTavblet

        /// <summary>
        /// Stores the five values as given; no range checks are needed because ushort already
        /// limits each one to 0 to 65535.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InkPointTest(ushort x, ushort y, ushort pressure, ushort wacomX, ushort wacomY)
        {
            this._x = x;
            this._y = y;
            this._pressure = pressure;
            this._wacomX = wacomX;
            this._wacomY = wacomY;
        }

        /// <summary>
        /// Copies the five fields through the public properties; a null p throws
        /// NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InkPointTest(InkPointTest p)
        {
            this._x = p.X;
            this._y = p.Y;
            this._pressure = p.Pressure;
            this._wacomX = p.WacomX;
            this._wacomY = p.WacomY;
        }

        /// <summary>
        /// Rewrites all five fields in place and returns this for reuse, as InkPoint1.Reset does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InkPointTest Reset(ushort x, ushort y, ushort pressure, ushort wacomX, ushort wacomY)
        {
            this._x = x;
            this._y = y;
            this._pressure = pressure;
            this._wacomX = wacomX;
            this._wacomY = wacomY;
            return this;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Same exact-type rule as InkPoint1.Equals, so a derived instance never equals a base
            // one.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            // Compares only X and Y; pressure and the tablet coordinates are ignored.
            return _x == ((InkPointTest)obj).X && _y == ((InkPointTest)obj).Y;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object Clone()
        {
            // Returns object, so callers must cast; it carries all five stored fields into the
            // clone.
            return new InkPointTest(_x, _y, _pressure, _wacomX, _wacomY);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public float DistanceTo(Entity.Bean.InkPoint p)
        {
            // Same Euclidean formula as InkPoint1.DistanceTo, measured against the X and Y of the
            // point passed in.
            double lenth = Math.Sqrt(Math.Pow((this.X - p.X), 2) + Math.Pow((this.Y - p.Y), 2));
            return (float)lenth;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public float VelocityTo(Entity.Bean.InkPoint p)
        {
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PointF ToPointF()
        {
            // Each ushort fits exactly in a float, so no precision is lost.
            return new PointF(X, Y);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Point ToPoint()
        {
            // ushort widens implicitly to int, so unlike InkPoint1.ToPoint nothing is truncated
            // and both coordinates stay non-negative.
            return new Point(X, Y);
        }

        public ushort X
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _x; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _x = value; }
        }

        public ushort Y
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _y; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _y = value; }
        }

        public ushort Pressure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _pressure; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _pressure = value; }
        }

        public string DeviceId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return "_deviceId"; }
        }

        public float Velocity
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public ushort WacomX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _wacomX; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _wacomX = value; }
        }

        public ushort WacomY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _wacomY; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _wacomY = value; }
        }
    }

    /// <summary>
    /// Compact value type with six ushort fields, copied by value on each assignment or call.
    /// Timestamp is a ushort, so it can only hold values from 0 to 65535.
    /// </summary>
    public struct SimpleInkPoint1
    {
        public ushort X;
        public ushort Y;
        public ushort Pressure;
        public ushort WacomX;
        public ushort WacomY;
        public ushort Timestamp;

        /// <summary>
        /// Every field is assigned, which a struct constructor requires before it returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SimpleInkPoint1(ushort x, ushort y, ushort pressure, ushort wacomX, ushort wacomY, ushort timestamp)
        {
            this.X = x;
            this.Y = y;
            this.Pressure = pressure;
            this.WacomX = wacomX;
            this.WacomY = wacomY;
            this.Timestamp = timestamp;
        }

        /// <summary>
        /// Plain assignment of a struct already copies it; this constructor does the same thing
        /// field by field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SimpleInkPoint1(SimpleInkPoint1 r)
        {
            this.X = r.X;
            this.Y = r.Y;
            this.Pressure = r.Pressure;
            this.WacomX = r.WacomX;
            this.WacomY = r.WacomY;
            this.Timestamp = r.Timestamp;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsEmpty()
        {
            // Looks only at X and Y, so a sample at the origin counts as empty whatever its
            // pressure; default(SimpleInkPoint1) is always empty.
            return this.X == 0 && this.Y == 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InkPoint1 ToInkPoint(DateTime startDateTime, string deviceId)
        {
            // Widens each ushort into the InkPoint1 field types and carries Timestamp over as
            // Time, so a Timestamp of 250 becomes Time 250. The same startDateTime is stored
            // unchanged on every converted point and is not offset by Timestamp.
            return new InkPoint1(X, Y, Pressure, Timestamp, startDateTime, deviceId, WacomX, WacomY);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator ==(SimpleInkPoint1 r1, SimpleInkPoint1 r2)
        {
            // Equal only when all six fields match, which is stricter than the X-and-Y equality of
            // the class variants.
            return r1.X == r2.X && r1.Y == r2.Y && r1.Pressure == r2.Pressure && r1.Timestamp == r2.Timestamp && r1.WacomX == r2.WacomX && r1.WacomY == r2.WacomY;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator !=(SimpleInkPoint1 r1, SimpleInkPoint1 r2)
        {
            return !(r1 == r2);
        }

        /// <summary>
        /// Typed overload that avoids boxing and hands the comparison to the == operator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Equals(SimpleInkPoint1 r)
        {
            if (!(r is SimpleInkPoint1))
            {
                return false;
            }
            return this == r;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Only a boxed SimpleInkPoint1 passes this test; null or any other type returns false.
            if (!(obj is SimpleInkPoint1))
            {
                return false;
            }
            return this == (SimpleInkPoint1)obj;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Each ushort is promoted to int, X fills the high 16 bits and Y the low 16, so X=1,
            // Y=2 gives 65538. Each X,Y pair maps to its own hash, any X of 32768 or more gives a
            // negative result, and structs equal under == always share X and Y and therefore the
            // same hash.
            return ((this.X << 16) | this.Y);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Comma-separated, and omits the two tablet coordinates.
            return "x:" + X + ",y:" + Y + ",pressure:" + Pressure + ",timestamp:" + Timestamp;
        }
    }

    /// <summary>
    /// Bundles an InkPointTest2 value with a single byte Type; both are public fields with no
    /// behaviour attached.
    /// </summary>
    public struct InkPointRecord
    {
        public InkPointTest2 InkPoint;
        public byte Type;
    }

    /// <summary>
    /// Plain struct of six public ushort fields with no methods. Datetime here is a ushort, not a
    /// System.DateTime.
    /// </summary>
    public struct InkPointTest2
    {
        public ushort X;
        public ushort Y;
        public ushort P;
        public ushort WaX;
        public ushort WaY;
        public ushort Datetime;
    }
}
