/*
 * Holds one selectable pen colour: its display name, the System.Drawing colour and the cursor
 * shown with it, all settable after construction. PenColorGroup keys these by name and RGB hex
 * only when the group is built, so changing Name or Color afterwards does not re-key an instance
 * already in a group.
 */
namespace BlackBoardControl
{
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class PenColor
    {
        private Cursor _cursor;
        private string _name;
        private Color _color;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenColor(string name, Color color, Cursor cursor)
        {
            this._name = name;
            this._color = color;
            this._cursor = cursor;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._name = value; }
        }

        public Color Color
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._color; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._color = value; }
        }

        public Cursor Cursor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._cursor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._cursor = value; }
        }
    }
}
