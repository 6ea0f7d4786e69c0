/*
 * Plain holder for a named notebook's width, height and list of pen user areas; values start as a
 * null name, zero size and null list until set.
 */
using System.Collections.Generic;

namespace RenleVia.Wacom
{
    public class WacomBook
    {
        private string _name = null;
        private int _width = 0;
        private int _height = 0;
        private List<WacomPenUserArea> _wacomPenUserAreas = null;

        public string Name { get { return _name; } set { _name = value; } }
        public int Width { get { return _width; } set { _width = value; } }
        public int Height { get { return _height; } set { _height = value; } }
        public List<WacomPenUserArea> WacomPenUserAreas { get { return _wacomPenUserAreas; } set { _wacomPenUserAreas = value; } }

        public WacomBook() {  }
    }
}
