using System;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Defines the event arguments for a routed event having to do with an individual column
    /// in a <see cref="PropertyGrid"/> control
    /// </summary>
    public class ColumnRoutedEventArgs:RoutedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of column routed event arguments
        /// </summary>
        /// <param name="routedEvent"></param>
        /// <param name="column"></param>
        /// <param name="source"></param>
        public ColumnRoutedEventArgs(RoutedEvent routedEvent, ColumnDefinition column, Object source) : base(routedEvent, source)
        {
            // Column is stored as given; no null check is done here.
            Column = column;
        }

        /// <summary>
        /// Set only through the constructor, so handlers see the column the event was raised for.
        /// </summary>
        public ColumnDefinition Column
        {
            get;
            private set;
        }
    }
}
