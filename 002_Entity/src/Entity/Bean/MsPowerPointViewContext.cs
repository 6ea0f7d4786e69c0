/*
 * Holds an id, a title, a file path and a read-only flag for viewing a PowerPoint file, and keeps
 * FileName derived from the path.
 */
using System.IO;

namespace Entity.Bean
{
    public class MsPowerPointViewContext
    {
        private string _id;
        private string _title;
        private string _fullFileName;
        private string _fileName;
        private bool _isReadonly;

        public MsPowerPointViewContext(string id, string title, string fullFileName, bool isReadonly)
        {
            // Assigns through the properties, so the FullFileName setter fills FileName as well.
            Id = id;
            Title = title;
            FullFileName = fullFileName;
            IsReadonly = isReadonly;
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string FullFileName
        {
            get { return _fullFileName; }
            set
            {
                _fullFileName = value;
                // Path.GetFileName drops the folder part, so "D:\slides\intro.pptx" gives
                // "intro.pptx" and a null path gives null. FileName has no setter, so this is the
                // only way it changes.
                _fileName = Path.GetFileName(_fullFileName);
            }
        }

        public string FileName
        {
            get { return _fileName; }
        }

        public bool IsReadonly
        {
            get { return _isReadonly; }
            set { _isReadonly = value; }
        }
    }
}
