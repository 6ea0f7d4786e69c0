using System.Collections.Generic;

namespace RecordDrawing
{
    /// <summary>
    /// Recorded drawing input in order; Index is the play position, and the nodes from Index on are
    /// the tail that a new stroke drops.
    /// </summary>
    public class RecorderPlayer : List<RecordDrawingNode>
    {
        public int Index { get; set; }
    }
}
