using System.Drawing;
using System.Windows.Forms;

namespace RenleVia.Components
{
    /// <summary>
    /// The spotlight's settings for this run: lamp on, its rectangle, pen colour and width.
    /// </summary>
    public static class IccConfigHelper
    {
        public static bool ST_IsUseSpotlight { get; set; }

        public static Rectangle ST_SpotlightRect { get; set; }

        public static Color ST_PenColor { get; set; }

        public static int ST_PenSize { get; set; }

        /// <summary>
        /// The colour that dims the screen around the spotlight.
        /// </summary>
        public static Color ST_ShadowColor
        {
            get { return Color.FromArgb(180, 0, 0, 0); }
        }

        public static bool ST_IsUseDoubleScreen
        {
            get { return Screen.AllScreens.Length > 1; }
        }
    }
}
