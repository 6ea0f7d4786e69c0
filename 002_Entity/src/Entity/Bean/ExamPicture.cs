/*
 * Records a picture used for an exam: its full file path and where it came from, as a source type
 * and a source id.
 */
#region Using Directives


#endregion

namespace Entity.Bean
{
    public class ExamPicture
    {
        private string _imageFullFileName;
        private PictureSourceType _pictureSourceType;
        private string _pictureSourceId;

        public string ImageFullFileName
        {
            get { return _imageFullFileName; }
            set { _imageFullFileName = value; }
        }

        public PictureSourceType PictureSourceType
        {
            get { return _pictureSourceType; }
            set { _pictureSourceType = value; }
        }

        public string PictureSourceId
        {
            get { return _pictureSourceId; }
            set { _pictureSourceId = value; }
        }
    }
}
