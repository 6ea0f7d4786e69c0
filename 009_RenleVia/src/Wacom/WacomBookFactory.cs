/*
 * Singleton that holds notebook layouts keyed by name, plus the currently selected book and the
 * last user area the pen hit. LoadWacomBookData resets all three, calls LoadWacomData with the
 * click callback, then picks the current book by key from whatever _wacomBooks holds afterwards.
 * The delegate at the end is the type of that callback.
 */
using TelleNia;
using System.Collections.Generic;
namespace RenleVia.Wacom
{
    public partial class WacomBookFactory
    {
        /// <summary>
        /// 所有的平板笔记本
        /// </summary>
        private Dictionary<string, WacomBook> _wacomBooks = null;

        /// <summary>
        /// 当前平板笔记本
        /// </summary>
        private WacomBook _wacomBook = null;

        /// <summary>
        /// 上一个命中的区域
        /// </summary>
        private WacomPenUserArea _lastHitUserArea = null;

        private WacomBookFactory() { Init(); }

        private void Init()
        {
            if (_wacomBooks != null) _wacomBooks.Clear();
            // Resetting also drops the current book and the last hit area, so after a reload
            // LastHitUserArea is null until set again.
            if (_wacomBook != null) _wacomBook = null;
            if (_lastHitUserArea != null) _lastHitUserArea = null;
            _wacomBooks = new Dictionary<string, WacomBook>();
        }


        /// <summary>
        /// 单件实例
        /// </summary>
        public static WacomBookFactory Instance
        {
            get { return Nest.Instance; }
        }

        /// <summary>
        /// 单件构建类
        /// </summary>
        private class Nest
        {
            // Explicit static constructor to tell C# compiler
            // not to mark type as beforefieldinit
            static Nest() { }

            private Nest() { }

            private static WacomBookFactory _instance = new WacomBookFactory();

            public static WacomBookFactory Instance
            {
                get { return _instance; }
            }
        }


        /// <summary>
        /// 加载平板笔记本
        /// </summary>
        /// <param name="key"></param>
        /// <param name="userAreaClickCallback"></param>
        public void LoadWacomBookData(string key, OnWacomPenUserAreaClickCallback userAreaClickCallback)
        {
            Init();
            LoadWacomData(userAreaClickCallback);

            // An unknown key leaves no current book rather than keeping the previous one, since
            // Init already cleared it.
            _wacomBook = _wacomBooks.ContainsKey(key) ? _wacomBooks[key] : null;
        }


        /// <summary>
        /// 获取笔记本
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public WacomBook GetCurrentWacomBook(string key)
        {
            // Looks up _wacomBooks directly and ignores the book chosen by LoadWacomBookData; a
            // null key throws from ContainsKey.
            return _wacomBooks.ContainsKey(key) ? _wacomBooks[key] : null;
        }


        /// <summary>
        /// 上一个命中的区域
        /// </summary>
        public WacomPenUserArea LastHitUserArea { get { return _lastHitUserArea; } set { _lastHitUserArea = value; } }
    }


    public delegate void OnWacomPenUserAreaClickCallback(WacomPenUserArea userArea);

}
