/*
 * Holds a local id for a grab answer and the full path of its image; both are plain strings.
 */
#region Using Directives


#endregion

namespace RenleVia.Bean
{
    public class GrabAnswer
    {
        private string _localGrabAnswerId;
        private string _imageFullFileName;

        public string LocalGrabAnswerId
        {
            get { return _localGrabAnswerId; }
            set { _localGrabAnswerId = value; }
        }

        public string ImageFullFileName
        {
            get { return _imageFullFileName; }
            set { _imageFullFileName = value; }
        }
    }
}
