/*
 * Event data holding a property's previous and new values of type TPropertyType; both are set once
 * by the constructor and are read-only from outside.
 */
using System;

namespace DevComponents.WPF.Controls
{
    public class PropertyValueChangedEventArgs<TPropertyType>  : EventArgs
    {
        public PropertyValueChangedEventArgs(TPropertyType oldValue, TPropertyType newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public TPropertyType OldValue { get; private set; }

        public TPropertyType NewValue { get; private set; }
    }
}
