/*
 * Declares Restore, which an implementing object receives a memento through to apply.
 */
namespace BlackBoardControl.History
{
    interface IOriginator
    {
        void Restore(IMemento argMemento);
    }
}
