/*
 * Holds the photo view's status, its image status and its zoom factor as plain settable values.
 */
namespace RenleVia.Tm.Bean
{
    public class IfbPhotoViewInfo
    {
         private IfbPhotoViewStatus _ifbPhotoViewStatus;
         private IfbPhotoViewImageStatus _ifbPhotoViewImageStatus;
         private float _zoom;

         public IfbPhotoViewStatus IfbPhotoViewStatus { get; set; }
         public IfbPhotoViewImageStatus IfbPhotoViewImageStatus { get; set; }
         public float Zoom { get; set; }
    }
}
