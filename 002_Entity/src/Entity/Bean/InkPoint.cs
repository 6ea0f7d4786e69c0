using System;
using System.Drawing;


namespace Entity.Bean {
    /// <summary>
    /// 表示有座標資料、壓力與時間的點座標。
    /// </summary>
    public class InkPoint {
        /// <summary>
        /// A point sampled from the pen, kept in two coordinate spaces: X/Y for drawing and
        /// WacomX/WacomY for the raw device values.
        /// </summary>
        private float _x;
        private float _y;
        private Int32 _pressure;
        private Int64 _time;
        private DateTime _datetime;
        private string _deviceId;
        private float _velocity;
        private Double _acceleration;
        /// <summary>
        /// Raw device coordinates that Reset stores unchanged next to X/Y; nothing in this class
        /// converts between the two.
        /// </summary>
        private Int32 _wacomX;
        private Int32 _wacomY;

        /// <summary>
        /// 預設建構式
        /// </summary>
        public InkPoint() {
        }

        /// <summary>
        /// 初始建構式
        /// </summary>
        /// <param name="x">寫入點之 x 軸的值。</param>
        /// <param name="y">寫入點之 y 軸的值。</param>
        /// <param name="pressure">寫入點之 筆壓 的值。</param>
        /// <param name="time">寫入點之時間的值。</param>
        /// <param name="datetime">寫入點之時間的值。</param>
        /// <param name="deviceId">寫入裝置的序號。</param>
        /// <param name="wacomX">寫入點之 x 軸的原始值(沒有經過post rerender)。</param>
        /// <param name="wacomY">寫入點之 y 軸的原始值(沒有經過post rerender)。</param>
        public InkPoint(float x, float y, int pressure, long time, DateTime datetime, string deviceId,int wacomX,int wacomY) {
            Reset(x, y, pressure, time, datetime, deviceId,wacomX,wacomY);
        }

        /// <summary>
        /// A null source leaves every field at its default: zero coordinates, pressure and time,
        /// DateTime.MinValue and a null DeviceId.
        /// </summary>
        public InkPoint(InkPoint p) {
            if (p != null) {
                Reset(p.X, p.Y, p.Pressure, p.Time, p.Datetime, p.DeviceId,p.WacomX,p.WacomY);
            }
        }

        /// <summary>
        /// 重設點座標
        /// </summary>
        /// <param name="x">寫入點之 x 軸的值。</param>
        /// <param name="y">寫入點之 y 軸的值。</param>
        /// <param name="pressure">寫入點之 筆壓 的值。</param>
        /// <param name="time">寫入點之時間的值。</param>
        /// <param name="datetime">寫入點之時間的值。</param>
        /// <param name="deviceId">寫入裝置的序號。</param>
        /// <param name="wacomX">寫入點之 x 軸的原始值(沒有經過post rerender)。</param>
        /// <param name="wacomY">寫入點之 y 軸的原始值(沒有經過post rerender)。</param>
        public InkPoint Reset(float x, float y, int pressure, long time, DateTime datetime, string deviceId, int wacomX, int wacomY) {
            _x = x;
            _y = y;
            _pressure = pressure;
            _time = time;
            _datetime = datetime;
            _deviceId = deviceId;
           
            _wacomX = wacomX;
            _wacomY = wacomY;

            // Reset clears Velocity to 0 because a stored speed is only valid for the old position
            // and time; callers must set it again through the property.
            _velocity = 0f;
            return this;
        }

