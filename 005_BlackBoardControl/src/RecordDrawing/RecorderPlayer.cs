using System.Collections;
using System.Collections.Generic;
using System.Drawing;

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

    /// <summary>
    /// One recorded input point with the objects it was made on (the page).
    /// </summary>
    public class RecordDrawingNode
    {
        private IList m_parameterArray = new ArrayList();

        public Point Point { get; set; }

        public IList ParameterArray
        {
            get { return m_parameterArray; }
        }
    }
}
