namespace BlackBoardControl
{
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// A named palette entry tying a drawing colour to the cursor shown while it is selected.
    /// </summary>
    public class PenColor
    {
        private Cursor _cursor;
        private string _name;
        private Color _color;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenColor(string name, Color color, Cursor cursor)
        {
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public Color Color
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(Color); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public Cursor Cursor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
    }
}
