namespace TelleNia.Common
{
    /// <summary>
    /// Size of the Anoto pen's page grid, which Utils scales to screen pixels: an A4 page
    /// (210 x 297 mm) counted in the pattern's 0.3 mm dots.
    /// </summary>
    public static class AnotoConstants
    {
        public const int AnotoAu_Global_GridWidth = 700;
        public const int AnotoAu_Global_GridHeight = 990;
    }
}
