using System.Collections.Generic;

namespace RecordDrawing
{
    /// <summary>
    /// The page entries of a slide file, one XmlData per page, in the order they were added.
    /// </summary>
    public class Slide : List<XmlData>
    {
    }
}
