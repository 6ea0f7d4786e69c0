/*
 * Holds a single zoom factor.
 */
namespace RenleVia.Tm.Bean
{
    public class IfbZoomStatus
    {
        private float _zoom;

        public float Zoom { get; set; }
    }
}
