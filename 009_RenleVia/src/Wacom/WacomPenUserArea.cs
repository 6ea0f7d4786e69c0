using System;
using System.Drawing;

namespace RenleVia.Wacom {
    /// <summary>
    /// 数位笔用户的区域
    /// </summary>
    public class WacomPenUserArea {
        // 区域的 Key
        private string _key;

        // 区域范围
        private Rectangle _rect;

        // 当数位笔选中该区域时，执行的回调函数
        private OnWacomPenUserAreaClickCallback _userAreaClickCallback;

        // 点击时间，防止反复执行，一分钟之内不予执行
        private long _hitTime;

        public WacomPenUserArea() {
        }

        /// <summary>
        /// Copies the same fields as Clone. Rect is a struct and is copied by value, while the
        /// callback delegate is shared.
        /// </summary>
        public WacomPenUserArea(WacomPenUserArea o) {
            _key = o.Key;
            _rect = o.Rect;
            _userAreaClickCallback = o.UserAreaClickCallback;
            _hitTime = o.HitTime;
        }

        public string Key {
            get { return _key; }
            set { _key = value; }
        }

        public Rectangle Rect {
            get { return _rect; }
            set { _rect = value; }
        }

        public OnWacomPenUserAreaClickCallback UserAreaClickCallback {
            get { return _userAreaClickCallback; }
            set { _userAreaClickCallback = value; }
        }

        public long HitTime {
            get { return _hitTime; }
            set { _hitTime = value; }
        }


        /// <summary>
        /// 笔点到 (x, y): true when the point is in the area; the callback runs unless this area ran
        /// it less than a minute ago.
        /// </summary>
        public bool Hit(int x, int y) {
            if (!_rect.Contains(x, y)) {
                return false;
            }
            long now = DateTime.Now.ToTimeStamp();
            if (now - _hitTime >= 60 * 1000) {
                _hitTime = now;
                if (_userAreaClickCallback != null) {
                    _userAreaClickCallback(this);
                }
            }
            return true;
        }

        /// <summary>
        /// 浅克隆对象
        /// </summary>
        /// <returns></returns>
        public object Clone() {
            // Shallow copy, so the clone shares the callback instance. The class does not declare
            // ICloneable, and callers cast the result.
            return MemberwiseClone();
        }
    }
}
