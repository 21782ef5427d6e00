/*
 * Lays out the tree's rows and scrolls columns into view, clipping children to a margin-adjusted
 * slot and handling columns that belong to a nested column collection as well as the tree's own.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevComponents.WPF.Controls {
    [DesignTimeVisible(false)]
    public class VirtualizingTreePanel : AdvTabularControlPanel {
        protected override Geometry GetLayoutClip(Size layoutSlotSize) {
            var rect = new Rect(layoutSlotSize);
            var marg = this.Margin;
            rect.X = -marg.Left;
            // Example: a 200x100 slot with a margin of 10 on every side gives a clip at X -10, Y
            // 0, width 190, height 80; Math.Max keeps the sizes from going negative.
            rect.Width = Math.Max(0, rect.Width - marg.Right);
            rect.Height = Math.Max(0, rect.Height - marg.Bottom - marg.Top);
            return new RectangleGeometry {Rect = rect};
        }

        protected internal override double BringIntoView(ColumnDefinition column) {
            var tree = (AdvTree)this.Host;
            if (column.ParentCollection == tree.ColumnDefinitions) { return base.BringIntoView(column); }

            if (column.Pin != ColumnPin.NotPinned) { return 0; }

            var scroller = ((AdvTabularControl)this.Host).ScrollViewer ?? this.ScrollOwner;
            if (scroller == null) { return 0; }

            var x = 0D;
            var presenter = tree.GetFirstDescendent<ColumnsPresenter>(c => c.ColumnDefinitions == column.ParentCollection);

            if (presenter != null) {
                // This is the tree's origin in presenter coordinates: a presenter 40 px right of
                // the tree gives -40, so with a HorizontalOffset of 15 the final x is 55.
                x = tree.TranslatePoint(new Point(0, 0), presenter).X;
                // offset by the current horizontal scroll
                x = scroller.HorizontalOffset - x;
            }

            return this.BringIntoView(column, x, scroller);
        }
    }
}
