/*
 * Carries one clipboard item, an IObject2D, together with the Paper it belongs to and four flags
 * that record which route produced it. Every flag starts false, and nothing here resets them.
 */
using BlackBoardControl.Model;
using BlackBoardControl.Model.Object;

namespace BlackBoardControl {
    /// <summary>
    /// 剪切板上下文
    /// </summary>
    public class ClipboardContext//剪切板
    {
        /// <summary>
        /// Null until a caller stores an object; Dispose skips the null case.
        /// </summary>
        private IObject2D _clipboardObject2D;
        private bool _isClipboardCopy = false;
        private bool _isTextImage = false;
        private bool _isEditImage = false;
        private bool _isFromCropImage = false;
        private Paper _paper;

        public IObject2D ClipboardObject2D {
            get { return _clipboardObject2D; }
            set { _clipboardObject2D = value; }
        }

        /// <summary>
        /// 从文档内容复制
        /// </summary>
        public bool IsClipboardCopy {
            get { return _isClipboardCopy; }
            set { _isClipboardCopy = value; }
        }

        /// <summary>
        /// 文本转图片
        /// </summary>
        public bool IsTextImage {
            get { return _isTextImage; }
            set { _isTextImage = value; }
        }

        /// <summary>
        /// 图片转文本
        /// </summary>
        public bool IsEditImage {
            get { return _isEditImage; }
            set { _isEditImage = value; }
        }

        /// <summary>
        /// 截图快捷键
        /// </summary>
        public bool IsFromCropImage {
            get { return _isFromCropImage; }
            set { _isFromCropImage = value; }
        }

        public Paper Paper {
            get { return _paper; }
            set { _paper = value; }
        }

        /// <summary>
        /// Disposes the held object when there is one but keeps the reference, so ClipboardObject2D
        /// still returns it afterwards; the Paper and the flags are left untouched.
        /// </summary>
        public void Dispose() {
            if (_clipboardObject2D != null) {
                _clipboardObject2D.Dispose();
            }
        }
    }
}
