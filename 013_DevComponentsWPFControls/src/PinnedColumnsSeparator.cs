/*
 * A styled separator sits beside pinned columns and resizes them when its template's thumb is
 * dragged. Assigning an adjacent pinned column binds IsResizeEnabled one-way to that column's
 * AllowColumnResize. For left pins, the column's own grid line is hidden while the separator
 * shows. IsVisibleChanged hides or restores that line again and raises the column's pixel-width
 * change. Horizontal drag deltas become pixel widths, either for the adjacent column alone or
 * spread across every visible, resizable star column with the same pin.
 */
namespace DevComponents.WPF.Controls
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.ComponentModel;

    [DesignTimeVisible(false)]
    public class PinnedColumnsSeparator : Control
    {
        #region private members

        #region internal properties

        /// <summary>
        /// Internal flag, false by default, fed by a one-way binding from the adjacent column's
        /// AllowColumnResize and forced back to false when no column is attached.
        /// </summary>
        internal static readonly DependencyProperty IsResizeEnabledProperty =
            DependencyProperty.Register("IsResizeEnabled", typeof(bool), typeof(PinnedColumnsSeparator),
                                        new UIPropertyMetadata(false));

        #endregion

        /// <summary>
        /// Backing field for AdjacentPinnedColumn; while it is null, drags and visibility changes
        /// do nothing.
        /// </summary>
        private ColumnDefinition _AdjacentPinnedColumn;
        public static readonly ComponentResourceKey BackgroundKey;
        public static readonly ComponentResourceKey BorderBrushKey;
        public static readonly ComponentResourceKey BorderThicknessKey;

        /// <summary>
        /// Side the separator serves; Left by default, while Right reverses the drag direction and
        /// leaves grid lines alone.
        /// </summary>
        public static readonly DependencyProperty PinProperty =
            DependencyProperty.Register("Pin", typeof(ColumnPin), typeof(PinnedColumnsSeparator),
                                        new UIPropertyMetadata(ColumnPin.Left));

        #endregion

        #region static methods

        static PinnedColumnsSeparator()
        {
            BackgroundKey = new ComponentResourceKey(typeof(PinnedColumnsSeparator), "BackgroundKey");
            BorderBrushKey = new ComponentResourceKey(typeof(PinnedColumnsSeparator), "BorderBrushKey");
            BorderThicknessKey = new ComponentResourceKey(typeof(PinnedColumnsSeparator), "BorderThicknessKey");
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PinnedColumnsSeparator), new FrameworkPropertyMetadata(typeof(PinnedColumnsSeparator)));
        }

        #endregion

        #region constructor

        public PinnedColumnsSeparator()
        {
            // The handler is registered for the routed Thumb.DragDeltaEvent, so a Thumb anywhere
            // inside the template drives resizing without a direct reference to it.
            this.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(HandleThumbDragDelta));
            this.IsVisibleChanged += (a, b) =>
            {
                if (AdjacentPinnedColumn == null)
                    return;

                //do this only for Pin = ColumnPin.Left since for the right the separator is inside and will take
                //its own space (like there was a separator column)
                if (Pin == ColumnPin.Left)
                {
                    // The separator takes the place of the column's grid line: a shown separator
                    // collapses the line and a hidden one brings it back.
                    AdjacentPinnedColumn.GridLineVisibility = IsVisible ? Visibility.Collapsed : Visibility.Visible;
                }

                // Raised for both pin sides, after any grid line change.
                AdjacentPinnedColumn.RaisePixelWidthChanged();
            }
            ;
        }

        #endregion

        #region public properties

        internal ColumnDefinition AdjacentPinnedColumn
        {
            get { return _AdjacentPinnedColumn; }
            set
            {
                if (_AdjacentPinnedColumn == value)
                    return;
                // Before switching columns, the old column's collection restores that column's
                // grid line and its resize binding is cleared, so nothing of the old column
                // remains tied to this separator.
                if (_AdjacentPinnedColumn != null && _AdjacentPinnedColumn.ParentCollection != null)
                {
                    _AdjacentPinnedColumn.ParentCollection.EnsureColumnGridLineVisibility(_AdjacentPinnedColumn);
                    ClearValue(IsResizeEnabledProperty);
                }
                _AdjacentPinnedColumn = value;
                if (_AdjacentPinnedColumn != null)
                {
                    this.Bind(IsResizeEnabledProperty, _AdjacentPinnedColumn, ColumnDefinition.AllowColumnResizeProperty, BindingMode.OneWay);

                    // This reads the Visibility property, not IsVisible, so a separator marked
                    // Visible that is not yet shown still collapses the line.
                    if(Pin == ColumnPin.Left && this.Visibility==Visibility.Visible)
                        //do this only for Pin = ColumnPin.Left since for the right the separator is inside and will take
                        //its own space (like there was a separator column)
                        _AdjacentPinnedColumn.GridLineVisibility = Visibility.Collapsed;
                }
                else
                {
                    IsResizeEnabled = false;
                }
            }
        }

        internal bool IsResizeEnabled
        {
            get { return (bool)GetValue(IsResizeEnabledProperty); }
            set { SetCurrentValue(IsResizeEnabledProperty, value); }
        }

        public ColumnPin Pin
        {
            get { return (ColumnPin)GetValue(PinProperty); }
            set { SetCurrentValue(PinProperty, value); }
        }

        #endregion
        #region private methods

        private void HandleThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            // Drags are ignored when no column is attached or that column forbids resizing.
            if (AdjacentPinnedColumn == null || !AdjacentPinnedColumn.AllowColumnResize)
                return;

            double change = e.HorizontalChange;
            if (change == 0)
                return;
            // For a right pin, dragging left widens the column, so the sign flips: a
            // HorizontalChange of -10 becomes +10.
            if (Pin == ColumnPin.Right)
                change = -change;

            // Growth is capped by the scroll viewer's viewport: with a viewport of 50 and a change
            // of 80, the change becomes 50; a viewport of 0 or less ends the drag.
            if (change > 0 && AdjacentPinnedColumn.ParentCollection != null)
            {
                AdvTabularControl tabularControl = AdjacentPinnedColumn.ParentCollection.Parent as AdvTabularControl;
                if (tabularControl != null)
                {
                    if (tabularControl.ScrollViewer != null && (tabularControl.ScrollViewer.ViewportWidth - change) <= 0)
                    {
                        change = tabularControl.ScrollViewer.ViewportWidth;
                        if (change <= 0)
                            return;
                    }
                }
            }

            var width = AdjacentPinnedColumn.Width;
            // Star-sized widths spread the change over all matching star columns in proportion to
            // their star values: 1* and 3* with a change of 40 get +10 and +30.
            if (width.IsStar && AdjacentPinnedColumn.ParentCollection != null)
            {
                var pinOrderedColumns = AdjacentPinnedColumn.ParentCollection.PinOrderedColumns;
                //do an adornment change per each column will raise big performance issues when there
                //are many columns. do it manually.
                var availabeCols =
                    pinOrderedColumns.Where(c => (c.Pin == Pin && (c.Width.IsStar && c.Visibility == Visibility.Visible) && c.AllowColumnResize)).ToArray
                        ();
                var sumW = availabeCols.Sum(c => c.Width.Value);
                foreach (var c in availabeCols)
                {
                    double columnChange = change * (c.Width.Value / sumW);
                    // Each new pixel width is clamped at 0, so a shrinking drag never yields a
                    // negative width.
                    c.UserSetPixelWidth(Math.Max(0, c.PixelWidth + columnChange));
                }
            }
            else
            {
                // For a fixed or auto width, only the adjacent column changes: 100 pixels with a
                // change of -150 ends at 0.
                AdjacentPinnedColumn.UserSetPixelWidth(Math.Max(0, AdjacentPinnedColumn.PixelWidth + change));
            }

            
        }

        #endregion
    }
}
