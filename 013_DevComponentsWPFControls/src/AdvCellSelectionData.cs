using System;
using System.Linq;

namespace DevComponents.WPF.Controls {
    /// <summary>
    /// Selection set for grid cells; Contains matches by column and row rather than by reference,
    /// so a recreated cell control for the same row still counts as selected.
    /// </summary>
    public class AdvCellSelectionDataCollection : System.Collections.ObjectModel.ObservableCollection<AdvCellSelectionData> {
        public bool Contains(AdvCellControl cell) {
            return this.Any(cellData => cellData.IsEqual(cell));
        }
    }

    public class AdvCellSelectionData : IEquatable<AdvCellSelectionData> {
        public AdvCellSelectionData(ColumnDefinition columnDefinition, object rowItem) {
            this.Definition = columnDefinition;

            if (rowItem != null) {
                // The row item is held weakly so a selection entry never keeps a removed data item
                // alive; the hash is captured now because the target may be collected later.
                this._RowItemReference = new System.WeakReference(rowItem);
                this._RowItemHashCode = rowItem.GetHashCode();
            }
        }

        /// <summary>
        /// Rows without a data item fall back to the row control itself as the identity object.
        /// </summary>
        public AdvCellSelectionData(AdvCellControl cell) : this(cell.CellDefinition, cell.ParentRow.Item ?? cell.ParentRow) {
        }

        public ColumnDefinition Definition { get; private set; }
        public ColumnDefinition Column { get { return this.Definition; } }

        public object RowItem { get { return this._RowItemReference != null ? this._RowItemReference.Target : null; } }

        public override bool Equals(object obj) {
            var data = obj as AdvCellSelectionData;
            if (data != null) { return this == data; }

            var cell = obj as AdvCellControl;
            return (cell != null) && this.Equals(cell);
        }

        public override int GetHashCode() {
            // Product of two hashes; a null row item leaves the hash field at 0, so every such
            // entry hashes to 0. Throws if Definition is null.
            return this._RowItemHashCode * this.Definition.GetHashCode();
        }

        public static bool operator ==(AdvCellSelectionData a, AdvCellSelectionData b) {
            if (System.Object.ReferenceEquals(a, b)) { return true; }

            // Casts to object avoid recursing into this operator.
            if (((object)a == null) || ((object)b == null)) { return false; }

            return a.Equals(b);
        }

        public static bool operator !=(AdvCellSelectionData a, AdvCellSelectionData b) { return !(a == b); }

        public static bool operator ==(AdvCellControl cell, AdvCellSelectionData cellData) {
            if (cellData == null || (cell == null)) { return false; }

            return cellData.Equals(cell);
        }

        public static bool operator !=(AdvCellControl cell, AdvCellSelectionData cellData) { return !(cell == cellData); }

        public bool Equals(AdvCellSelectionData other) {
            if (other == null) { return false; }

            // Row identity is compared by stored hash only, so two different items with colliding
            // hashes in the same column compare equal.
            return System.Object.Equals(other.Definition, this.Definition) && (other._RowItemHashCode == this._RowItemHashCode);
        }

        public bool Equals(AdvCellControl cell) {
            if (!System.Object.Equals(cell.CellDefinition, this.Definition)) { return false; }

            var rowItem = this.RowItem;

            // The logic here is that for this to be an equal check to return true
            //   the row or row item has to match for both the specified cell and the data
            //   in this instance. Also, if the rowItem has changed in one such that its
            //   hash value is different, we can still check for equality since the row
            //   will still be intact which is sufficient to indicate a match. Thus,
            //   we check for that similarly.
            if (cell.ParentRow.Item == null) {
                // The cell's row has no item, so the entry must have been built from the row
                // control itself; Object.Equals covers a collected or null target.
                return System.Object.Equals(cell.ParentRow, rowItem);
            }

            // While the item is alive, only the same instance matches; the hash fallback below is
            // used only once the weak target is gone.
            if (rowItem != null) { return object.ReferenceEquals(cell.ParentRow.Item, rowItem); }
            return cell.ParentRow.Item.GetHashCode() == this._RowItemHashCode;
        }

        public bool IsEqual(AdvCellControl other) { return this.Equals(other); }

        public bool IsEqual(AdvCellSelectionData other) { return this.Equals(other); }

        private readonly WeakReference _RowItemReference;

        /// <summary>
        /// Row Item may be nullified when binding is done. This is our way to do a basic equality check after that.
        /// That works as long as the row is still present though.
        /// </summary>
        private readonly int _RowItemHashCode;
    }
}
