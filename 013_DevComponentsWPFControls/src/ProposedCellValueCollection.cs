using System.Collections.ObjectModel;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// The changed cell values of a row, handed to the row validation rules before they are
    /// committed to the row's item.
    /// </summary>
    public class ProposedCellValueCollection : Collection<ProposedCellValue>
    {
        public ProposedCellValueCollection(object item)
        {
            Item = item;
        }

        /// <summary>
        /// Gets the row item the values are proposed for.
        /// </summary>
        public object Item { get; private set; }
    }

    /// <summary>
    /// A value proposed for the cell of a column.
    /// </summary>
    public class ProposedCellValue
    {
        public ProposedCellValue(object value, ColumnDefinition column)
        {
            Value = value;
            Column = column;
        }

        public object Value { get; private set; }

        public ColumnDefinition Column { get; private set; }
    }
}
