/*
 * Lays out the cells of a tree node and reserves room at the start of the first visible cell for
 * the node's tree indent plus the widths of sibling elements placed to its left on the same row of
 * the parent Grid. That reserved width is cached in _FirstCellOffset: EnsureFirstCellOffset
 * computes it lazily, and ResetFirstCellOffset clears it and requests a new measure. Measuring,
 * arrange widths, the non-pinned starting position and the right boundary all subtract or pass
 * this cached value. The cache is cleared on connect, on a visual style change, and when the pixel
 * width of the first visible non-virtualized column changes.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;
using System.Linq;

namespace DevComponents.WPF.Controls {
	/// <summary>
	/// Represents a panel that displays cells of a AdvTreeNode object.
	/// </summary>
	[DesignTimeVisible(false)]
	public class AdvTreeCellPanel : AdvCellPanel {
		/// <summary>
		/// NaN means the offset has not been computed yet, so EnsureFirstCellOffset treats it as a
		/// cache miss.
		/// </summary>
		private double _FirstCellOffset = double.NaN;

		/// <summary>
		/// Gets the vertical size that was measured during the last measure pass. This may be different from
		/// the height rendered since heights of rows are different depending on their state.
		/// </summary>
		internal double MeasuredHeight {
			get;
			private set;
		}

		/// <summary>
		/// Creates an new AdvTreeCellPanel.
		/// </summary>
		public AdvTreeCellPanel()
		{
			VisualStyleManager.VisualStyleChanged.AddHandler(new WeakEventHandler<EventArgs>(HandleVisualStyleChanged));
		}

		/// <summary>
		/// Measures the child elements of an AdvTreeCellPanel in anticipation of arranging them during the System.Windows.FrameworkElement.ArrangeOverride(System.Windows.Size)
		/// pass.
		/// </summary>
		/// <param name="availableSize">An upper limit System.Windows.Size that should not be exceeded.</param>
		/// <returns>
		/// The System.Windows.Size that represents the desired size of the element.
		/// </returns>
		protected override Size MeasureOverride(Size availableSize) {
			if(!ParentRow.IsConnected || ParentRow.CellDefinitions==null)
				return new Size(0, 0);
			// The offset is computed before the base measure so that MeasureCell and
			// GetArrangeWidth read a value, and so the margin or transform it sets is already in
			// place.
			EnsureFirstCellOffset();
			Size s = base.MeasureOverride(availableSize);
			MeasuredHeight = s.Height;
			return s;
		}

		protected override double GetStartingPositionAdjustmentForNonPinnedCells()
		{
			double offset = base.GetStartingPositionAdjustmentForNonPinnedCells();
			if(ParentRow.CellDefinitions!=null) {
				ColumnDefinition column = ParentRow.CellDefinitions.FirstVisibleColumn;
				// Only when the first visible column is virtualized and the panel is virtualizing
				// is the starting position moved left by the offset.
				if(column!=null && column.IsColumnVirtualized && IsVirtualizing)
					offset -= EnsureFirstCellOffset();
			}
			return offset;
		}

		protected override Size MeasureCell(AdvCellControl cell, double measureHeight, int visibleIndex) {
			// Only the cell at visible index 0 gets the offset, and only if the first visible
			// column is realized; every other cell is measured with 0.
			double firstCellOffset = (visibleIndex == 0 && IsFirstVisibleColumnRealized) ? EnsureFirstCellOffset() : 0d;
			return MeasureCell(cell, measureHeight, firstCellOffset);
		}

		protected override double GetArrangeWidth(AdvCellControl cell,int columnIndex)
		{
			double width = base.GetArrangeWidth(cell, columnIndex);
			// For example, a base width of 120 with an offset of 40 gives 80, and an offset of 150
			// gives -30, which is then clamped to 0.
			if(columnIndex==0 && IsFirstVisibleColumnRealized)
				width -= EnsureFirstCellOffset();
			if(width<0)
				width = 0;
			return width;
		}
		
		protected override void HandleColumnRenderDataInvalidated(object sender, ColumnRenderDataInvidatedEventArgs e)
		{
			if (!ParentRow.IsConnected || ParentRow.CellDefinitions == null)
				return;
			base.HandleColumnRenderDataInvalidated(sender, e);
			if(e.Reason==ColumnRenderDataInvlidatedReason.ColumnPixelWidthChanged) {
				// Because && binds tighter than ||, the cache is reset when the column is null, or
				// when it is the first visible column and is not virtualized.
				if(e.Column == null || IsFirstVisibleColumn(e.Column) && !e.Column.IsColumnVirtualized)
					ResetFirstCellOffset();
			}
		}

		internal override void Connect(ColumnDefinitionCollection cellDefinitions) {
			// The cache is reset before connecting so that the offset is recomputed against the
			// new definitions.
			ResetFirstCellOffset();
			base.Connect(cellDefinitions);
		}

		internal override double GetRightBoundary()
		{
			AdvTabularControlPanel itemsHost = ParentRow.ParentTable.ItemsHost as AdvTabularControlPanel;
			if(itemsHost != null)
				return itemsHost.AvailableWidth + itemsHost.Margin.Left - EnsureFirstCellOffset();
			return base.GetRightBoundary();
		}

		private double EnsureFirstCellOffset() {
			if(double.IsNaN(_FirstCellOffset))
				CalculateFirstCellOffset();
			return _FirstCellOffset;
		}

		private void ResetFirstCellOffset() {
			_FirstCellOffset = double.NaN;
			InvalidateMeasure();
		}

		private void CalculateFirstCellOffset() {
			Grid parentGrid = Parent as Grid;
			// An early return leaves the cache NaN, so the next EnsureFirstCellOffset call tries
			// again.
			if(parentGrid == null || ParentRow==null || !ParentRow.IsConnected || ParentRow.CellDefinitions==null)
				return;
			ColumnDefinition firstCellColumn = ParentRow.CellDefinitions.FirstVisibleColumn;
			if (firstCellColumn==null)
				return;

			bool firstCellColumnIsVirtualized = firstCellColumn.IsColumnVirtualized;
			
			double availableWidthForFirstCellOffset = firstCellColumn.PixelWidth;
			if(double.IsNaN(availableWidthForFirstCellOffset))
				availableWidthForFirstCellOffset = double.PositiveInfinity;

			int row = Grid.GetRow(this);
			int column = Grid.GetColumn(this);
			double treeIndent = ((AdvTreeNode)ParentRow).TreeIndent;
			// There is one slot per grid column before this panel's own column, indexed by column
			// number.
			double[] columnPxSizes = new double[column];
			foreach(FrameworkElement child in parentGrid.Children) {
				// Only visible, single-span siblings on the same row and in an earlier column are
				// counted.
				if(child==this || child.Visibility==Visibility.Collapsed || Grid.GetRow(child)!=row || Grid.GetRowSpan(child)>1)
					continue;
				int childColumn = Grid.GetColumn(child);
				if(childColumn>=column)
					continue;
				if(Grid.GetColumnSpan(child)>1)
					continue;
				System.Windows.Controls.ColumnDefinition colDef = parentGrid.ColumnDefinitions[childColumn];
				double width;
				if(colDef.Width.IsAbsolute)
					width = colDef.Width.Value;
				else {
					if(!child.IsMeasureValid)
						child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
					width = child.DesiredSize.Width;
				}
				if(width == 0)
					continue;
				Point p = child.TranslatePoint(new Point(0, 0), ParentRow.ParentTable);

				// The room for a child is the first column's width minus the child's x position in
				// the table minus the right padding, floored at 0; a wider child in a
				// non-virtualized column is clipped to it.
				double availableWidth = Math.Max(0, availableWidthForFirstCellOffset - p.X - firstCellColumn.Padding.Right);
				if(!firstCellColumnIsVirtualized && availableWidth < width)
					child.Clip = new RectangleGeometry { Rect = new Rect(0, 0, availableWidth, ParentRow.ActualHeight) };
				else
					child.ClearValue(UIElement.ClipProperty);

				// Each column keeps the largest of its children's widths and its MinWidth.
				columnPxSizes[childColumn] = Math.Max(columnPxSizes[childColumn], Math.Max(width, colDef.MinWidth));
			}

			double cumulativeGridWidth = columnPxSizes.Sum();
			double sideLimit = treeIndent + cumulativeGridWidth;
			double maxGridLineWidth = firstCellColumn.ParentCollection.ShowGridLines ?  firstCellColumn.GridLineWidth : 0;
			// The offset is the smaller of indent plus sibling widths and the first column width
			// less the grid line; a negative or NaN result becomes 0.
			_FirstCellOffset = Math.Min(sideLimit, availableWidthForFirstCellOffset - maxGridLineWidth);
			if(_FirstCellOffset < 0 || double.IsNaN(_FirstCellOffset))
				_FirstCellOffset = 0;

			double diff = _FirstCellOffset - sideLimit;
			// Example: with an indent of 20, siblings of 30 and a column of 10, the sideLimit is
			// 50 and the offset 10; diff is -40, so the adjustment is min(40, 30) = 30 and the
			// margin becomes -30.
			double leftSideAdjustment = Math.Min(-diff, cumulativeGridWidth);
			if(leftSideAdjustment > 0)
				this.Margin = new Thickness(-leftSideAdjustment, 0, 0, 0);
			else
				ClearValue(MarginProperty);
			// Continuing the example, finalMove = min(0, -40 + 30) = -10; the transform flag is
			// true only when finalMove is negative.
			double finalMove = Math.Min(0, diff + leftSideAdjustment);
			TranslateTransform transform = this.GetTransform<TranslateTransform>(finalMove < 0);
			if(transform != null)
				transform.X = finalMove;
		}

		private void HandleVisualStyleChanged(object sender, EventArgs e) {
			if(ParentRow.IsConnected)
				ResetFirstCellOffset();
		}

		private bool IsFirstVisibleColumn(ColumnDefinition column)
		{
			// Returns true only when the column belongs to a collection and is that collection's
			// first visible column.
			return column.ParentCollection != null && column==column.ParentCollection.FirstVisibleColumn;
		}
	}
}
