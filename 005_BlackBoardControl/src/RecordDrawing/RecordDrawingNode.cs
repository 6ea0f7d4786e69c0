using System.Collections;
using System.Drawing;

namespace RecordDrawing
{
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
