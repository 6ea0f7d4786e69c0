/*
 * Holds what a Word document viewer needs: an id, a title, the full path and a read-only flag. The
 * constructor passes every argument through the public setters, so assigning FullFileName also
 * fills FileName. FileName has no setter of its own and only changes when FullFileName is
 * assigned.
 */
using System.IO;

namespace Entity.Bean
{
    /// <summary>
    /// MsWord查看者
    /// </summary>
    public class MsWordViewContext
    {
        private string _id;
        private string _title;
        private string _fullFileName;
        private string _fileName;
        private bool _isReadonly;

        public MsWordViewContext(string id, string title, string fullFileName, bool isReadonly)
        {
            this.Id = id;
            this.Title = title;
            this.FullFileName = fullFileName;
            this.IsReadonly = isReadonly;
        }
        /// <summary>
        /// ID
        /// </summary>
        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }
        /// <summary>
        /// 全文件名
        /// </summary>
        public string FullFileName
        {
            get
            {
                return _fullFileName;
            }
            set
            {
                _fullFileName = value;
                // Recomputes FileName on every assignment so the two never drift apart; for
                // example "D:\docs\plan.docx" gives "plan.docx", and a null path gives a null
                // FileName.
                _fileName = System.IO.Path.GetFileName(_fullFileName);
            }
        }
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get
            {
                return _fileName;
            }
        }
        /// <summary>
        /// 是否只读
        /// </summary>
        public bool IsReadonly
        {
            get
            {
                return _isReadonly;
            }
            set
            {
                _isReadonly = value;
            }
        }
    }
}
