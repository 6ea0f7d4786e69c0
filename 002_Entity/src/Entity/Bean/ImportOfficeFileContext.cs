/*
 * Carries the state of importing one Office file: its names, the page count and resulting image
 * paths, a destination folder, the thumbnail height, a browser flag and a queue of script strings.
 * CancelFlag is exposed through ICancelFlag, so code holding only that interface can set or read
 * it.
 */
#region Using Directives

using System.Collections.Generic;
using TelleNia.Common;

#endregion

namespace Entity.Bean
{
    public class ImportOfficeFileContext : ICancelFlag
    {
        private string _fileName;
        private string _fullFileName;
        private bool _cancelFlag;
        private int _pageCount;
        private List<string> _imageFullFileNames;
        private string _destPath;
        private int _thumbnailHeight;

        private bool _isEnterBrowser;

        public ImportOfficeFileContext(string fileName, string fullFileName)
        {
            _fileName = fileName;
            _fullFileName = fullFileName;

            // UnCallScripts starts as an empty queue, so callers can enqueue without a null check;
            // ImageFullFileNames gets no list here and stays null until assigned.
            UnCallScripts = new Queue<string>();
        }

        #region Properties

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string FullFileName
        {
            get { return _fullFileName; }
            set { _fullFileName = value; }
        }

        #endregion

        #region ICancelFlag Members

        /// <summary>
        /// A plain read/write flag: setting it triggers nothing here and only has an effect where
        /// other code reads it.
        /// </summary>
        public bool CancelFlag
        {
            get { return _cancelFlag; }
            set { _cancelFlag = value; }
        }

        #endregion

        public int PageCount
        {
            get { return _pageCount; }
            set { _pageCount = value; }
        }

        public List<string> ImageFullFileNames
        {
            get { return _imageFullFileNames; }
            set { _imageFullFileNames = value; }
        }

        public string DestPath
        {
            get { return _destPath; }
            set { _destPath = value; }
        }

        public int ThumbnailHeight
        {
            get { return _thumbnailHeight; }
            set { _thumbnailHeight = value; }
        }

        public Queue<string> UnCallScripts
        {
            get;
            set;
        }

        public bool IsEnterBrowser
        {
            get { return _isEnterBrowser; }
            set { _isEnterBrowser = value; }
        }
    }
}
