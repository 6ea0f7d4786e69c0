/*
 * Declares one call, AddMemento, that hands a memento to a holder for recording.
 */
namespace BlackBoardControl.History
{
    interface ICaretaker
    {
        void AddMemento(IMemento argmemento);
    }
}
