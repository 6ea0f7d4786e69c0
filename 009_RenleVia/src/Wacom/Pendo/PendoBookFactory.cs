using System.Collections.Generic;
using System.Xml;

namespace RenleVia.Wacom.Pendo
{
    /// <summary>
    /// 生产电子书包工厂
    /// </summary>
    public class PendoBookFactory
    {
        /// <summary>
        /// 左上键盘键
        /// </summary>
        public const string KEY_LEFT_TOP = "leftTop";
        /// <summary>
        /// 左下键盘键
        /// </summary>
        public const string KEY_LEFT_BOTTOM = "leftBottom";
        /// <summary>
        /// 右上键盘键
        /// </summary>
        public const string KEY_RIGHT_TOP = "rightTop";
        /// <summary>
        /// 右下键盘键
        /// </summary>
        public const string KEY_RIGHT_BOTTOM = "rightBottom"; 

        /// <summary>
        /// 笔数据组
        /// </summary>
        private List<PendoBook> _pendoBooks; 

        /// <summary>
        /// 当前电子书包
        /// </summary>
        private PendoBook _pendoBook;

        /// <summary>
        /// 上次击中的电子笔用户可操作区域(键盘键)
        /// </summary>
        private WacomPenUserArea _lastHitUserArea;

       

        /// <summary>
        /// 私有构造
        /// </summary>
        private PendoBookFactory()
        {
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            _pendoBooks = new List<PendoBook>();
            _pendoBook = null;
            _lastHitUserArea = null;
        }


        /// <summary>
        /// 单例模式对象
        /// </summary>
        public static PendoBookFactory Instance
        {
            // Lazy singleton: the nested class's static constructor runs on first access, and the
            // CLR makes that thread-safe.
            get { return Nest.Instance; }
        }

        private class Nest
        {
            /// <summary>
            /// Created once by the static constructor and never replaced.
            /// </summary>
            private static PendoBookFactory _instance;

            private Nest()
            {

            }

             

            public static PendoBookFactory Instance
            {
                get { return _instance; }
            }

            static Nest()
            {
                _instance = new PendoBookFactory();
            }
        } 


        /// <summary>
        /// 加载电子笔数据组
        /// </summary>
        public void LoadWacomBookData(OnWacomPenUserAreaClickCallback userAreaClickCallback)
        {
            Init();
            foreach (XmlNode node in WacomBookFactory.LoadBookNodes(ResourceUtil.GetPendoBookFileResourceResName()))
            {
                PendoBook pendoBook = new PendoBook();
                pendoBook.Name = node.Attributes["name"].Value;
                pendoBook.Width = int.Parse(node.Attributes["width"].Value);
                pendoBook.Height = int.Parse(node.Attributes["height"].Value);
                pendoBook.WacomPenUserAreas = WacomBookFactory.LoadUserAreas(node, userAreaClickCallback);
                _pendoBooks.Add(pendoBook);
            }
            // the notebook's page is the first book
            _pendoBook = _pendoBooks.Count > 0 ? _pendoBooks[0] : null;
        }

        /// <summary>
        /// 笔点到当前电子书包上: the key under the point (its callback fired), or null
        /// </summary>
        public WacomPenUserArea HitUserArea(int x, int y)
        {
            if (_pendoBook == null) return null;
            WacomPenUserArea userArea = _pendoBook.WacomPenUserAreas.Find(area => area.Hit(x, y));
            if (userArea != null) _lastHitUserArea = userArea;
            return userArea;
        }

        /// <summary>
        /// 获取当前电子书包
        /// </summary>
        /// <returns></returns>
        public PendoBook GetCurrentPendoBook()
        {
            // Null until LoadWacomBookData has found a book.
            return _pendoBook;
        }

        /// <summary>
        /// 上次击中的电子笔用户可操作区域(键盘键)
        /// </summary>
        public WacomPenUserArea LastHitUserArea
        {
            // Holds the last key area hit so repeated hits can be compared; null until it is set.
            get { return _lastHitUserArea; }
            set { _lastHitUserArea = value; }
        } 
    }
}
