using System;
using System.Windows;
using System.ComponentModel;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides event arguments for the <see cref="PropertyGrid.SortByColumnRequested"/> event
    /// </summary>
    public class SortByColumnRequestedEventArgs : ColumnRoutedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of sort by column requested event arguments
        /// </summary>
        /// <param name="routedEvent"></param>
        /// <param name="column"></param>
        /// <param name="path"></param>
        /// <param name="direction"></param>
        /// <param name="clearExistingSorting"></param>
        /// <param name="source"></param>
        public SortByColumnRequestedEventArgs(RoutedEvent routedEvent, ColumnDefinition column, 
                                              String path, ListSortDirection direction, bool clearExistingSorting, 
                                              Object source)
            : base(routedEvent, column, source)
        {
            // All three values are fixed at construction; handlers can read the request but not
            // change it.
            Path = path;
            Direction = direction;
            // When true, prior sort descriptions are replaced even if the keyboard state would
            // normally add to them.
            ClearExistingSorting = clearExistingSorting;
        }

        /// <summary>
        /// Gets the path to the property that should be sorted for this column
        /// </summary>
        public String Path
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the event arguments for the sort direction
        /// </summary>
        public ListSortDirection Direction
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether existing sorting should be cleared, regardless of the current
        /// keyboard state
        /// </summary>
        public bool ClearExistingSorting
        {
            get;
            private set;
        }
    }
}
