using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

#pragma warning disable 108

namespace DevComponents.WPF.Controls
{
    public class AdvGridDragHandler : DragHandler
    {
        private object _Data;
        /// <summary>
        /// Gets a clone of the data from the source that is being dragged.
        /// </summary>
        public override object Data
        {
            // Data is computed once per drag and cached. OnDragComplete clears it, so the next
            // drag reads the current selection again.
            get { return _Data == null ? (_Data = GetData()) : _Data; }
        }

        protected override void OnDragComplete()
        {
            this._Data = null;
            base.OnDragComplete();
        }
        /// <summary>
        /// Gets the SourceRow where the current DragSource is being dragged from. This property is
        /// set along with the Data property.
        /// </summary>
        public AdvGridRow SourceRow { get; private set; }

        protected internal override void RemoveDataFromSource()
        {
            if (SourceRow == null)
                return;

            // A multi-row selection produces a list. Each element is removed from the parent table
            // on its own.
            if (!Data.GetType().IsEnumerable())
                SourceRow.ParentTable.Remove(this.Data);
            else
            {
                object listItemsSource = Data;
                foreach (dynamic listItem in listItemsSource as dynamic)
                    SourceRow.ParentTable.Remove(listItem);
            }
        }

        private object GetData()
        {
            SourceRow = OriginalDragSource.GetVisualParent<AdvGridRow>();
            // The whole selection is dragged only when the dragged row belongs to a table that
            // allows selection and more than one item is selected. Otherwise only the row's item
            // is dragged.
            if (SourceRow != null && SourceRow.ParentTable.SelectionMode != System.Windows.Controls.SelectionMode.Single 
                && SourceRow.ParentTable.SelectedItems.Count > 1)
            {
                return SourceRow.ParentTable.SelectedItems.ToList();
            }
            return SourceRow != null ? SourceRow.Item : null;
        }
    }
}
