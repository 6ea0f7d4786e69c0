/*
 * Bundles what is needed to insert a picture: the image path, its source type and id, the scale
 * type, and the business type and data, plus optional extras. Each constructor that takes
 * arguments chains to the six-argument one and then fills one extra, such as an Exam, a batch
 * list, rich text, a centre point or a size. Nullable CenterLocation and ImageSize stay null
 * unless given, so readers can tell "not supplied" apart from a zero point or size. Contexts lets
 * one context carry further contexts for a batch insert.
 */
#region Using Directives

using System.Collections.Generic;
using System.Drawing;

#endregion

namespace Entity.Bean
{
    /// <summary>
    /// 要插入图片的内容上下文
    /// </summary>
    public class InsertPictureContext
    {
        private string _imageFullFileName;
        private RenleVia.Bean.Exam _exam;
        private PictureScaleType _pictureScaleType;
        private PictureSourceType _pictureSourceType;
        private string _pictureSourceId;
        private BusinessType _businessType;
        private string _businessData;
        private Point? _centerLocation;
        private Size? _imageSize;

        /// <summary>
        /// ImageData, IsFromCropImage and WorkbenchImage are set by no constructor; they are filled
        /// only through their properties.
        /// </summary>
        private ImageData _imageData;
        private bool _isFromCropImage;
        private string _richText;

        private Image _workbenchImage;

        // 批量插入图片的集合
        private List<InsertPictureContext> _contexts;

        /// <summary>
        /// Leaves every field at its default: strings, Exam, ImageData, the image and the list are
        /// null, enums hold their zero value, nullables are null and IsFromCropImage is false.
        /// </summary>
        public InsertPictureContext()
        {
        }

        /// <summary>
        /// The core constructor that every other argument-taking overload calls first; it sets only
        /// the six shared values.
        /// </summary>
        public InsertPictureContext(string imageFullFileName, PictureSourceType pictureSourceType, string pictureSourceId, PictureScaleType pictureScaleType, BusinessType businessType, string businessData)
        {
            _imageFullFileName = imageFullFileName;
            _pictureSourceType = pictureSourceType;
            _pictureSourceId = pictureSourceId;
            _pictureScaleType = pictureScaleType;
            _businessType = businessType;
            _businessData = businessData;
        }

        /// <summary>
        /// Passing a bare null as the seventh argument is ambiguous among the List, Exam and string
        /// overloads and will not compile without a cast.
        /// </summary>
        public InsertPictureContext(string imageFullFileName, PictureSourceType pictureSourceType, string pictureSourceId, PictureScaleType pictureScaleType, BusinessType businessType, string businessData, List<InsertPictureContext> contexts) : 
            this(imageFullFileName, pictureSourceType, pictureSourceId, pictureScaleType, businessType, businessData)
        {
            _contexts = contexts;
        }

        public InsertPictureContext(string imageFullFileName, PictureSourceType pictureSourceType, string pictureSourceId, PictureScaleType pictureScaleType, BusinessType businessType, string businessData, RenleVia.Bean.Exam exam) : 
            this(imageFullFileName, pictureSourceType, pictureSourceId, pictureScaleType, businessType, businessData)
        {
            _exam = exam;
        }

        public InsertPictureContext(string imageFullFileName, PictureSourceType pictureSourceType, string pictureSourceId, PictureScaleType pictureScaleType, BusinessType businessType, string businessData, string richText) : this(imageFullFileName, pictureSourceType, pictureSourceId, pictureScaleType, businessType, businessData)
        {
            _richText = richText;
        }
        /// <summary>
        /// Point is a struct, so the caller's value is copied into the nullable field.
        /// </summary>
        public InsertPictureContext(string imageFullFileName, PictureSourceType pictureSourceType, string pictureSourceId, PictureScaleType pictureScaleType, BusinessType businessType, string businessData, Point centerLocation)
            : this(imageFullFileName, pictureSourceType, pictureSourceId, pictureScaleType, businessType, businessData)
        {
            _centerLocation = centerLocation;
        }

        public InsertPictureContext(string imageFullFileName, PictureSourceType pictureSourceType, string pictureSourceId, PictureScaleType pictureScaleType, BusinessType businessType, string businessData, Size imageSize)
            : this(imageFullFileName, pictureSourceType, pictureSourceId, pictureScaleType, businessType, businessData)
        {
            _imageSize = imageSize;
        }

        /// <summary>
        /// After the shared chain this sets both RichText and CenterLocation; it is the only
        /// overload that fills two extras.
        /// </summary>
        public InsertPictureContext(string imageFullFileName, PictureSourceType pictureSourceType, string pictureSourceId, PictureScaleType pictureScaleType, BusinessType businessType, string businessData, string richText, Point centerLocation)
            : this(imageFullFileName, pictureSourceType, pictureSourceId, pictureScaleType, businessType, businessData)
        {
            _richText = richText;
            _centerLocation = centerLocation;
        }

        public string ImageFullFileName
        {
            get { return _imageFullFileName; }
            set { _imageFullFileName = value; }
        }

        public RenleVia.Bean.Exam Exam
        {
            get { return _exam; }
            set { _exam = value; }
        }

        public PictureScaleType PictureScaleType
        {
            get { return _pictureScaleType; }
            set { _pictureScaleType = value; }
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

        public BusinessType BusinessType
        {
            get { return _businessType; }
            set { _businessType = value; }
        }

        public string BusinessData
        {
            get { return _businessData; }
            set { _businessData = value; }
        }

        /// <summary>
        /// HasValue is false unless a Point constructor or this setter supplied a location, so a
        /// location of (0,0) differs from having no location.
        /// </summary>
        public Point? CenterLocation
        {
            get { return _centerLocation; }
            set { _centerLocation = value; }
        }

        /// <summary>
        /// Follows the same rule as CenterLocation: null means no size was given, which differs
        /// from an empty Size.
        /// </summary>
        public Size? ImageSize
        {
            get { return _imageSize; }
            set { _imageSize = value; }
        }

        public ImageData ImageData
        {
            get { return _imageData; }
            set { _imageData = value; }
        }

        public bool IsFromCropImage
        {
            get { return _isFromCropImage; }
            set { _isFromCropImage = value; }
        }

        public string RichText
        {
            get { return _richText; }
            set { _richText = value; }
        }

        public Image WorkbenchImage
        {
            get { return _workbenchImage; }
            set { _workbenchImage = value; }
        }

        public List<InsertPictureContext> Contexts
        {
            get { return _contexts; }
            set { _contexts = value; }
        }
    }
}
