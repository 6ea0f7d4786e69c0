namespace RenleVia
{
    public class GeneralConstant
    {
        /// <summary>
        /// CURSORINFO.flags of a showing cursor (CURSOR_SHOWING)
        /// </summary>
        public const int TM_SHOW_CURSOR = 1;
    }
}
