namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides event arguments for the <see cref="PropertyGrid.ColumnSortChanging"/> event.
    /// </summary>
    public class ColumnSortChangingEventArgs : ColumnEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ColumnSortChangingEventRoutedEventArgs
        /// </summary>
        /// <param name="column"></param>
        public ColumnSortChangingEventArgs(ColumnDefinition column) : base(column)
        {
        }

        /// <summary>
        /// Gets or sets whether sort requested should be cancelled.
        /// </summary>
        public bool Cancel
        {
            // Writable so a handler can set it to true to veto the sort change.
            get;
            set;
        }
    }
}
