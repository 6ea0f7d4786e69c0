namespace RenleVia
{
    /// <summary>
    /// Where the mouse is on the spotlight's rectangle: on its body, on one of its eight handles,
    /// or elsewhere.
    /// </summary>
    public enum WasherType
    {
        NormalAnyButton,
        RectAnyButton,
        RectLeftTop,
        RectRightBottom,
        RectRightTop,
        RectLeftBottom,
        RectCenterTop,
        RectCenterBottom,
        RectCenterLeft,
        RectCenterRight,
        PaintPicturesAnyButton
    }

    /// <summary>
    /// The spotlight's tools: the spotlight frame itself, and the eraser.
    /// </summary>
    public enum ToolType
    {
        Fbi,
        Eraser
    }
}
