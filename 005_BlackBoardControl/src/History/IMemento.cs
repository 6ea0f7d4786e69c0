/*
 * Pairs an originator with an action string and a state object, all read-only.
 */
using System;

namespace BlackBoardControl.History
{
    interface IMemento
    {
        IOriginator Originator { get; }

        string Action { get; }

        IMementoState State { get; }
    }
}
