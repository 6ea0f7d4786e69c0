/*
 * Holds a System.Drawing point, a size and a MainStateType value behind plain get/set properties
 * that store whatever is assigned, with no checks or change events.
 */
using System.Drawing;

namespace RenleVia
{
    internal class MainState
    {
        private Point location;
        private Size screenSize;
        private MainStateType mainStateType;

        public Point Location
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }
        public Size ScreenSize
        {
            get
            {
                return screenSize;
            }
            set
            {
                screenSize = value;
            }
        }
        public MainStateType MainStateType
        {
            get
            {
                return mainStateType;
            }
            set
            {
                mainStateType = value;
            }
        }

        /// <summary>
        /// Leaves every field at its default: Location is (0,0), ScreenSize is 0x0 and
        /// MainStateType is the enum's zero value.
        /// </summary>
        public MainState()
        {
        }
    }
}
