namespace BlackBoardControl.Model.Object
{
    /// <summary>
    /// Anything a page holds or hits: the base of IObject2D.
    /// </summary>
    public interface IObject
    {
    }
}
