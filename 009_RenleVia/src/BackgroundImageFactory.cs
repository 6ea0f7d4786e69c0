/*
 * Keeps one shared list of background entries and answers lookups by code name or index. A code
 * name is either an image resource path or a color name. IsBackColor tells them apart,
 * GetBackgroundImageFullFileName resolves only image names, and NormalizeCodeName rewrites Chinese
 * color names in English. Init seeds the list with a single default entry. Lookups that miss fall
 * back to index 0, so the list must never be empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entity.Bean;
using System.Drawing;

namespace RenleVia
{
    /// <summary>
    /// 背景图工厂 (绘图板背景、语音播放界背景)
    /// </summary>
    public class BackgroundImageFactory
    {
        /// <summary>
        /// 此版本使用的背景图默认名称
        /// </summary>
        private static String BACK_IMAGE_DEFAULT_NAME = "bg.jpg";

        /// <summary>
        /// 通用编码名
        /// </summary>
        private String[] _codeNames;

        /// <summary>
        /// 展示名
        /// </summary>
        private String[] _displayNames;

        /// <summary>
        /// 背景图片
        /// </summary>
        private Image[] _images;

        /// <summary>
        /// 背景图片的缩略图
        /// </summary>
        private Image[] _thumbImages;

        /// <summary>
        /// 图片全路径名
        /// </summary>
        private string[] _imagePath;

        /// <summary>
        /// 背景图集合
        /// </summary>
        private List<BackgroundImage> _backgroundImages;

        /// <summary>
        /// 单例模式
        /// </summary>
        private class Nest
        {
            /// <summary>
            /// Set by Nest's static constructor, which runs just before Nest.Instance is first
            /// read, so Init runs once and only when the outer Instance property is first used.
            /// </summary>
            private static BackgroundImageFactory _instance;

            private Nest() { }

            public static BackgroundImageFactory Instance
            {
                get { return _instance; }
            }

            static Nest()
            {
                _instance = new BackgroundImageFactory();
            }
        }

        /// <summary>
        /// 私有构造器
        /// </summary>
        private BackgroundImageFactory()
        {
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // On the first call from the constructor the list is null. On any later call, clearing
            // empties a list that callers may already hold through GetBackgroundImages, before a
            // new list replaces it.
            if (_backgroundImages != null)
            {
                _backgroundImages.Clear();
            }

            _backgroundImages = new List<BackgroundImage>();
            // This is the sole entry, and its index 0 is the fallback for GetCodeName and
            // GetBackgroundImage. Its code name is "comm/backgroundimage/bg.jpg", which
            // IsDefault(string) matches. Its thumbnail is a 380x280 AliceBlue solid image, not the
            // picture itself.
            _backgroundImages.Add(new BackgroundImage { CodeName = "comm/backgroundimage/"+ BACK_IMAGE_DEFAULT_NAME, DisplayName = ClassUtil.GetResourceString("DEFAULT_BACKGROUND"), ThunbImage = CreateColorImage(380, 280, Color.AliceBlue) });
 
        }

        /// <summary>
        /// 获取工厂实例
        /// </summary>
        /// <returns>工厂实例</returns>
        public static BackgroundImageFactory Instance
        {
            get { return Nest.Instance; }
        }

        /// <summary>
        /// 获取背景图集合
        /// </summary>
        /// <returns>背景图集合</returns>
        public List<BackgroundImage> GetBackgroundImages()
        {
            // Returns the live list rather than a copy, so adding or removing entries through it
            // changes every lookup below.
            return _backgroundImages;
        }

        /// <summary>
        /// 获取背景图的下标
        /// </summary>
        /// <param name="bgCodeName">编码名</param>
        /// <returns>下标</returns>
        public int GetIndex(string bgCodeName)
        {
            // A linear scan where the first match wins, so with duplicate code names the earliest
            // index is returned. A null argument never matches.
            for (int i = 0; i < _backgroundImages.Count; i++)
            {
                if (_backgroundImages[i].CodeName .Equals(bgCodeName))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 根据下标获取背景图编码名
        /// </summary>
        /// <param name="index">下标</param>
        /// <returns></returns>
        public string GetCodeName(int index)
        {
            if (index >= 0 && index < _backgroundImages.Count)
            {
                return _backgroundImages[index].CodeName;
            }
            // An out-of-range index falls back to the first entry. For example, -1 from GetIndex,
            // or 3 when only one entry exists, both return the default's code name.
            return _backgroundImages[0].CodeName;
        }

        /// <summary>
        /// 根据共编码名获取背景图对象
        /// </summary>
        /// <param name="bgCodeName">编码名</param>
        /// <returns>背景图对象</returns>
        public BackgroundImage GetBackgroundImage(string bgCodeName)
        {
            int index = GetIndex(bgCodeName);
            if (index >= 0)
            {
                return _backgroundImages[index];
            }
            // An unknown code name yields the default entry instead of null, so callers always get
            // an object back.
            return _backgroundImages[0];
        }

        /// <summary>
        /// 获取背景图的全路径名(非纯色背景图有效)
        /// </summary>
        /// <param name="bgCodeName">编码名</param>
        /// <returns></returns>
        public string GetBackgroundImageFullFileName(string bgCodeName) {
            BackgroundImage backgroundImage = GetBackgroundImage(bgCodeName);
            // The resolved entry's name is tested, not the argument, so a name absent from the
            // list is judged by the default entry's name instead.
            if (IsBackColor(backgroundImage.CodeName))
            {
                return null;
            }
            else {
                if (String.IsNullOrEmpty(backgroundImage.CodeName))
                {
                    return null;
                }
                else {
                    // Turns the resource-relative code name into a full file path.
                    return ClassUtil.GetResourceFullFileName(backgroundImage.CodeName);
                }
            } 
        }


        /// <summary>
        /// 根据图片宽高、背景颜色创建单色背景图
        /// </summary>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <param name="backColor">背景颜色</param>
        /// <returns>创建的背景图</returns>
        private Image CreateColorImage(int width, int height, Color backColor)
        {
            
            return SimpleImageUtil.SolidImage(width, height, backColor);
        }


        /// <summary>
        /// 判断是否是默认背景
        /// </summary>
        /// <param name="backgroundImage"></param>
        /// <returns></returns>
        public bool IsDefault(BackgroundImage backgroundImage) {
            // Entries missing either their code name or display name count as default. A null
            // argument throws.
            if (String.IsNullOrEmpty(backgroundImage.CodeName)) return true;
            if (String.IsNullOrEmpty(backgroundImage.DisplayName)) return true;
          
            // This is a substring test, so any code name containing "bg.jpg" anywhere, such as
            // "x/mybg.jpg", also counts as default.
            return (backgroundImage.CodeName.Contains("bg.jpg") || backgroundImage.CodeName.Contains("DEFAULT_BACKGROUND"));
        }

        public bool IsDefault(String backCodeName) {
            // Unlike the overload above, this checks the default's path and throws on a null name.
            return backCodeName.IndexOf("comm/backgroundimage/" + BACK_IMAGE_DEFAULT_NAME) >= 0;
        }

        /// <summary>
        /// 是否是纯色背景
        /// </summary>
        /// <param name="bgCodeName">编码名</param>
        /// <returns>true 是，false 图片背景</returns>
        public bool IsBackColor(string bgCodeName)
        {
            // A name counts as a solid color when ClassUtil recognizes it as either an English or
            // a Chinese CSS color name. Anything else is treated as an image path.
            return ClassUtil.IsColorCSS4EN(bgCodeName) || ClassUtil.IsColorCSS4ZH(bgCodeName);
        }

        /// <summary>
        /// 获取颜色
        /// </summary>
        /// <param name="bgCodeName">编码名</param>
        /// <returns>颜色</returns>
        public Color GetColor(string bgCodeName)
        {
            return ClassUtil.GetColor(bgCodeName);
        }

        /// <summary>
        /// 规范编码名
        /// </summary>
        /// <param name="bgCodeName">编码名</param>
        /// <returns>规范化后的编码名</returns>
        public string NormalizeCodeName(string bgCodeName)
        {
            if (ClassUtil.IsColorCSS4ZH(bgCodeName))
            {
                // FromArgb(ToArgb()) rebuilds the color from its raw ARGB value alone, dropping
                // its named-color identity, before the English name is looked up.
                return ClassUtil.GetEngColorName(Color.FromArgb(ClassUtil.GetColor(bgCodeName).ToArgb()));
            }
            // English color names and image paths are returned unchanged.
            return bgCodeName;
        }

    }
}
