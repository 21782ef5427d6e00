/*
 * Immutable event data for a collection change: the sending object, the removed and added item
 * lists, and the property name. Every value is set once in the constructor and only read
 * afterwards.
 */
using System;
using System.Runtime.CompilerServices;

namespace Prirodor.Libraries.Projects
{
    public class CollectionChangeTrackerEventArgs : EventArgs
    {
        private readonly object source;
        private readonly System.Collections.IList oldItems;
        private readonly System.Collections.IList newItems;
        private readonly string propertyName;

        public object Source
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.source;
        }
        public System.Collections.IList OldItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.oldItems;
        }
        public System.Collections.IList NewItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.newItems;
        }
        public string PropertyName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.propertyName;
        }

        /// <summary>
        /// Null values are accepted for any argument. The two lists are kept as references rather
        /// than copies, so later edits to those lists are visible to anyone still holding the args.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CollectionChangeTrackerEventArgs(object source, System.Collections.IList oldItems, System.Collections.IList newItems, string propertyName)
        {
            this.source = source;
            this.oldItems = oldItems;
            this.newItems = newItems;
            this.propertyName = propertyName;
        }
    }
}
