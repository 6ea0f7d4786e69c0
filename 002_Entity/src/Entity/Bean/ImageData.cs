/*
 * Public mutable fields describing one placed image: size, rotation angle, X/Y position, stacking
 * order, name, business type and data, picture source and src path.
 */
namespace Entity.Bean
{
    public class ImageData
    {
        public float width;
        public float height;
        public float angle;
        public float X;
        public float Y;
        public string name;
        public int zindex;
        public BusinessType businessType;
        public object businessData;
        public object businessDataTag;
        public PictureSourceType pictureSourceType;
        public string pictureSourceId;
        public string src;
    }
}
