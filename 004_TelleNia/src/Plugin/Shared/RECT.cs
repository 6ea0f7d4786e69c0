/*
 * A Win32-style rectangle stored as four edges. It converts both ways to System.Drawing.Rectangle,
 * which stores a location plus a width and height. Moving and resizing are done through properties
 * that keep the edges consistent.
 */
using System;
using System.Drawing;

namespace TelleNia.Plugin.Shared
{
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;

        public RECT(int left, int top, int right, int bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        public RECT(Rectangle r)
        {
            this.left = r.X;
            this.top = r.Y;
            this.right = r.Right;
            this.bottom = r.Bottom;
        }

        /// <summary>
        /// Setting X moves the whole rectangle and keeps its width: with left=10 and right=30,
        /// setting X=15 gives left=15 and right=35. Y does the same for top and bottom.
        /// </summary>
        public int X
        {
            get { return left; }
            set { right -= (left - value); left = value; }
        }

        public int Y
        {
            get { return top; }
            set { bottom -= (top - value); top = value; }
        }

        /// <summary>
        /// Setting Width or Height moves only the right or bottom edge; left and top stay where
        /// they are.
        /// </summary>
        public int Width
        {
            get { return right - left; }
            set { right = value + left; }
        }

        public int Height
        {
            get { return bottom - top; }
            set { bottom = value + top; }
        }

        public Point Location
        {
            get { return new Point(left, top); }
            // Location goes through X and Y, so the size is kept. Size goes through Width and
            // Height, so the top-left corner is kept.
            set { this.X = value.X; this.Y = value.Y; }
        }

        public Size Size
        {
            get { return new Size(Width, Height); }
            set { this.Width = value.Width; this.Height = value.Height; }
        }

        public static implicit operator Rectangle(RECT r)
        {
            return new Rectangle(r.left, r.top, r.Width, r.Height);
        }

        public static implicit operator RECT(Rectangle r)
        {
            return new RECT(r);
        }

        public static bool operator ==(RECT r1, RECT r2)
        {
            return r1.Equals(r2);
        }

        public static bool operator !=(RECT r1, RECT r2)
        {
            return !r1.Equals(r2);
        }

        /// <summary>
        /// Two rectangles are equal when all four edges match. Equals(object) also accepts a
        /// Rectangle by converting it to edges first, so a RECT and a Rectangle covering the same
        /// area compare equal.
        /// </summary>
        public bool Equals(RECT r)
        {
            return r.left == left && r.top == top && r.right == right && r.bottom == bottom;
        }

        public override bool Equals(object obj)
        {
            if (obj is RECT)
                return Equals((RECT)obj);
            else if (obj is Rectangle)
                return Equals(new RECT((Rectangle)obj));
            return false;
        }

        /// <summary>
        /// Hashing goes through the Rectangle conversion, so RECTs with equal edges get equal hash
        /// codes, as Equals requires.
        /// </summary>
        public override int GetHashCode()
        {
            return ((Rectangle)this).GetHashCode();
        }

        public override string ToString()
        {
            // The doubled braces print literal braces around the four edge values.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{{Left={0},Top={1},Right={2},Bottom={3}}}", left, top, right, bottom);
        }
    }
}
