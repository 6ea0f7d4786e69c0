/*
 * Pairs a list of image file paths with the index of the image currently shown; both come from the
 * constructor and can be replaced later through the setters.
 */
using System.Collections.Generic;

namespace Entity.Bean
{
    public class PictureViewerContext
    {
        private System.Collections.Generic.List<string> _imageFullFileNames = null;
        /// <summary>
        /// The constructor always overwrites this -1. Nothing here checks that ActiveIndex lies
        /// inside the list or that the list is non-null, and the list is held by reference, so
        /// changes to the caller's list show up here.
        /// </summary>
        private int _activeIndex = -1;

        public PictureViewerContext(System.Collections.Generic.List<string> imageFullFileNames, int activeIndex)
        {
            _imageFullFileNames = imageFullFileNames;
            _activeIndex = activeIndex;
        }

        /// <summary>
        /// 图片目录文件名集合
        /// </summary>
        public System.Collections.Generic.List<string> ImageFullFileNames
        {
            get
            {
                return _imageFullFileNames;
            }
            set
            {
                _imageFullFileNames = value;
            }
        }

        /// <summary>
        /// 当前图片索引
        /// </summary>
        public int ActiveIndex
        {
            get
            {
                return _activeIndex;
            }
            set
            {
                _activeIndex = value;
            }
        }
    }
}
