/*
 * Stores hue, saturation and value as integers on one 0 to 100 scale, hue included, rather than as
 * degrees and fractions. FromColor computes hue in degrees with the hexagon formula and saturation
 * and value as fractions, then rescales and truncates each to 0..100. ToColor maps back through
 * the same six sectors. Truncation in both directions makes round trips lossy: pure blue becomes
 * (66,100,100) and comes back as RGB (0,12,255).
 */
using System;
using System.Drawing;
using System.Linq;

namespace BlackBoardControl {
    /// <summary>
    /// Hsv颜色结构
    /// </summary>
    public struct HsvColor {
        #region Public Fields

        public int Hue;
        public int Saturation;
        public int Value;

        #endregion

        #region Public Operators

        public static bool operator ==(HsvColor lhs, HsvColor rhs) {
            return lhs.Hue == rhs.Hue
                && lhs.Saturation == rhs.Saturation
                && lhs.Value == rhs.Value;
        }

        public static bool operator !=(HsvColor lhs, HsvColor rhs) {
            return !(lhs == rhs);
        }

        #endregion

        #region Public Methods

        public override bool Equals(object obj) {
            if (obj is HsvColor) {
                return (HsvColor)obj == this;
            }

            return false;
        }

        public override int GetHashCode() {
            // Bitwise AND of the three parts, so equal colours always hash alike; (0,100,100)
            // hashes to 0.
            return Hue & Saturation & Value;
        }

        #endregion

        #region Constructors and Destructors

        public HsvColor(int hue, int saturation, int value) {
            Hue = hue;
            Saturation = saturation;
            Value = value;
        }

        #endregion

        #region Public Methods

        public static HsvColor FromColor(Color color) {
            var scale = 100;
            var hScale = 360;
            var max = (float) Math.Max(Math.Max(color.R, color.G), color.B);
            var min = (float) Math.Min(Math.Min(color.R, color.G), color.B);
            var h = 0.0f;
            var s = 0.0f;

            if (max - min <= 0) {
                h = 0.0f;
            }
            else if (max == color.R && color.G >= color.B) {
                h = (60 * (color.G - color.B)) / (max - min);
            }
            else if (max == color.R && color.G < color.B) {
                // Adding 360 lifts a negative hue into range: RGB (255,0,128) gives about -30.1 +
                // 360 = 329.9 degrees, stored as 91.
                h = (60 * (color.G - color.B)) / (max - min) + 360;
            }
            else if (max == color.G) {
                h = (60 * (color.B - color.R)) / (max - min) + 120;
            }
            else if (max == color.B) {
                h = (60 * (color.R - color.G)) / (max - min) + 240;
            }

            if (max == 0) {
                s = 0;
            }
            else {
                s = 1 - min / max;
            }

            // Hue is divided by 360, saturation scaled from 0..1 and value from 0..255, each
            // truncated toward zero; Math.Min caps each at 100.
            return new HsvColor(Math.Min((int) (h * scale / hScale), scale), 
                                Math.Min((int) (s * scale), scale), 
                                Math.Min((int) (max * scale / 255), scale));
        }

        public Color ToColor() {
            var scale = 100;
            var scale2 = 255;
            // Hue * 360 / scale is integer division, so hue 66 gives 237 degrees, not 237.6.
            float hf = Hue * 360 / scale - 0.0f;
            // Gives a sector from 0 to 5; % 6 sends hue 100 (360 degrees) back to sector 0, red.
            var ti = (int) (hf / 60) % 6;
            var si = Saturation / (float) scale;
            var vi = Value * scale2 / scale;
            var f = hf / 60 - ((int) (hf / 60));
            var l = 0;
            var m = (int) ((float) vi * (1 - si));
            var n = (int) ((float) vi * (1 - f * si));
            var k = (int) ((float) vi * (1 - (1 - f) * si));

            switch (ti) {
                case 0:
                    return Color.FromArgb(vi, k, m);
                case 1:
                    return Color.FromArgb(n, vi, m);
                case 2:
                    return Color.FromArgb(m, vi, k);
                case 3:
                    return Color.FromArgb(m, n, vi);
                case 4:
                    return Color.FromArgb(k, m, vi);
                default:
                    return Color.FromArgb(vi, m, n);
            }
        }

        /// <summary>
        /// Goes through System.Drawing.Color, so it carries the truncation from ToColor.
        /// </summary>
        public RgbColor ToRgb() {
            var color = ToColor();
            return RgbColor.FromColor(color);
        }

        public override string ToString() {
            return String.Format("h{0} s{1} v{2}", Hue, Saturation, Value);
        }

        #endregion
    }
}
