using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace RenleVia
{
    /// <summary>
    /// 资源与颜色名: 资源文件在应用目录的Resources下; 颜色名是CSS的英文名或中文名
    /// </summary>
    public class ClassUtil
    {
        private static readonly Dictionary<string, string> _resourceStrings = new Dictionary<string, string>
        {
            { "DEFAULT_BACKGROUND", "默认背景" }
        };

        /// <summary>
        /// CSS基本颜色的中文名 → 英文名
        /// </summary>
        private static readonly Dictionary<string, string> _colorNamesZH = new Dictionary<string, string>
        {
            { "黑色", "Black" }, { "银色", "Silver" }, { "灰色", "Gray" }, { "白色", "White" },
            { "栗色", "Maroon" }, { "红色", "Red" }, { "紫色", "Purple" }, { "紫红色", "Fuchsia" },
            { "绿色", "Green" }, { "黄绿色", "Lime" }, { "橄榄色", "Olive" }, { "黄色", "Yellow" },
            { "海军蓝", "Navy" }, { "蓝色", "Blue" }, { "水鸭色", "Teal" }, { "水绿色", "Aqua" },
            { "橙色", "Orange" }
        };

        public static string GetResourceString(string key)
        {
            string value;
            return _resourceStrings.TryGetValue(key, out value) ? value : key;
        }

        public static string GetResourceFullFileName(string resourceName)
        {
            return AppUtils.GetAppPath() + @"\Resources\" + resourceName;
        }

        public static bool IsColorCSS4EN(string name)
        {
            Color color = Color.FromName(name);
            return color.IsKnownColor && !color.IsSystemColor;
        }

        public static bool IsColorCSS4ZH(string name)
        {
            return name != null && _colorNamesZH.ContainsKey(name);
        }

        public static Color GetColor(string name)
        {
            string engName;
            return Color.FromName(_colorNamesZH.TryGetValue(name, out engName) ? engName : name);
        }

        /// <summary>
        /// The English name of the named colour with the same ARGB value, or null.
        /// </summary>
        public static string GetEngColorName(Color color)
        {
            return Enum.GetValues(typeof(KnownColor)).Cast<KnownColor>().Select(Color.FromKnownColor)
                .Where(c => !c.IsSystemColor && c.ToArgb() == color.ToArgb()).Select(c => c.Name).FirstOrDefault();
        }
    }
}
