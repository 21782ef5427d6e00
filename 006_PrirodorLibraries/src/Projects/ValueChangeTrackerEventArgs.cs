/*
 * Immutable event data for one value change: the sending object, the old and new values, and the
 * property name. The fields are written once in the constructor and exposed only through getters.
 */
using System;
using System.Runtime.CompilerServices;

namespace Prirodor.Libraries.Projects
{
    public class ValueChangeTrackerEventArgs : EventArgs
    {
        private readonly object source;
        private readonly object oldValue;
        private readonly object newValue;
        private readonly string propertyName;

        public object Source
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.source;
        }
        public object OldValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.oldValue;
        }
        public object NewValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.newValue;
        }
        public string PropertyName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.propertyName;
        }

        /// <summary>
        /// The values are stored as given, so a value type arrives here already boxed, and any
        /// reference type keeps pointing at the live object, not at a snapshot of it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValueChangeTrackerEventArgs(object source, object oldValue, object newValue, string propertyName)
        {
            this.source = source;
            this.oldValue = oldValue;
            this.newValue = newValue;
            this.propertyName = propertyName;
        }
    }
}
