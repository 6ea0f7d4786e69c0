using System.Collections.Generic;
using System.Drawing;
using BlackBoardControl.Model.Object;

namespace BlackBoardControl.History
{
    /// <summary>
    /// The page state a memento keeps: the objects of every layer, the back colour and the back
    /// image name.
    /// </summary>
    interface IMementoState
    {
        LinkedList<IObject2D>[] Objects { get; set; }
        Color BackColor { get; set; }
        string BackImageName { get; set; }
    }
}