        /// <summary>
        /// 判斷兩點座標是否一致。
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj) {
            // Only X and Y are compared, so two samples at the same spot with different pressure
            // or time are equal. GetHashCode is not overridden, so these points should not be used
            // as hash keys.
            if (!(obj is InkPoint)) {
                return false;
            }

            InkPoint p = (InkPoint)obj;
            return (p.X == this.X) && (p.Y == this.Y);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public object Clone() {
            // The copy goes through the copy constructor, so Velocity resets to 0 and is not
            // copied.
            return new InkPoint(this);
        }

        /// <summary>
        /// 計算與兩點座標之間的絕對距離。
        /// </summary>
        /// <param name="p">另一個點座標。</param>
        /// <returns>回傳絕對距離。</returns>
        public float DistanceTo(InkPoint p) {
            float dist_X = p.X - this.X;
            float dist_Y = p.Y - this.Y;
            var dist = (float)Math.Sqrt(dist_X * dist_X + dist_Y * dist_Y);
            // NaN shows up when either point has a NaN coordinate; the result is forced to 0 so
            // one bad sample cannot spread NaN into later sums.
            if (double.IsNaN(dist)) {
                dist = 0;
            }
            return dist;
        }

        /// <summary>
        /// 計算兩點座標之間的絕對速度。
        /// </summary>
        /// <param name="p">代表移動的方向之下一個座標。</param>
        /// <returns>回傳絕對速度（每秒移動的距離）。當兩點時間相同時回傳 0。</returns>
        public float VelocityTo(InkPoint p) {
            //若是開始寫入座標，則速度為 零。
            if (p.Time == this.Time) {
                // Equal timestamps would divide by zero, so the first sample of a stroke, or a
                // repeated timestamp, counts as zero speed.
                return 0f;
            }
            // Time is treated as milliseconds, so the result is distance per second. For example,
            // 5 units over 20 ms gives 1000 * 5 / 20 = 250. Abs makes the direction in time
            // irrelevant.
            var speed = (1000f * DistanceTo(p) / Math.Abs(p.Time - Time));

            if (double.IsNaN(speed)) {
                speed = 0;
            }
            return speed;
        }

        public PointF ToPointF() {
            return new PointF(this._x, this._y);
        }

        public Point ToPoint() {
            // The cast truncates toward zero: 3.9 becomes 3 and -3.9 becomes -3.
            return new Point((int)this._x, (int)this._y);
        }

        /// <summary>
        /// 取得或設定寫入點座標之 x 軸的值。
        /// </summary>
        public float X {
            get { return this._x; }
            set { this._x = value; }
        }

        /// <summary>
        /// 取得或設定寫入點座標之 y 軸的值。
        /// </summary>
        public float Y {
            get { return this._y; }
            set { this._y = value; }
        }

        /// <summary>
        /// 取得或設定寫入點座標之 筆壓 的值。
        /// </summary>
        public Int32 Pressure {
            get { return this._pressure; }
            set { this._pressure = value; }
        }

        /// <summary>
        /// 取得或設定寫入點座標之時間的值。
        /// </summary>
        public Int64 Time {
            get { return this._time; }
            set { this._time = value; }
        }

        public DateTime Datetime {
            get { return this._datetime; }
            set { this._datetime = value; }
        }

        /// <summary>
        /// 取得或設定該點座標被寫入時的裝置序號。
        /// </summary>
        public string DeviceId {
            get { return this._deviceId; }
            set { this._deviceId = value; }
        }

        /// <summary>
        /// 取得或設定移動或寫入速度。
        /// </summary>
        public float Velocity {
            get { return this._velocity; }
            set {
                _velocity = value;
            }
        }

        /// <summary>
        /// 取得或設定寫入點座標之 x 軸的原始值(沒有經過post rerender)。
        /// </summary>
        public Int32 WacomX {
            get { return this._wacomX; }
            set { this._wacomX = value; }
        }

        /// <summary>
        /// 取得或設定寫入點座標之 y 軸的原始值(沒有經過post rerender)。
        /// </summary>
        public Int32 WacomY {
            get { return this._wacomY; }
            set { this._wacomY = value; }
        }

        /// <summary>
        /// 取得點座標之内容的字串。
        /// </summary>
        /// <returns>回傳點座標的值（格式：x = n1, y = n2, pressure = n3）。</returns>
        public override string ToString() {
            return string.Format("x = {0}, y = {1}, pressure = {2}", this._x, this._y, this._pressure);
        }
    }
}
