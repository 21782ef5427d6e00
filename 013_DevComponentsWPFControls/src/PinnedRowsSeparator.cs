/*
 * A styled separator next to pinned rows resizes the adjacent row from vertical drags of a thumb
 * in its template. Resizing is enabled only when that row is an AdvGridRow, through a one-way
 * binding to LockHeight reversed by a converter. A drag flips its sign for bottom pins, and while
 * growing it is capped by the height the item container manager reports as available. The
 * resulting height is clamped at the row's MinHeight and applied through UserSetHeight.
 */
namespace DevComponents.WPF.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.ComponentModel;

    [DesignTimeVisible(false)]
    public class PinnedRowsSeparator : Control
    {
        #region private members
        /// <summary>
        /// Backing field for AdjacentPinnedRow; drags are ignored while it is null.
        /// </summary>
        private AdvRowControl _AdjacentPinnedRow;
        public static readonly ComponentResourceKey BackgroundKey;
        public static readonly ComponentResourceKey BorderBrushKey;
        public static readonly ComponentResourceKey BorderThicknessKey;

        /// <summary>
        /// Side the separator serves; Top by default, while Bottom reverses the drag direction.
        /// </summary>
        public static readonly DependencyProperty PinProperty =
            DependencyProperty.Register("Pin", typeof(RowPin), typeof(PinnedRowsSeparator),
                                        new UIPropertyMetadata(RowPin.Top));


        #region internal properties

        /// <summary>
        /// Internal flag, false by default, driven by the reversed LockHeight binding or forced to
        /// false for rows that are not AdvGridRow.
        /// </summary>
        internal static readonly DependencyProperty IsResizeEnabledProperty =
            DependencyProperty.Register("IsResizeEnabled", typeof(bool), typeof(PinnedRowsSeparator),
                                        new UIPropertyMetadata(false));

        #endregion

        #endregion

        #region constructor

        static PinnedRowsSeparator()
        {
            BackgroundKey = new ComponentResourceKey(typeof(PinnedRowsSeparator), "BackgroundKey");
            BorderBrushKey = new ComponentResourceKey(typeof(PinnedRowsSeparator), "BorderBrushKey");
            BorderThicknessKey = new ComponentResourceKey(typeof(PinnedRowsSeparator), "BorderThicknessKey");
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PinnedRowsSeparator), new FrameworkPropertyMetadata(typeof(PinnedRowsSeparator)));
        }

        public PinnedRowsSeparator()
        {
            // The handler is registered for the routed Thumb.DragDeltaEvent, so any Thumb inside
            // the template can drive resizing.
            this.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(HandleThumbDragDelta));
        }
        #endregion

        #region public properties


        internal AdvRowControl AdjacentPinnedRow
        {
            get { return _AdjacentPinnedRow; }
            set
            {
                if (_AdjacentPinnedRow == value)
                    return;
                _AdjacentPinnedRow = value;
                // Only AdvGridRow carries LockHeight; any other row control, and null, turns
                // resizing off.
                if (_AdjacentPinnedRow is AdvGridRow)
                {
                    // The local value is cleared first so the binding is the only source of the
                    // value. A locked height turns resizing off.
                    ClearValue(IsResizeEnabledProperty);
                    this.Bind(IsResizeEnabledProperty, _AdjacentPinnedRow, AdvGridRow.LockHeightProperty, BindingMode.OneWay, ReverseBooleanConverter.Default);
                }
                else
                {
                    IsResizeEnabled = false;
                }
            }
        }
        public RowPin Pin
        {
            get { return (RowPin)GetValue(PinProperty); }
            set { SetCurrentValue(PinProperty, value); }
        }
        internal bool IsResizeEnabled
        {
            get { return (bool)GetValue(IsResizeEnabledProperty); }
            set { SetCurrentValue(IsResizeEnabledProperty, value); }
        }
        #endregion
        #region event handlers

        private void HandleThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            if (AdjacentPinnedRow == null)
                return;
            double change = e.VerticalChange;
            // For a bottom pin, dragging up grows the row, so a VerticalChange of -15 becomes +15.
            if (Pin == RowPin.Bottom)
                change = -change;
            // The cap applies only when the row grows and already has a laid-out height: with 30
            // available and a change of 50, the change becomes 30.
            if (change > 0 && AdjacentPinnedRow.ActualHeight > 0)
            {
                TabularControlItemContainerManager cm = AdjacentPinnedRow.ParentTable.ItemContainerManager as TabularControlItemContainerManager;
                if (cm != null)
                {
                    double available = cm.GetAvailableHeight();
                    if (available - change < 0)
                        change = available;
                }
            }
            // The height never drops below MinHeight: ActualHeight 40, change -30 and MinHeight 20
            // give 20, not 10.
            double height = Math.Max(AdjacentPinnedRow.MinHeight, AdjacentPinnedRow.ActualHeight + change);
            AdjacentPinnedRow.UserSetHeight(height);
        }
        #endregion
    }
}
