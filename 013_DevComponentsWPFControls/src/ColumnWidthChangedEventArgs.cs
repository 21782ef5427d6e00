namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides event arguments for the <see cref="PropertyGrid.ColumnWidthChanged"/> event
    /// </summary>
    public class ColumnWidthChangedEventArgs : ColumnEventArgs
    {
        /// <summary>
        /// Initializes a new instance of column width changed event arguments
        /// </summary>
        /// <param name="column"></param>
        /// <param name="oldWidth"></param>
        /// <param name="newWidth"></param>
        public ColumnWidthChangedEventArgs(ColumnDefinition column, double oldWidth, double newWidth) : base(column)
        {
            // Both widths are stored as passed, so a handler can compute the change, e.g. 120 to
            // 150 gives +30.
            OldWidth = oldWidth;
            NewWidth = newWidth;
        }

        /// <summary>
        /// Gets the column's previous width
        /// </summary>
        public double OldWidth
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the column's new width
        /// </summary>
        public double NewWidth
        {
            get;
            private set;
        }
    }
}
