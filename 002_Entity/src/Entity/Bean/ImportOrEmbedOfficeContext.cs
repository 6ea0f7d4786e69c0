/*
 * Holds a title and file path for an Office file, together with an IsEmbed flag that stays false
 * unless set. It also keeps an optional cover image path, which the constructor leaves null.
 */
#region Using Directives


#endregion

namespace Entity.Bean
{
    public class ImportOrEmbedOfficeContext
    {
        private string _title;
        private string _fullFileName;
        private bool _isEmbed;

        public ImportOrEmbedOfficeContext(string title, string fullFileName)
        {
            _title = title;
            _fullFileName = fullFileName;
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string FullFileName
        {
            get { return _fullFileName; }
            set { _fullFileName = value; }
        }

        public bool IsEmbed
        {
            get { return _isEmbed; }
            set { _isEmbed = value; }
        }

        // 封面图片
        public string CoverFullFileName
        {
            get;
            set;
        }
    }
}
