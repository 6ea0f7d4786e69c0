using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace RenleVia.Wacom
{
    /// <summary>
    /// 平板笔记本数据: the books file (ResourceUtil), read into WacomBooks keyed by name, and the
    /// pen's hits on the current book's areas.
    /// </summary>
    public partial class WacomBookFactory
    {
        private void LoadWacomData(OnWacomPenUserAreaClickCallback userAreaClickCallback)
        {
            foreach (XmlNode node in LoadBookNodes(ResourceUtil.GetWacomBookFileResourceResName()))
            {
                WacomBook wacomBook = new WacomBook();
                wacomBook.Name = node.Attributes["name"].Value;
                wacomBook.Width = int.Parse(node.Attributes["width"].Value);
                wacomBook.Height = int.Parse(node.Attributes["height"].Value);
                wacomBook.WacomPenUserAreas = LoadUserAreas(node, userAreaClickCallback);
                _wacomBooks[wacomBook.Name] = wacomBook;
            }
        }

        /// <summary>
        /// 笔点到当前笔记本上: the area under the point (its callback fired), or null
        /// </summary>
        public WacomPenUserArea HitUserArea(int x, int y)
        {
            if (_wacomBook == null) return null;
            WacomPenUserArea userArea = _wacomBook.WacomPenUserAreas.Find(area => area.Hit(x, y));
            if (userArea != null) _lastHitUserArea = userArea;
            return userArea;
        }

        internal static XmlNodeList LoadBookNodes(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(fileName);
            return doc.SelectNodes("/Books/Book");
        }

        internal static List<WacomPenUserArea> LoadUserAreas(XmlNode bookNode, OnWacomPenUserAreaClickCallback userAreaClickCallback)
        {
            List<WacomPenUserArea> userAreas = new List<WacomPenUserArea>();
            foreach (XmlNode node in bookNode.SelectNodes("Area"))
            {
                WacomPenUserArea userArea = new WacomPenUserArea();
                userArea.Key = node.Attributes["key"].Value;
                userArea.Rect = new Rectangle(int.Parse(node.Attributes["x"].Value), int.Parse(node.Attributes["y"].Value),
                    int.Parse(node.Attributes["width"].Value), int.Parse(node.Attributes["height"].Value));
                userArea.UserAreaClickCallback = userAreaClickCallback;
                userAreas.Add(userArea);
            }
            return userAreas;
        }
    }
}
