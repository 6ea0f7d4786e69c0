/*
 * Describes one selectable background, which is either an image with a thumbnail and source path
 * or a plain colour. Assigning CodeName decides which: IsBackColor and BackColor have no setters
 * and change only through that setter.
 */
#region Using Directives

using System;
using System.Drawing;

#endregion

namespace Entity.Bean
{
    public class BackgroundImage
    {
        private string _displayName;
        private string _codeName;
        private Image _image;
        private Image _thunbImage;
        private string _fullFileName;
        private bool _isBackColor;
        private Color _backColor;

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public string CodeName
        {
            get { return _codeName; }
            set
            {
                _codeName = value;
                // A null or empty code, or one without a leading "#", clears IsBackColor; for
                // example "#336699" sets it, and BackColor becomes that HTML colour.
                _isBackColor = (!string.IsNullOrEmpty(_codeName) && _codeName.StartsWith("#"));
                if (_isBackColor)
                {
                    _backColor = ColorTranslator.FromHtml(_codeName);
                }
            }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }

        public Image ThunbImage
        {
            get { return _thunbImage; }
            set { _thunbImage = value; }
        }

        public string FullFileName
        {
            get { return _fullFileName; }
            set { _fullFileName = value; }
        }

        public bool IsBackColor
        {
            get { return _isBackColor; }
        }

        public Color BackColor
        {
            get { return _backColor; }
        }

        public override string ToString()
        {
            return string.Format("DisplayName = {0}, CodeName = {1}", DisplayName, CodeName);
        }

    }
}
