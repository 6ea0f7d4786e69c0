/*
 * Event data holding the old and new value of type T. The protected constructor and setters let
 * subclasses fill in the values later, while outside code can only read them.
 */
using System;

namespace Entity.Bean
{
    public class ValueChangedEventArgs<T> : EventArgs
    {
        public ValueChangedEventArgs(T oldValue, T newValue) : this()
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }
        protected ValueChangedEventArgs()
        {
        }
        public T OldValue
        {
            get;
            protected set;
        }
        public T NewValue
        {
            get;
            protected set;
        }
    }
}
