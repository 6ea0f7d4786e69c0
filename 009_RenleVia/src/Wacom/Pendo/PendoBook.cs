using System.Collections.Generic;

namespace RenleVia.Wacom.Pendo
{
    /// <summary>
    /// Pendo电子书包
    /// </summary>
    public class PendoBook
    {
        /// <summary>
        /// 书名
        /// </summary>
        private string _name;

        /// <summary>
        /// 内容宽度
        /// </summary> 
        private int _width;

        /// <summary>
        /// 内容高度
        /// </summary>
        private int _height;


        /// <summary>
        /// 电子笔用户可操作区域
        /// </summary>
        private List<WacomPenUserArea> _wacomPenUserAreas;

        /// <summary>
        ///  书名
        /// </summary>
        public string Name
        {
            // Book read by the pen, with a content size and clickable user areas.
            get { return _name; }
            set { _name = value; }
        }
        
        /// <summary>
        /// 内容宽度
        /// </summary>
        public int Width
        {
            // The class does not say what unit the width and height use.
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// 内容高度
        /// </summary>
        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// 电子笔用户可操作区域
        /// </summary>
        public List<WacomPenUserArea> WacomPenUserAreas
        {
            // May be null until it is assigned; nothing here creates the list.
            get { return _wacomPenUserAreas; }
            set { _wacomPenUserAreas = value; }
        }
    }
}
