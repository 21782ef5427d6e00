/*
 * Implements one cell of a table row in WPF: it hosts an editor from its template, tracks
 * selection, editing, dirty and highlight state, and shows each state as a visual state. A parent
 * row calls Connect to attach the cell to a column definition and the row's data context. Connect
 * binds the cell's properties one-way to the definition and sets up the Content binding, and
 * Disconnect detaches the cell again. Mouse-down and mouse-up class handlers send clicks to
 * HandleClick, which either starts an edit or passes the click to the table's selection logic. A
 * nested static helper captures the mouse to extend a selection by dragging and auto-scrolls at
 * the viewport edges. Editor events feed IsEditing and IsDirty, and CommitPendingChanges pushes
 * Content back through its binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.TextFormatting;
using System.Windows.Input;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents an individual cell in a confluence.
    /// </summary>
    [TemplateVisualState(GroupName = "SelectionStates", Name = "InactiveSelected")]
    [TemplateVisualState(GroupName = "SelectionStates", Name = "Selected")]
    [TemplateVisualState(GroupName = "SelectionStates", Name = "SelectedByColumn")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Disabled")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Normal")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Highlighted")]
    [System.ComponentModel.DesignTimeVisible(false)]
    [TemplateVisualState(GroupName = "SelectionStates", Name = "Unselected")]
    public class AdvCellControl : ContentControl
    {
        #region Nested Types

        /// <summary>
        /// Contains logic for selecting by dragging.
        /// </summary>
        static class SelectionExtenderHelper
        {
            #region Private Fields

            /// <summary>
            /// The cell that holds mouse capture during a drag-select. Because the field is static,
            /// a non-null value blocks any other cell from starting a second drag until capture is
            /// lost.
            /// </summary>
            static AdvCellControl _PivotCell;

            #endregion

            #region Internal Methods

            /// <summary>
            /// Starts a drag-select from the given cell. It returns false when a drag is already
            /// running, when the cell has no row or table, when the row is pinned, or when the
            /// table refuses to extend the selection to an unselected cell. Otherwise it returns
            /// true, and it attaches the drag handlers only if the cell obtains mouse capture.
            /// </summary>
            public static bool ExtendSelection(AdvCellControl pivotCell)
            {
                if (_PivotCell != null)
                    return false;

                // Only unpinned rows take part in drag selection; the same rule is applied again
                // to each cell under the pointer during the drag.
                if (pivotCell.ParentRow == null || pivotCell.ParentRow.ParentTable == null || pivotCell.ParentRow.Pin != RowPin.NotPinned)
                    return false;

                // An already selected pivot skips the table call, so pressing on a selected cell
                // keeps the existing selection as the anchor for the drag.
                if (!pivotCell.IsSelected && !pivotCell.ParentRow.ParentTable.ExtendSelection(pivotCell))
                    return false;

                // Capture routes every later mouse move to the pivot cell, even when the pointer
                // leaves the cell or the table. That lets the MouseMove handler keep hit-testing
                // other cells.
                if (pivotCell.CaptureMouse())
                {
                    pivotCell.MouseMove += pivotCell_MouseMove;
                    pivotCell.MouseUp += pivotCell_MouseUp;
                    pivotCell.LostMouseCapture += pivotCell_LostMouseCapture;
                    // Set only after capture succeeds, so a failed capture leaves no drag in
                    // progress.
                    _PivotCell = pivotCell;
                }
                return true;
            }

            /// <summary>
            /// Each move while captured recomputes the target cell, so the selection follows the
            /// pointer continuously.
            /// </summary>
            static void pivotCell_MouseMove(object sender, MouseEventArgs e)
            {
                AdvCellControl.SelectionExtenderHelper.ExtendSelection(e);
            }

            /// <summary>
            /// Releasing capture raises LostMouseCapture, and that handler does all the cleanup;
            /// mouse-up therefore ends the drag indirectly.
            /// </summary>
            static void pivotCell_MouseUp(object sender, MouseEventArgs e)
            {
                UIElement snd = (UIElement)sender;
                snd.ReleaseMouseCapture();
            }

            /// <summary>
            /// Also runs when capture is lost for reasons other than mouse-up. It unhooks all three
            /// handlers and clears the pivot so a new drag can start.
            /// </summary>
            static void pivotCell_LostMouseCapture(object sender, MouseEventArgs e)
            {
                UIElement snd = (UIElement)sender;
                snd.MouseMove -= pivotCell_MouseMove;
                snd.MouseUp -= pivotCell_MouseUp;
                snd.LostMouseCapture -= pivotCell_LostMouseCapture;
                _PivotCell = null;
            }

            static void ExtendSelection(MouseEventArgs e)
            {
                // Positions are measured against the scroll viewer when the table has one,
                // otherwise against the table itself, so that they compare with the viewport sizes
                // used below.
                var container = _PivotCell.ParentRow.ParentTable.ScrollViewer ?? (UIElement)_PivotCell.ParentRow.ParentTable;

                Point pos = e.GetPosition(container);
                // Auto-scroll uses the raw position before clamping, so dragging past an edge
                // keeps scrolling while the hit test below still finds an edge cell.
                AutoScrollForExtendedSelection(pos);

                // Clamps Y into the range 5 to ViewportHeight so the hit test lands on a visible
                // row. For example, a pointer at Y = -30 is tested at Y = 5.
                if (pos.Y < 5)
                    pos.Y = 5;
                else if (pos.Y > _PivotCell.ParentRow.ParentTable.ViewportHeight)
                    pos.Y = _PivotCell.ParentRow.ParentTable.ViewportHeight;

                // The left bound is 5 plus the difference between ViewportWidth and
                // AdjustedViewportWidth, so that strip is skipped. For example, with widths 500
                // and 440 the lowest tested X is 65, and X above 500 is tested at 500.
                if (pos.X < 5 + (_PivotCell.ParentRow.ParentTable.ViewportWidth - _PivotCell.ParentRow.ParentTable.AdjustedViewportWidth))
                    pos.X = 5 + (_PivotCell.ParentRow.ParentTable.ViewportWidth - _PivotCell.ParentRow.ParentTable.AdjustedViewportWidth);
                else if (pos.X > _PivotCell.ParentRow.ParentTable.ViewportWidth)
                    pos.X = _PivotCell.ParentRow.ParentTable.ViewportWidth;

                // Finds the cell under the clamped point. When the point falls on a gap or on a
                // non-cell element, no cell is returned and the selection is left unchanged.
                var cell = container.HitTestForOne<AdvCellControl>(pos);
                if (cell != null)
                {
                    // Cells in pinned rows never become the far end of a drag selection.
                    if (cell.ParentRow.Pin == RowPin.NotPinned)
                    {
                        _PivotCell.ParentRow.ParentTable.ExtendSelection(cell);
                    }
                }
                // Marked handled even when no cell was hit, so mouse moves during a drag do not
                // reach other handlers.
                e.Handled = true;
            }

            /// <summary>
            /// Scrolls in both directions from one pointer position. Without a scroll viewer the
            /// table cannot scroll, so nothing happens.
            /// </summary>
            static void AutoScrollForExtendedSelection(Point pos)
            {
                var sv = _PivotCell.ParentRow.ParentTable.ScrollViewer;
                if (sv == null)
                    return;

                AutoScrollVertical(pos.Y, sv);
                AutoScrollHorizontal(pos.X, sv);
            }

            /// <summary>
            /// Scrolls vertically when the pointer is within threshold of the top or bottom edge.
            /// The threshold is 20 or half the pivot cell's height, whichever is larger, and the
            /// scroll amount is how far the pointer is into that band. For example, with a 30-high
            /// cell the threshold is 20; at Y = 5 the offset is -15, and with a 400 viewport at Y =
            /// 390 it is +10.
            /// </summary>
            static void AutoScrollVertical(double pos, ScrollViewer scrollViewer)
            {
                double offsetY = 0;
                double threshold = Math.Max(20, _PivotCell.RenderSize.Height * 0.5);
                double viewportHeight = _PivotCell.ParentRow.ParentTable.ViewportHeight;
                if (pos < threshold)
                    offsetY = -threshold + pos;
                else if (viewportHeight - threshold < pos)
                    offsetY = pos - viewportHeight + threshold;

                if (offsetY != 0)
                {
                    // With logical units the scroll offset is in items rather than pixels, so the
                    // pixel distance is scaled by the ratio of the scroll viewer's viewport to the
                    // table's. For example, a 20-item viewport over 400 pixels turns +10 pixels
                    // into +0.5.
                    if (_PivotCell.ParentRow.ParentTable.VerticalScrollUnitsAreLogical)
                        offsetY *= scrollViewer.ViewportHeight / viewportHeight;

                    // The target offset is computed now from the current offset, and the scroll
                    // call is queued on the dispatcher with a 20 ms delay rather than run inside
                    // the mouse handler.
                    _PivotCell.Dispatcher.ScheduleInvoke(
                            TimeSpan.FromMilliseconds(20),
                            new Action<double>(scrollViewer.ScrollToVerticalOffset),
                            scrollViewer.VerticalOffset + offsetY
                            );
                }
            }

            /// <summary>
            /// Same scheme as vertical scrolling, with a threshold of 20 or 15% of the cell's
            /// width. The left band also includes the width difference used when clamping. For
            /// example, with ViewportWidth 500, AdjustedViewportWidth 440 and a threshold of 30, X
            /// = 70 scrolls by -20 and X = 490 scrolls by +10.
            /// </summary>
            static void AutoScrollHorizontal(double pos, ScrollViewer scrollViewer)
            {
                double offsetX = 0;
                var threshold = Math.Max(20, _PivotCell.RenderSize.Width * 0.15);
                if (pos < threshold + (_PivotCell.ParentRow.ParentTable.ViewportWidth - _PivotCell.ParentRow.ParentTable.AdjustedViewportWidth))
                    offsetX = -(threshold + (_PivotCell.ParentRow.ParentTable.ViewportWidth - _PivotCell.ParentRow.ParentTable.AdjustedViewportWidth)) + pos;
                else if (_PivotCell.ParentRow.ParentTable.ViewportWidth - threshold < pos)
                    offsetX = pos - (_PivotCell.ParentRow.ParentTable.ViewportWidth - threshold);

                // Zero means the pointer is outside both edge bands, so nothing is queued.
                if (offsetX != 0)
                {
                    _PivotCell.Dispatcher.ScheduleInvoke(
                            TimeSpan.FromMilliseconds(20),
                            new Action<double>(scrollViewer.ScrollToHorizontalOffset),
                            scrollViewer.HorizontalOffset + offsetX
                            );
                }
            }

            #endregion
        }

        /// <summary>
        /// Specifies the cell selection state.
        /// </summary>
        protected internal enum CellSelectionState : int
        {
            /// <summary>
            /// Cell/Row is unselected.
            /// </summary>
            Unselected,

            /// <summary>
            /// Cell/Row is selected.
            /// </summary>
            Selected,

            /// <summary>
            /// Cell/Row is selected but is not active.
            /// </summary>
            SelectedInactive,

            /// <summary>
            /// Cell is selected because it's column is selected.
            /// </summary>
            SelectedByColumn
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Registers the default style key, mouse class handlers, the error adorner and the
        /// IsEditing change callback once for the type.
        /// </summary>
        static AdvCellControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvCellControl), new FrameworkPropertyMetadata(typeof(AdvCellControl)));
            // The final true registers for already-handled events too, so the cell sees mouse-up
            // even when a child such as the editor handled it; SelectOnHandledMouseEventInternal
            // then decides whether to act.
            EventManager.RegisterClassHandler(typeof(AdvCellControl), UIElement.MouseUpEvent, new MouseButtonEventHandler(HandleMouseUp), true);
            // Also receives handled mouse-down events; whether the cell acts is decided inside
            // HandleMouseDown.
            EventManager.RegisterClassHandler(typeof(AdvCellControl), UIElement.MouseDownEvent, new MouseButtonEventHandler(HandleMouseDown), true);
            ValidationErrorAdorner.RegisterClassErrorAdorner(typeof(AdvCellControl));
            // IsEditing is read-only and shared with EditingContentControl, so the override needs
            // that type's property key. The callback updates the visual state and raises
            // IsEditingChanged.
            IsEditingProperty.OverrideMetadata(typeof(AdvCellControl),
                new UIPropertyMetadata(false, (s, e) => ((AdvCellControl)s).HandleIsEditingChanged()),
                EditingContentControl.IsEditingPropertyKey);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdvCellControl"/> class.
        /// </summary>
        public AdvCellControl()
        {
            // Only switches between Normal and Disabled; the Highlighted state is restored by
            // GoToCommonState the next time IsHighlighted changes.
            IsEnabledChanged += (s, e) => VisualStateManager.GoToState(this, IsEnabled ? "Normal" : "Disabled", true);
        }

        #endregion

        #region Public Events

        public event RoutedEventHandler Selected
        {
            add { AddHandler(SelectedEvent, value); }
            remove { RemoveHandler(SelectedEvent, value); }
        }

        public event RoutedEventHandler Unselected
        {
            add { AddHandler(UnselectedEvent, value); }
            remove { RemoveHandler(UnselectedEvent, value); }
        }

        /// <summary>
        /// A handler that marks this event handled vetoes selection: the IsSelected coercion then
        /// turns a requested true into false.
        /// </summary>
        public event RoutedEventHandler BeforeSelected
        {
            add { AddHandler(BeforeSelectedEvent, value); }
            remove { RemoveHandler(BeforeSelectedEvent, value); }
        }

        /// <summary>
        /// A handler that marks this event handled cancels BeginEdit, which then returns false.
        /// </summary>
        public event RoutedEventHandler EditBeginning
        {
            add { AddHandler(EditBeginningEvent, value); }
            remove { RemoveHandler(EditBeginningEvent, value); }
        }

        public event RoutedEventHandler EditCommitted
        {
            add { AddHandler(EditCommittedEvent, value); }
            remove { RemoveHandler(EditCommittedEvent, value); }
        }

        public event RoutedEventHandler IsDirtyChanged
        {
            add { AddHandler(IsDirtyChangedEvent, value); }
            remove { RemoveHandler(IsDirtyChangedEvent, value); }
        }

        public event RoutedEventHandler IsEditingChanged
        {
            add { AddHandler(IsEditingChangedEvent, value); }
            remove { RemoveHandler(IsEditingChangedEvent, value); }
        }

        public event RoutedEventHandler EditCanceled
        {
            add { AddHandler(EditCanceledEvent, value); }
            remove { RemoveHandler(EditCanceledEvent, value); }
        }

        #endregion

        #region Public Dependency Properties

        /// <summary>
        /// All cell events use bubble routing, so a row or table can handle them for every cell it
        /// contains.
        /// </summary>
        public static readonly RoutedEvent SelectedEvent =
            EventManager.RegisterRoutedEvent("Selected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvCellControl));

        public static readonly RoutedEvent UnselectedEvent =
            EventManager.RegisterRoutedEvent("Unselected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvCellControl));

        public static readonly RoutedEvent BeforeSelectedEvent =
            EventManager.RegisterRoutedEvent("BeforeSelected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvCellControl));

        public static readonly RoutedEvent EditBeginningEvent =
            EventManager.RegisterRoutedEvent("EditBeginning", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvCellControl));

        public static readonly RoutedEvent EditCommittedEvent =
            EventManager.RegisterRoutedEvent("EditCommitted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvCellControl));

        public static readonly RoutedEvent IsDirtyChangedEvent =
            EventManager.RegisterRoutedEvent("IsDirtyChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvCellControl));

        public static readonly RoutedEvent IsEditingChangedEvent =
            EventManager.RegisterRoutedEvent("IsEditingChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvCellControl));

        public static readonly RoutedEvent EditCanceledEvent =
            EventManager.RegisterRoutedEvent("EditCanceled", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvCellControl));

        /// <summary>
        /// By default typing, or clicking a cell that is already selected (or whose row is
        /// selected), starts an edit; see CanBeginEdit.
        /// </summary>
        public static readonly DependencyProperty BeginEditTriggerModeProperty =
            DependencyProperty.Register("BeginEditTriggerMode", typeof(BeginEditTriggerMode), typeof(AdvCellControl),
            new UIPropertyMetadata(BeginEditTriggerMode.ClickOrKeyDownSelected));

        /// <summary>
        /// Read-only; only Connect assigns it, so the column definition changes only through a
        /// reconnect.
        /// </summary>
        private static readonly DependencyPropertyKey _CellDefinitionPropertyKey =
            DependencyProperty.RegisterReadOnly("CellDefinition", typeof(ColumnDefinition), typeof(AdvCellControl),
                new UIPropertyMetadata(null));
        public static readonly DependencyProperty CellDefinitionProperty = _CellDefinitionPropertyKey.DependencyProperty;


        /// <summary>
        /// Press selects on mouse-down and Release selects on mouse-up; see HandleMouseDown and
        /// HandleMouseUp.
        /// </summary>
        public static readonly DependencyProperty ClickModeProperty =
            DependencyProperty.Register("ClickMode", typeof(ClickMode), typeof(AdvCellControl),
            new FrameworkPropertyMetadata(ClickMode.Press));

        /// <summary>
        /// When set, it is copied to the editor's EditingTemplate at the start of each edit.
        /// </summary>
        public static readonly DependencyProperty EditTemplateProperty =
            DependencyProperty.Register("EditTemplate", typeof(ControlTemplate), typeof(AdvCellControl),
              new PropertyMetadata(null, null));

        public static readonly DependencyProperty EditorStyleProperty =
            DependencyProperty.Register("EditorStyle", typeof(Style), typeof(AdvCellControl),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Read-only and changed only inside this class; each change raises the IsDirtyChanged
        /// routed event.
        /// </summary>
        private static readonly DependencyPropertyKey _IsDirtyPropertyKey =
            DependencyProperty.RegisterReadOnly("IsDirty", typeof(bool), typeof(AdvCellControl),
            new UIPropertyMetadata(false, (s, e) => ((AdvCellControl)s).HandleIsDirtyChanged()));
        public static readonly DependencyProperty IsDirtyProperty = _IsDirtyPropertyKey.DependencyProperty;

        /// <summary>
        /// Each change subscribes to or unsubscribes from the editor's events, so editor activity
        /// is ignored while the cell is not editable.
        /// </summary>
        public static readonly DependencyProperty IsEditableProperty =
           DependencyProperty.Register("IsEditable", typeof(bool), typeof(AdvCellControl),
            new PropertyMetadata(false, (s, e) => ((AdvCellControl)s).SetupEditorEventHandlers()));

        /// <summary>
        /// Shares the editor type's IsEditing property; writes must use
        /// EditingContentControl.IsEditingPropertyKey because the property is read-only.
        /// </summary>
        public static readonly DependencyProperty IsEditingProperty = EditingContentControl.IsEditingProperty.AddOwner(typeof(AdvCellControl));

        /// <summary>
        /// Each change re-evaluates the Normal, Highlighted and Disabled visual state.
        /// </summary>
        public static readonly DependencyProperty IsHighlightedProperty =
            DependencyProperty.Register("IsHighlighted", typeof(bool), typeof(AdvCellControl),
            new UIPropertyMetadata(false, (s, e) => ((AdvCellControl)s).GoToCommonState()));

        public static readonly DependencyProperty IsSelectableProperty =
            DependencyProperty.Register("IsSelectable", typeof(bool), typeof(AdvCellControl),
            new PropertyMetadata(true));

        /// <summary>
        /// The coercion callback runs before the change callback. A request for true is coerced to
        /// false when the cell or its row is not selectable, or when a BeforeSelected handler marks
        /// the event handled. Requests for false always pass through unchanged.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(AdvCellControl),
            new UIPropertyMetadata(false, (s, e) => ((AdvCellControl)s).HandleIsSelectedChanged((bool)e.NewValue), 
            (s, v) => 
                { 
                    if((bool)v)
                    {
                        var cell = (AdvCellControl)s;
                        if(!cell.IsSelectableInternal)
                            return false;

                        if(cell.FireBeforeSelected())
                            return false;
                    }
                    return v; 
                }));

        /// <summary>
        /// Derived from IsSelected, the column's selection and table activity by
        /// EnsureSelectionState; each change switches the visual state and the IsActiveChanged
        /// subscription.
        /// </summary>
        private static readonly DependencyPropertyKey _SelectionStatePropertyKey =
            DependencyProperty.RegisterReadOnly("SelectionState", typeof(CellSelectionState), typeof(AdvCellControl),
            new PropertyMetadata(CellSelectionState.Unselected, (s, e) => ((AdvCellControl)s).HandleSelectionStateChanged((CellSelectionState)e.OldValue, (CellSelectionState)e.NewValue)));
        internal static readonly DependencyProperty SelectionStateProperty = _SelectionStatePropertyKey.DependencyProperty;

        /// <summary>
        /// Defaults to true; OnApplyTemplate binds it to the parent row's value when the cell has
        /// none of its own.
        /// </summary>
        public static readonly DependencyProperty SelectOnHandledMouseEventProperty = DependencyProperty.Register(
            "SelectOnHandledMouseEvent", typeof(bool), typeof(AdvCellControl), new UIPropertyMetadata(true));

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the editor.
        /// </summary>
        public EditingContentControl Editor { get; private set; }

        /// <summary>
        /// Gets the parent row.
        /// </summary>
        public AdvRowControl ParentRow { get; private set; }

        /// <summary>
        /// Gets the index of this instance in the parent row.
        /// </summary>
        internal int IndexInRow
        {
            // Returns -1 while the cell is disconnected or has no definition; otherwise it returns
            // the definition's index in its parent collection.
            get
            {
                if (!IsConnected || CellDefinition == null)
                    return -1;

                return CellDefinition.IndexInParent;
            }
        }

        /// <summary>
        /// Gets a value indicating is this instance is connected to it's parent control.
        /// </summary>
        public bool IsConnected
        {
            get { return _IsConnected; }
            // Keeps the editor's IsDisconnected flag the inverse of this flag, so the editor also
            // knows when the cell leaves its row.
            private set
            {
                _IsConnected = value;
                if (Editor != null)
                    Editor.IsDisconnected = !value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the instance is preparing and not ready for anything to occur.
        /// </summary>
        protected bool IsConnecting { get; set; }

        /// <summary>
        /// Gets or sets when to trigger edit mode.
        /// </summary>
        public BeginEditTriggerMode BeginEditTriggerMode
        {
            get { return (BeginEditTriggerMode)GetValue(BeginEditTriggerModeProperty); }
            set { SetValue(BeginEditTriggerModeProperty, value); }
        }

        /// <summary>
        /// Gets the column definition of this instance.
        /// </summary>
        public ColumnDefinition CellDefinition
        {
            get { return (ColumnDefinition)GetValue(CellDefinitionProperty); }
            private set { SetValue(_CellDefinitionPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets when the Click event is raised.
        /// </summary>
        public ClickMode ClickMode
        {
            get { return (ClickMode)GetValue(ClickModeProperty); }
            set { SetValue(ClickModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the cell content template.
        /// </summary>
        public ControlTemplate EditTemplate
        {
            get { return (ControlTemplate)GetValue(EditTemplateProperty); }
            // SetCurrentValue keeps any one-way binding from the column definition in place; the
            // setters that use SetValue replace such a binding with a local value.
            set { SetCurrentValue(EditTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the cell editor style.
        /// </summary>
        public Style EditorStyle
        {
            get { return (Style)GetValue(EditorStyleProperty); }
            set { SetCurrentValue(EditorStyleProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether an edit has occurred.
        /// </summary>
        public bool IsDirty
        {
            get { return (bool)GetValue(IsDirtyProperty); }
            private set { SetValue(_IsDirtyPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the cell is editable.
        /// </summary>
        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether the cell is currently being edited.
        /// </summary>
        public bool IsEditing
        {
            get { return (bool)GetValue(IsEditingProperty); }
            private set { SetValue(EditingContentControl.IsEditingPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating if the cell should be highlighted.
        /// </summary>
        public bool IsHighlighted
        {
            get { return (bool)GetValue(IsHighlightedProperty); }
            // SetCurrentValue leaves any binding or style trigger on IsHighlighted intact while
            // hover changes the current value.
            set { SetCurrentValue(IsHighlightedProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this cell can be selected.
        /// </summary>
        public bool IsSelectable
        {
            get { return (bool)GetValue(IsSelectableProperty); }
            set { SetValue(IsSelectableProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the cell is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            // The value goes through the coercion callback, so setting true on an unselectable
            // cell, or one vetoed by BeforeSelected, leaves it false.
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// Gest the element's selection state.
        /// </summary>
        protected internal CellSelectionState SelectionState
        {
            get { return (CellSelectionState)GetValue(SelectionStateProperty); }
            private set { SetValue(_SelectionStatePropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether cell should be selected if the MouseDown event is marked as Handled when it is received.
        /// </summary>
        [System.ComponentModel.Description("Determines whether the cell should be selected in the case where the mouse down event is marked as Handled at the time it is recieved.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Behavior")]
        public bool SelectOnHandledMouseEvent
        {
            get { return (bool)GetValue(SelectOnHandledMouseEventProperty); }
            set { SetValue(SelectOnHandledMouseEventProperty, value); }
        }

        /// <summary>
        /// Editing by row makes the cell act on mouse events that are already handled, whatever the
        /// public property says. ParentRow must be set when this is read.
        /// </summary>
        private bool SelectOnHandledMouseEventInternal
        {
            get 
            {
                return SelectOnHandledMouseEvent || ParentRow.IsByRowEditingEnabled;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Begins an edit if <see cref="IsEditable" /> is true and the cell is not <see cref="IsEditing" />.
        /// </summary>
        /// <param name="initialValue">Value to initialize edit editor with.</param>
        /// <returns>true if not <see cref="IsEditing" />; otherwise, false.</returns>
        public bool BeginEdit(object initialValue = null)
        {
            // Fails when the template has no editor or the cell is not editable. A cell that is
            // already editing still returns true.
            if (Editor == null || !IsEditable)
                return false;

            if (IsEditing)  // already editing.  Begin edit still considered success.
                return true;

            // Raised before any template change, so a handler that cancels the edit leaves the
            // editor as it was.
            RoutedEventArgs args = new RoutedEventArgs(EditBeginningEvent, this);
            OnEditBeginning(args);
            if (args.Handled)
                return false;

            // Clear out any previously set custom template so that 
            // re-application of default style and style trigger
            // can ensure the appropriate template is set.
            Editor.ClearValue(EditingContentControl.EditingTemplateProperty);
            // A cell-level edit template is set locally and wins; otherwise the editor's style
            // supplies the template after the clear above.
            if (EditTemplate != null)
                Editor.EditingTemplate = EditTemplate;
            // The final result comes from the editor, which decides whether edit mode is actually
            // entered.
            return Editor.BeginEdit(initialValue);
        }

        /// <summary>
        /// Cancels the current edit.
        /// </summary>
        public void CancelEdit()
        {
            // Does nothing unless the cell is editing, so repeated calls are harmless and raise no
            // extra EditCanceled.
            if (!IsEditing)
                return;

            // The editor drops its edit first; ClearPendingChanges then reverts the cell's
            // Content, and only after that is EditCanceled raised.
            if (Editor != null)
                Editor.EndEdit(EditEndingAction.Cancel);
            ClearPendingChanges();

            OnEditCanceled();

            // With the GotFocus trigger, a focused cell goes straight back into edit mode. The
            // edit is queued at ContextIdle, and the conditions are checked again because focus
            // may move before it runs.
            if (IsKeyboardFocusWithin && BeginEditTriggerMode == BeginEditTriggerMode.GotFocus)
            {
                Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() =>
                {
                    if (IsKeyboardFocusWithin && BeginEditTriggerMode == BeginEditTriggerMode.GotFocus)
                        BeginEdit();
                }));
            }
        }

        /// <summary>
        /// Commits the current edit.
        /// </summary>
        /// <param name="exitEditingMode">True to exit edit mode after committing edit; otherwise false.</param>
        public void CommitEdit(bool exitEditingMode)
        {
            // Only a connected cell with an editor that is editing or holds unsaved changes is
            // committed.
            if (Editor == null || !IsConnected || (!IsEditing && !IsDirty))
                return;

            // The editor pushes its value into Content first, so IsDirty reflects the latest input
            // before the check below.
            Editor.CommitPendingChanges();
            if (IsDirty)
            {
                // When in by-row editing mode, commit only when validation error occurs, allow
                // commit to occur when by-row editing mode exits
                if (!ParentRow.IsByRowEditingEnabled || Validation.GetHasError(this))
                    CommitPendingChanges();
            }

            // Passing false commits the value but keeps the editor in edit mode.
            if (!exitEditingMode)
                return;

            // The editor stays in edit mode only when the row asks to keep focus on errors and the
            // cell has a validation error.
            if (!ParentRow.KeepKeyboardFocusWhenHasErrorInternal || !Validation.GetHasError(this))
                Editor.IsEditing = false;

            // A deferred check re-enters edit mode at ContextIdle when the row is not connected,
            // focus is still inside the cell and the trigger is GotFocus.
            if (!ParentRow.IsConnected)
            {
                Dispatcher.BeginInvoke((Action)delegate
                {
                    if (IsKeyboardFocusWithin && BeginEditTriggerMode == BeginEditTriggerMode.GotFocus)
                        BeginEdit();
                }, DispatcherPriority.ContextIdle);
            }
        }

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Connect and SetupEditorEventHandlers check this flag to know whether the template,
            // and so the editor, exists yet.
            _IsTemplateApplied = true;

            // The editor is looked up only once. The template part must be named Editor and be an
            // EditingContentControl; otherwise Editor stays null and the edit methods return
            // early.
            if (Editor == null)
            {
                Editor = GetTemplateChild("Editor") as EditingContentControl;
                // Handlers are attached here because an earlier change to IsEditable returned
                // early while no template was applied.
                if (IsEditable)
                    SetupEditorEventHandlers();
            }

            // Binds to the row only when the cell has no value of its own, so values from markup
            // or styles are kept.
            if (ParentRow != null && SelectOnHandledMouseEventProperty.IsUnsetValue(this, true))
            {
                // Inherit property value from parent row
                this.Bind(SelectOnHandledMouseEventProperty, ParentRow, "SelectOnHandledMouseEvent", BindingMode.OneWay);
            }

            // The template now exists, so the visual state matching the current selection can be
            // applied.
            EnsureSelectionState();
        }

        /// <summary>
        /// Called before the <see cref="E:System.Windows.UIElement.KeyDown" /> event occurs.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Directional navigation is reset to Continue on every key press, so arrow keys can
            // move focus past this cell to its neighbours.
            KeyboardNavigation.SetDirectionalNavigation(this, KeyboardNavigationMode.Continue);

            // While editing, only the focus moves in OnKeyDownEditing are handled; Enter does not
            // toggle selection.
            if (IsEditing)
            {
                OnKeyDownEditing(e);
                return;
            }

            // In Multiple selection mode Enter toggles the cell's selection; a request to select
            // still goes through the IsSelected coercion and may be refused.
            if (e.Key == Key.Return && ParentRow.ParentTable.SelectionMode == System.Windows.Controls.SelectionMode.Multiple && IsSelectableInternal)
            {
                IsSelected = !IsSelected;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles KeyDown event while cell is in edit mode.
        /// </summary>
        private void OnKeyDownEditing(KeyEventArgs e)
        {
            // Captures the focused element so each case can tell whether focus really moved. The
            // key is marked handled only if it did; otherwise it keeps bubbling to the row or
            // table.
            UIElement oldFocused = Keyboard.FocusedElement as UIElement;
            switch (e.Key)
            {
                case Key.Right:
                    if (this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Right)))
                    {
                        e.Handled = oldFocused != Keyboard.FocusedElement;
                    }
                    break;
                case Key.Left:
                    // Moves back from the element inside the editor that has focus. Landing on the
                    // editor or the cell itself still counts as leaving nothing handled, so the
                    // key reaches the outer navigation.
                    if (oldFocused != null && oldFocused.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous))) 
                    {
                        e.Handled = oldFocused != Keyboard.FocusedElement && Keyboard.FocusedElement != Editor && Keyboard.FocusedElement != this;
                    }
                    break;
                case Key.Tab:
                    switch (Keyboard.Modifiers)
                    {
                        // Plain Tab moves forward from the cell; Tab with any combination other
                        // than none or Shift alone is left unhandled.
                        case ModifierKeys.None:
                            if (this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next)))
                            {
                                e.Handled = oldFocused != Keyboard.FocusedElement;
                            }
                            break;
                        case ModifierKeys.Shift:
                            if (oldFocused != null && oldFocused.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous)))
                            {
                                e.Handled = oldFocused != Keyboard.FocusedElement && Keyboard.FocusedElement != Editor && Keyboard.FocusedElement != this;
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Called before the <see cref="E:System.Windows.UIElement.PreviewTextInput" /> event occurs.
        /// </summary>
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            base.OnPreviewTextInput(e);

            // While editing, text is left for the editor to receive.
            if (IsEditing)
                return;

            // Typed text starts an edit according to the trigger mode, and counts as selected when
            // either the cell or its row is selected.
            e.Handled = IsEditable && CanBeginEdit(e.RoutedEvent, BeginEditTriggerMode, IsSelected || ParentRow.IsSelected);
            if (e.Handled)
            {
                string s = e.Text;
                // Whitespace is turned into null, so a space starts an edit with no initial value.
                if (string.IsNullOrWhiteSpace(s))
                    s = null;
                // The text seeds the editor only if every character is a letter, digit or
                // punctuation. Text containing any other character, such as '+', which is a math
                // symbol, is still marked handled but starts no edit.
                if (s == null || !s.Any(c => !(char.IsLetterOrDigit(c) || char.IsPunctuation(c))))
                    BeginEdit(s);
            }
        }

        /// <summary>
        /// Called before the <see cref="E:System.Windows.Controls.Control.MouseLeftButtonUp" /> event occurs.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // Releasing capture here ends a drag-select held by this cell through the helper's
            // LostMouseCapture cleanup.
            if (IsMouseCaptured)
                ReleaseMouseCapture();
            base.OnMouseLeftButtonUp(e);
        }

        /// <summary>
        /// Called when an unhandled <see cref="E:System.Windows.Controls.Control.MouseDoubleClick" /> routed event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            // A double click inside an editing cell is swallowed, so it does not also reach the
            // row or table.
            if (IsEditing)
            {
                e.Handled = true;
                return;
            }

            // Double-click modes start an edit at once; other trigger modes leave the event
            // unhandled.
            e.Handled = IsEditable && CanBeginEdit(e.RoutedEvent, BeginEditTriggerMode, IsSelected || ParentRow.IsSelected);
            if (e.Handled)
                BeginEdit();
        }

        /// <summary>
        /// Called before the <see cref="E:System.Windows.Controls.Control.MouseMove" /> event occurs.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Hover highlight applies only to connected, selectable cells and only while no mouse
            // button is pressed, so drags do not highlight cells.
            if (!IsConnected || !IsSelectableInternal || e.LeftButton == MouseButtonState.Pressed || e.RightButton == MouseButtonState.Pressed)
                return;

            // Highlighting requires the table's HotTrack setting; an editing cell is
            // un-highlighted.
            IsHighlighted = (ParentRow.ParentTable.HotTrack && !IsEditing);
        }

        /// <summary>
        /// Called before the <see cref="E:System.Windows.UIElement.MouseEnter" /> event occurs.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);

            if (ParentRow == null || ParentRow.ParentTable == null)
                return;

            // A drag enters a new cell only while the left button is held in Extended mode, the
            // table has no edit in progress, and the table is not a drag source.
            var performDragSelect = IsSelectableInternal
                                    && (e.LeftButton == MouseButtonState.Pressed)
                                    && (ParentRow.ParentTable.SelectionMode == SelectionMode.Extended)
                                    && !ParentRow.ParentTable.IsEditingWithin
                                    && !DragDrop.GetIsDragSource(ParentRow.ParentTable);

            // The cell entered first during a press becomes the pivot. Once it holds capture,
            // further moves are handled by the helper rather than by MouseEnter on other cells.
            if (performDragSelect)
                e.Handled = SelectionExtenderHelper.ExtendSelection(this);
        }

        /// <summary>
        /// Called before the <see cref="E:System.Windows.UIElement.MouseLeave" /> event occurs.
        /// </summary>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            // Clearing the highlight on leave pairs with OnMouseMove, which sets it only while the
            // pointer is over the cell.
            IsHighlighted = false;
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Provides the behavior for the Measure pass of layout. Classes can override this method to define their own Measure pass behavior.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            // A disconnected cell measures as 0 by 0, so it takes up no space. With a finite
            // constraint the cell claims the full available width; for example, a constraint of
            // 120 and content wanting 40 gives a width of 120 at the content's height.
            Size size = base.MeasureOverride(constraint);
            if (!IsConnected)
            {
                size.Width = size.Height = 0;
            }
            else if (!(double.IsInfinity(constraint.Width) || double.IsNaN(constraint.Width) || (constraint.Width == double.MaxValue)))
            {
                size.Width = constraint.Width;
            }
            return size;
        }

        /// <summary>
        /// Called just before the <see cref="E:System.Windows.UIElement.IsKeyboardFocusWithinChanged" /> event is raised by this element. Implement this method to add class handling for this event.
        /// </summary>
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            // Without an editor nothing happens here, including the focus visual state.
            if (Editor == null)
                return;

            if ((bool)e.NewValue)
            {
                if (IsEditable)
                {
                    // With the GotFocus trigger, gaining focus starts editing. Otherwise an
                    // editable cell pushes keyboard focus into its editor.
                    if (BeginEditTriggerMode == BeginEditTriggerMode.GotFocus)
                        BeginEdit();
                    else if (!Editor.IsKeyboardFocusWithin)
                        Editor.EnsureFocusInternal();
                }
            }
            else
            {
                // Losing focus commits the edit, except while the editor has a dialog open or a
                // context menu inside the cell is open, since focus then moves only briefly.
                if (!Editor.IsDialogWindowOpen && !UIElementExtensions.IsContextMenuOpenWithin(this))
                {
                    Window parentWindow = Window.GetWindow(this);
                    // Edit mode is left only when the window is active or there is no window.
                    // Switching to another application commits the value but stays in edit mode.
                    CommitEdit(parentWindow == null || parentWindow.IsActive);
                }
            }

            GoToFocusedState(IsKeyboardFocusWithin);
        }

        /// <summary>
        /// Called by a parent control that is hosting this cell control. Performs actions to ready cell for use by the parent control.
        /// </summary>
        protected internal virtual void Connect(AdvRowControl row, ColumnDefinition cellDefinition)
        {
            // Reconnecting an already connected cell first runs Disconnect, which clears its
            // DataContext and IsSelected.
            if (IsConnected)
                Disconnect();

            // Marks the cell as connecting so selection changes made during Connect still update
            // the table.
            IsConnecting = true;
            ParentRow = row;

            // The template is applied first so the editor exists before style, binding and handler
            // setup.
            if (!_IsTemplateApplied)
                ApplyTemplate();

            // Reusing a cell for the same definition skips restyling and rebinding; only the data
            // context and selection are refreshed.
            if (cellDefinition != CellDefinition)
            {
                if (CellDefinition != null)
                {
                    // Unhooks the old definition so its later property changes no longer reach
                    // this cell.
                    CellDefinition.PropertyChanged -= HandleCellDefinitionPropertyChanged;

                    // Clear Style to reapply so that the implicit style will work
                    // if non-explicit Style is specified for AdvCellControl
                    ClearValue(StyleProperty);
                    ClearValue(ContentTemplateProperty);
                }

                if (cellDefinition != null)
                {
                    if (cellDefinition.CellStyle != null)
                        this.Style = cellDefinition.CellStyle;
                    ClearValue(EditorStyleProperty);    // Clear any local-ish value so we can force a coerce callback to fire later
                    // The definition is stored before EnsureEditorStyle and the property bindings
                    // run, since they need it.
                    CellDefinition = cellDefinition;
                    EnsureEditorStyle(cellDefinition);
                    SetPropertiesFromDefinition(cellDefinition);
                    // Later changes to the definition's properties are applied through
                    // HandleCellDefinitionPropertyChanged.
                    cellDefinition.PropertyChanged += HandleCellDefinitionPropertyChanged;
                }
                else
                {
                    CellDefinition = null;
                }
                // Runs for a null definition as well; SetContentBinding then returns at once.
                SetContentBinding(cellDefinition);
            }

            // The data context is refreshed on every connect; a Content binding with no explicit
            // source resolves against it.
            this.SetValue(DataContextProperty, row.DataContext);
            // A bound IsSelected is left to its binding; otherwise the table decides whether the
            // reused cell should show as selected.
            if (GetBindingExpression(IsSelectedProperty) == null)
            {
                IsSelected = ParentRow.ParentTable.ShouldConnectingCellBeSelected(this);
            }

            // The row is told that one of its cells is selected; the flag is only set here, never
            // cleared.
            if (IsSelected)
                ParentRow.IsCellSelectedWithin = true;

            EnsureSelectionState();

            // Connected is set only after setup, so Selected events are raised only for changes
            // made after connecting.
            IsConnected = true;

            IsConnecting = false;
            // Measure is invalidated because a disconnected cell measured as zero size.
            InvalidateMeasure();
        }

        /// <summary>
        /// Called by a parent control that is hosting this cell control. Performs actions to ready cell to be unhosted by the parent control.
        /// </summary>
        protected internal virtual void Disconnect()
        {
            // IsConnected is cleared before IsSelected. As a result the IsSelected change that
            // follows is ignored by HandleIsSelectedChanged and does not touch the table or the
            // column's selected items. The definition and its handler stay attached for a later
            // Connect.
            IsConnected = false;
            DataContext = null;
            ClearValue(IsSelectedProperty);
        }

        /// <summary>
        /// Determines whether the cell is selectable by examining the <see cref="IsSelectable"/> property and the parent row's <see cref="AdvRowControl.IsSelectable"/> property.
        /// </summary>
        protected internal virtual bool IsSelectableInternal
        {
            get
            {
                // The cell is selectable only when both it and its row are selectable; with no
                // row, the cell's own flag decides.
                bool result = IsSelectable;
                if (result && ParentRow != null)
                    result = ParentRow.IsSelectable;
                return result;
            }
        }

        /// <summary>
        /// Raises the <see cref="Selected"/> event.
        /// </summary>
        protected virtual void OnSelected()
        {
            this.RaiseEvent(new RoutedEventArgs(SelectedEvent, this));
        }

        /// <summary>
        /// Raises the <see cref="Unselected"/> event.
        /// </summary>
        protected virtual void OnUnselected()
        {
            this.RaiseEvent(new RoutedEventArgs(UnselectedEvent, this));
        }

        /// <summary>
        /// Raises the <see cref="BeforeSelected"/> event.
        /// </summary>
        protected void OnBeforeSelected(RoutedEventArgs e)
        {
            // Raises the caller's arguments object, so the caller can read Handled back afterwards
            // as a veto.
            this.RaiseEvent(e);
        }

        /// <summary>
        /// Raises the <see cref="EditBeginning"/> event.
        /// </summary>
        protected virtual void OnEditBeginning(RoutedEventArgs args)
        {
            this.RaiseEvent(args);
        }

        /// <summary>
        /// Raises the <see cref="EditCommitted"/> event.
        /// </summary>
        protected virtual void OnEditCommitted()
        {
            this.RaiseEvent(new RoutedEventArgs(EditCommittedEvent, this));
        }

        /// <summary>
        /// Raises the <see cref="EditCanceled"/> event.
        /// </summary>
        protected virtual void OnEditCanceled()
        {
            this.RaiseEvent(new RoutedEventArgs(EditCanceledEvent, this));
        }

        /// <summary>
        /// Raises the <see cref="IsDirtyChanged"/> event.
        /// </summary>
        protected virtual void OnIsDirtyChanged()
        {
            this.RaiseEvent(new RoutedEventArgs(IsDirtyChangedEvent, this));
        }

        /// <summary>
        /// Raises the <see cref="IsEditingChanged"/> event.
        /// </summary>
        protected virtual void OnIsEditingChanged()
        {
            this.RaiseEvent(new RoutedEventArgs(IsEditingChangedEvent, this));
        }

        /// <summary>
        /// Transition cell to a new selection state.
        /// </summary>
        /// <param name="state">Cell's new selection step.</param>
        protected virtual void GoToSelectionState(CellSelectionState state)
        {
            // The visual state name is the enum member's name, such as Selected or
            // SelectedByColumn.
            VisualStateManager.GoToState(this, state.ToString(), true);
        }

        /// <summary>
        /// Moves logical focus to the selected cell if the cell is in edit mode.
        /// </summary>
        internal void FocusInternal()
        {
            // Only an editing cell moves focus into its editor.
            if (IsEditing && Editor != null)
                Editor.EnsureFocusInternal();
        }

        /// <summary>
        /// Commits edit made by <see cref="Editor"/> or edits made by clients when the <see cref="UserChangedValue"/> is raised.
        /// </summary>
        internal bool CommitPendingChanges()
        {
            // The editor's value is pushed into Content before checking, so a change the editor
            // has not pushed yet is still committed.
            if (Editor != null)
                Editor.CommitPendingChanges();

            // A clean cell reports success without touching the source.
            if (!IsDirty)
                return true;

            // Force binding update
            var bindingExpr = GetBindingExpression(ContentProperty);
            // Without a Content binding there is nowhere to write, so the call reports success and
            // the cell stays dirty.
            if (bindingExpr == null)
                return true;

            // Writes Content to the source. If the binding then has an error, the call returns
            // false and IsDirty stays true so a later commit can retry.
            bindingExpr.UpdateSource();
            if (bindingExpr.HasError)
                return false;

            // EditCommitted is raised while IsDirty is still true; the flag is cleared afterwards.
            OnEditCommitted();
            IsDirty = false;
            return true;
        }

        /// <summary>
        /// Reverts edit made by <see cref="Editor"/> or edits made by clients when the <see cref="UserChangedValue"/> is raised.
        /// </summary>
        internal void ClearPendingChanges()
        {
            // The editor discards its value first, then the cell's Content is reverted if it is
            // dirty.
            if (Editor != null)
                Editor.ClearPendingChanges();

            if (!IsDirty)
                return;

            // New item placeholder could have been promoted to new item, need to change content.
            if (ParentRow.IsNewItemPlaceholderRow)
            {
                // Placeholder rows have no data to reload, so Content is reset to the column's
                // default value.
                SetContentFromDefaultValue(CellDefinition);
            }
            else
            {
                // Reloads Content from the source, dropping the unsaved value.
                var bindingExpr = GetBindingExpression(ContentProperty);
                if (bindingExpr != null && bindingExpr.ParentBinding != null)
                    bindingExpr.UpdateTarget();

                // If not in by-row editing mode, the CancelEdit method needs to be called
                // on container row's data item if it supports the IEditableObject interface
                if (!ParentRow.IsByRowEditingEnabled && ParentRow.ItemOwner != null)
                {
                    var items = ParentRow.ItemOwner.Items;
                    // Cancels the edit on the row's items only when an item edit is in progress.
                    if (items != null && items.IsEditingItem)
                        items.CancelEdit();
                }
            }
            IsDirty = false;
        }

        /// <summary>
        /// Decides whether an event starts an edit under a trigger mode. Double-click, KeyDown and
        /// PreviewTextInput each accept their plain modes always and their Selected modes only when
        /// selected. Every other event, including mouse-down and mouse-up from HandleClick, is
        /// treated as a click. For example, KeyDown with ClickOrKeyDownSelected starts an edit only
        /// on a selected cell.
        /// </summary>
        internal static bool CanBeginEdit(RoutedEvent initiatingEvent, BeginEditTriggerMode triggerMode, bool isSelected)
        {
            bool beginEdit = false;
            if (initiatingEvent == Control.MouseDoubleClickEvent)
            {
                if (triggerMode == BeginEditTriggerMode.DoubleClick ||
                    (triggerMode == BeginEditTriggerMode.DoubleClickOrKeyDown))
                {
                    beginEdit = true;
                }
                else if (isSelected)
                {
                    if (triggerMode == BeginEditTriggerMode.DoubleClickSelected ||
                        (triggerMode == BeginEditTriggerMode.DoubleClickOrKeyDownSelected))
                    {
                        beginEdit = true;
                    }
                }
            }
            else if (initiatingEvent == UIElement.KeyDownEvent)
            {
                if (triggerMode == BeginEditTriggerMode.ClickOrKeyDown ||
                    (triggerMode == BeginEditTriggerMode.DoubleClickOrKeyDown))
                {
                    beginEdit = true;
                }
                else if (isSelected)
                {
                    if (triggerMode == BeginEditTriggerMode.ClickOrKeyDownSelected ||
                        (triggerMode == BeginEditTriggerMode.DoubleClickOrKeyDownSelected))
                    {
                        beginEdit = true;
                    }
                }
            }
            else if (initiatingEvent == UIElement.PreviewTextInputEvent)
            {
                if (triggerMode == BeginEditTriggerMode.ClickOrKeyDown ||
                    (triggerMode == BeginEditTriggerMode.DoubleClickOrKeyDown))
                {
                    beginEdit = true;
                }
                else if (isSelected)
                {
                    if (triggerMode == BeginEditTriggerMode.ClickOrKeyDownSelected ||
                        (triggerMode == BeginEditTriggerMode.DoubleClickOrKeyDownSelected))
                    {
                        beginEdit = true;
                    }
                }
            }
            else if (triggerMode == BeginEditTriggerMode.Click ||
                triggerMode == BeginEditTriggerMode.ClickOrKeyDown)
            {
                beginEdit = true;
            }
            else if (isSelected)
            {
                if (triggerMode == BeginEditTriggerMode.ClickSelected || triggerMode == BeginEditTriggerMode.ClickOrKeyDownSelected)
                    beginEdit = true;
            }

            return beginEdit;
        }

        /// <summary>
        /// Validates the cell's edit.
        /// </summary>
        /// <returns>True if validation passes; otherwise, false.</returns>
        internal bool Validate()
        {
            // Returns false when the cell's Content binding or the editor has a validation error.
            bool result = true;

            // Extra validation since dependency properties may not use 
            // ValidatesOnException/ValidatesOnDataError
            if (IsDirty && Validation.GetHasError(this))
            {
                // A dirty cell that has an error tries the commit again so the binding
                // re-evaluates its value, and validation fails either way.
                CommitPendingChanges();
                result = false;
            }

            if (result)
            {
                // Re-runs the binding's validation rules against the current value without writing
                // it to the source.
                var bindingExpr = GetBindingExpression(ContentProperty);
                if (bindingExpr != null && bindingExpr.ParentBinding != null)
                    bindingExpr.ValidateWithoutUpdate();
            }

            if (Validation.GetHasError(this))
                return false;

            // Check that the editor control himself is not having validation-error problems
            if (Editor != null && Validation.GetHasError(Editor))
                return false;

            return true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Acts on mouse-up only when the cell is not editing, the button matches the table's
        /// MouseSelectMode, and ClickMode is Release or the table is a drag source. On a
        /// drag-source table mouse-down does nothing, so the click is handled here whatever
        /// ClickMode is.
        /// </summary>
        private static void HandleMouseUp(object sender, MouseButtonEventArgs e)
        {
            AdvCellControl cell = (AdvCellControl)sender;
            if (cell.IsEditing ||
                !AdvRowControl.IsMouseSelectMode(e, cell.ParentRow.ParentTable.MouseSelectMode) ||
                (cell.ClickMode != ClickMode.Release && !DragDrop.GetIsDragSource(cell.ParentRow.ParentTable)))
            {
                return;
            }

            // An already handled event is ignored unless the cell selects on handled events or the
            // row edits by row.
            if (e.Handled && !cell.SelectOnHandledMouseEventInternal)
                return;

            // When the row cannot become the active row, the click is swallowed and no selection
            // or edit happens.
            if (cell.ParentRow.CanMakeActiveRow())
                cell.HandleClick(e);
            else
                e.Handled = true;
        }

        private static void HandleMouseDown(object sender, MouseButtonEventArgs e)
        {
            AdvCellControl cell = (AdvCellControl)sender;
            // Mouse-down acts only in Press mode and only for the button matching the table's
            // MouseSelectMode.
            if (cell.ClickMode != ClickMode.Press || !AdvRowControl.IsMouseSelectMode(e, cell.ParentRow.ParentTable.MouseSelectMode))
                return;

            if (e.Handled && !cell.SelectOnHandledMouseEventInternal)
                return;

            // A drag-source table defers the click to mouse-up; see HandleMouseUp.
            if (DragDrop.GetIsDragSource(cell.ParentRow.ParentTable))
                return;

            if (cell.ParentRow.CanMakeActiveRow())
                cell.HandleClick(e);
            else
                e.Handled = true;
        }

        /// <summary>
        /// Runs when the editor reports a commit. Without by-row editing the value is written to
        /// the source at once. With by-row editing it is written only when the row's items can
        /// cancel edits; otherwise the binding is just validated.
        /// </summary>
        private void HandleEditorEditCommitted(object sender, EventArgs e)
        {
            if (!this.ParentRow.IsByRowEditingEnabled)
            {
                CommitPendingChanges();
            }
            else
            {
                // If cell is by-row editable and the data item can cancel its edit, commit the
                // pending changes.  Otherwise, clients might not ever know if changes being made
                // require a need to undo their operations.
                if (ParentRow.ItemOwner != null)
                {
                    // ItemOwner.Items must be non-null here; the edit is written to the source
                    // only when it can later be cancelled.
                    if (ParentRow.ItemOwner.Items.CanCancelEdit)
                    {
                        CommitPendingChanges();
                    }
                    else
                    {
                        // Do extra validation (if needed) for by-row editing mode:
                        var be = GetBindingExpression(ContentProperty);
                        if (be != null)
                            be.ValidateWithoutUpdate();
                    }
                }
            }
        }

        private void HandleEditorIsDirtyChanged(object sender, EventArgs e)
        {
            // The editor becoming dirty always marks the cell dirty; the reverse is checked
            // against the source first.
            if (Editor.IsDirty)
            {
                IsDirty = true;
            }
            else
            {
                // Check to see if the binding has no error and the value is equal to the latest 
                // in the data source; if so, this dirty flag can be reset.
                BindingExpression be = GetBindingExpression(ContentProperty);
                // The cell is marked clean only when the binding has no error and Content equals
                // the source property read through the binding path. Two nulls count as equal, and
                // values of different types, such as the string "5" and the int 5, do not.
                if (be != null && !be.HasError)
                {
                    if (be.DataItem != null && be.ParentBinding.Path != null)
                    {
                        object propValue = be.DataItem.GetPropertyValue(be.ParentBinding.Path.Path);
                        object content = this.Content;
                        if ((content != null && content.Equals(propValue)) || (content == null && propValue == null))
                            IsDirty = false;
                    }
                }
            }
        }
        
        private void HandleEditorIsEditingChanged(object sender, EventArgs e)
        {
            // IsEditing follows the editor only while the cell is editable, so a non-editable cell
            // never reports editing.
            IsEditing = IsEditable && Editor.IsEditing;
        }

        private void HandleEditorUserChangedValue(object sender, EventArgs e)
        {
            // Only acts while the cell or its row has an error. Each user change is then pushed
            // and the row revalidated, so the error is re-checked as the user types.
            if (!Validation.GetHasError(this) && !ParentRow.HasError)
                return;

            Editor.CommitPendingChanges();
            ParentRow.Validate();
        }

        private void HandleIsDirtyChanged()
        {
            OnIsDirtyChanged();
        }

        private void HandleIsEditingChanged()
        {
            // The visual state is switched before IsEditingChanged is raised, so handlers see the
            // new state applied.
            GoToEditingState();
            OnIsEditingChanged();
        }

        private void HandleIsSelectedChanged(bool newIsSelected)
        {
            // Skips changes made while the cell is detached, such as the ClearValue in Disconnect.
            if (!IsConnected && !IsConnecting)
                return;

            // The table is told first, then the column's list of row items that have a selected
            // cell is updated.
            ParentRow.ParentTable.NotifyIsSelectedChanged(this);
            ColumnDefinition def = CellDefinition;
            if (newIsSelected)
            {
                // The Contains check keeps each row item in the list at most once.
                if (!def.SelectedCellRowItems.Contains(ParentRow.Item))
                    def.SelectedCellRowItems.Add(ParentRow.Item);
                // When this is the table's current cell, its column becomes the focused column.
                if (this == ParentRow.ParentTable.SelectedCell)
                    def.ParentCollection.FocusedColumn = def;

                // Selected and Unselected are not raised during Connect, so reusing a cell does
                // not look like a user selection.
                if (IsConnected)
                    OnSelected();
            }
            else
            {
                if (def.SelectedCellRowItems.Contains(ParentRow.Item))
                    def.SelectedCellRowItems.Remove(ParentRow.Item);

                if (IsConnected)
                    OnUnselected();
            }
            EnsureSelectionState();
        }

        private void HandleSelectionStateChanged(CellSelectionState oldSelectionState, CellSelectionState newSelectionState)
        {
            // The visual state switches on every change, whether or not the table tracks focus.
            GoToSelectionState(newSelectionState);

            // Tables that are not selection-focus aware never show SelectedInactive, so no
            // IsActiveChanged subscription is needed.
            if (!ParentRow.ParentTable.IsSelectionFocusAware)
                return;

            // If seletion state changes such that the cell is no longer selected, the handler needs to be removed.
            if (newSelectionState == CellSelectionState.Unselected)
            {
                ParentRow.ParentTable.IsActiveChanged -= HandleParentTableIsActiveChanged;
            }
            else if (newSelectionState == CellSelectionState.Selected)
            {
                // Only re-add handler if the old state was not the inactive selected state.
                if (oldSelectionState != CellSelectionState.SelectedInactive)
                    ParentRow.ParentTable.IsActiveChanged += HandleParentTableIsActiveChanged;
            }
            else if (newSelectionState == CellSelectionState.SelectedByColumn)
            {
                // Same as above for a cell selected because its column is selected.
                if (oldSelectionState != CellSelectionState.SelectedInactive)
                    ParentRow.ParentTable.IsActiveChanged += HandleParentTableIsActiveChanged;
            }
            else if (newSelectionState == CellSelectionState.SelectedInactive)
            {
                // Coming straight from Unselected, nothing is subscribed yet.
                if (oldSelectionState == CellSelectionState.Unselected)
                    ParentRow.ParentTable.IsActiveChanged += HandleParentTableIsActiveChanged;
            }
        }

        /// <summary>
        /// When the table gains or loses activity, the state is recomputed, moving between
        /// SelectedInactive and Selected or SelectedByColumn.
        /// </summary>
        private void HandleParentTableIsActiveChanged(object sender, EventArgs e)
        {
            EnsureSelectionState();
        }

        private void HandleClick(MouseButtonEventArgs e)
        {
            // Without a parent row there is no table to select in, so the click is ignored.
            if (ParentRow == null)
                return;

            if (!e.Handled)
            {
                // Clicks use the click rules of CanBeginEdit, and a selected row counts as
                // selected.
                if (IsEditable && CanBeginEdit(e.RoutedEvent, BeginEditTriggerMode, IsSelected || ParentRow.IsSelected))
                {
                    e.Handled = true;
                    // The event is handled at once and the edit is started later at Send priority
                    // with a null initial value.
                    Dispatcher.BeginInvoke((Func<string, bool>)BeginEdit, DispatcherPriority.Send, new object[] { null });
                }
                else if (IsSelectableInternal && !Focus())
                {
                    // Force logical focus to the cell
                    Dispatcher.BeginInvoke((Func<bool>)base.Focus);
                }
            }
            else if (!IsKeyboardFocusWithin)
            {
                // A click already handled inside the cell does not focus the cell; the row gets
                // focus without a focus visual and the column is marked focused.
                ParentRow.FocusNoVisual();
                CellDefinition.ParentCollection.FocusedColumn = CellDefinition;
            }

            if (IsSelectableInternal)
            {
                // Modifiers are compared exactly, so Ctrl+Shift passes false for both, and the
                // click is treated like a plain click. A handled flag set earlier stays set.
                e.Handled |= (ParentRow.ParentTable != null && 
                    ParentRow.ParentTable.ProcessClickForSelection(this, Keyboard.Modifiers == ModifierKeys.Control, Keyboard.Modifiers == ModifierKeys.Shift));
            }
        }

        private void SetupEditorEventHandlers()
        {
            // Does nothing until the template is applied and the editor found; OnApplyTemplate
            // calls it again then.
            if (Editor == null || !_IsTemplateApplied)
                return;

            if (IsEditable)
            {
                Editor.IsEditingChanged += HandleEditorIsEditingChanged;
                Editor.IsDirtyChanged += HandleEditorIsDirtyChanged;
                Editor.EditCommitted += HandleEditorEditCommitted;
                Editor.UserChangedValue += HandleEditorUserChangedValue;
                // The error handler is added to the editor, so validation errors raised inside it
                // reach HandleValidationErrorEvent.
                Editor.AddHandler(Validation.ErrorEvent, new EventHandler<ValidationErrorEventArgs>(HandleValidationErrorEvent));
            }
            else
            {
                Editor.IsEditingChanged -= HandleEditorIsEditingChanged;
                Editor.IsDirtyChanged -= HandleEditorIsDirtyChanged;
                Editor.EditCommitted -= HandleEditorEditCommitted;
                Editor.UserChangedValue -= HandleEditorUserChangedValue;
                // A new delegate to the same method and target compares equal, so this removes the
                // handler added above.
                Editor.RemoveHandler(Validation.ErrorEvent, new EventHandler<ValidationErrorEventArgs>(HandleValidationErrorEvent));
            }
        }

        private void HandleValidationErrorEvent(object sender, ValidationErrorEventArgs e)
        {
            if (e.OriginalSource != Editor) // Ignore validation errors coming from hosted HostContentElement
                return;

            // The editor's errors are mirrored onto the cell's Content binding, so
            // Validation.GetHasError on the cell reflects them.
            var expr = GetBindingExpression(System.Windows.Controls.ContentControl.ContentProperty);
            if (expr == null)
                return;

            // An added error marks the binding invalid; a removed error re-runs validation, which
            // clears the mark only if the value is now valid.
            if (e.Action == ValidationErrorEventAction.Added)
                Validation.MarkInvalid(expr, e.Error);
            else
                expr.ValidateWithoutUpdate();
        }

        private bool FireBeforeSelected()
        {
            RoutedEventArgs args = new RoutedEventArgs(BeforeSelectedEvent, this);
            OnBeforeSelected(args);
            // True means a handler vetoed the selection.
            return args.Handled;
        }

        private void GoToCommonState()
        {
            // Disabled takes priority over Highlighted, which takes priority over Normal.
            string state = IsEnabled ? (IsHighlighted ? "Highlighted" : "Normal") : "Disabled";
            VisualStateManager.GoToState(this, state, true);
        }

        private void EnsureSelectionState()
        {
            CellSelectionState state;
            // The cell's own selection takes priority over column selection. When the table tracks
            // focus and is inactive, both show as SelectedInactive; for example, a column-selected
            // cell in an inactive focus-aware table is SelectedInactive.
            if (IsSelected)
            {
                if (ParentRow.ParentTable.IsSelectionFocusAware && !ParentRow.ParentTable.IsActive)
                    state = CellSelectionState.SelectedInactive;
                else
                    state = CellSelectionState.Selected;
            }
            else if (CellDefinition != null && CellDefinition.IsSelected)
            {
                if (ParentRow.ParentTable.IsSelectionFocusAware && !ParentRow.ParentTable.IsActive)
                    state = CellSelectionState.SelectedInactive;
                else
                    state = CellSelectionState.SelectedByColumn;
            }
            else
            {
                state = CellSelectionState.Unselected;
            }
            // Assigning an equal value raises no change, so the visual state and subscriptions
            // update only on a real change.
            SelectionState = state;
        }

        private void GoToEditingState()
        {
            VisualStateManager.GoToState(this, IsEditing ? "Editing" : "NotEditing", true);
        }

        private void GoToFocusedState(bool focused)
        {
            VisualStateManager.GoToState(this, focused ? "Focused" : "Unfocused", true);
        }

        private void SetContentBinding(ColumnDefinition cellDefinition)
        {
            if (cellDefinition == null)
                return;

            // Editor settings and the definition's binding are built on first use. When there is
            // no data context, the row's item type is passed instead.
            if (cellDefinition.NeedsEditorSettingsAndBinding)
            {
                object dataContext = ParentRow.DataContext;
                cellDefinition.EnsureEditorSettingsAndBinding(dataContext, dataContext == null ? ParentRow.ItemOwner.Items.ItemType : null);
            }

            // New-item placeholder rows get a default value rather than a binding.
            if (ParentRow.IsNewItemPlaceholderRow)
            {
                SetContentFromDefaultValue(cellDefinition);
                return;
            }

            Binding binding = cellDefinition.Binding;
            // With neither a binding nor a style, an empty Binding makes Content the data context
            // itself.
            if (binding == null && cellDefinition.Style == null)
            {
                // Must have a binding else hookup the binding to the UIElement when its instantiated.
                binding = new Binding();
            }

            if (binding != null)    // Either Style or Binding can be set to defaults as well
                SetBinding(ContentProperty, binding).ValidateWithoutUpdate();
        }

        private void SetContentFromDefaultValue(ColumnDefinition cellDefinition)
        {
            // Settings from the editor take priority over the definition's. If neither has
            // settings, or they name no placeholder value or type, Content is left unchanged.
            EditorSettings settings = (Editor != null ? Editor.EditorSettings : null) ?? (cellDefinition != null ? cellDefinition.EditorSettings : null);
            if (settings != null)
            {
                if (settings.NewItemPlaceholderValue != null)
                {
                    Content = settings.NewItemPlaceholderValue;
                }
                else if (settings.PropertyType != null)
                {
                    Content = settings.PropertyType.DefaultValue();
                }
            }
        }

        private void HandleCellDefinitionPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ColumnDefinition cellDefinition = CellDefinition;

            // The cell style is assigned directly, so a null CellStyle also clears the cell's
            // style.
            if (e.Property == ColumnDefinition.CellStyleProperty)
            {
                this.Style = CellDefinition.CellStyle;
            }
            else if (e.Property == ColumnDefinition.CellEditorStyleProperty)
            {
                EnsureEditorStyle(cellDefinition);
            }
            else if (e.Property == ColumnDefinition.IsSelectedProperty)
            {
                // Column selection changes reach each cell here rather than through IsSelected.
                HandleColumnDefinitionIsSelectedChanged((bool)e.NewValue);
            }
            else if (e.Property == ColumnDefinition.CellForegroundProperty)
            {
                // Each remaining case rebinds one cell property, matching the set used by
                // SetPropertiesFromDefinition.
                SetPropertyBinding(cellDefinition, ColumnDefinition.CellForegroundProperty, Control.ForegroundProperty);
            }
            else if (e.Property == ColumnDefinition.StringFormatProperty)
            {
                SetPropertyBinding(cellDefinition, ColumnDefinition.StringFormatProperty, ContentControl.ContentStringFormatProperty);
            }
            else if (e.Property == ColumnDefinition.CellContentTemplateProperty)
            {
                SetPropertyBinding(cellDefinition, ColumnDefinition.CellContentTemplateProperty, ContentControl.ContentTemplateProperty);
            }
            else if (e.Property == ColumnDefinition.CellEditTemplateProperty)
            {
                SetPropertyBinding(cellDefinition, ColumnDefinition.CellEditTemplateProperty, EditTemplateProperty);
            }
            else if (e.Property == ColumnDefinition.BeginEditTriggerModeProperty)
            {
                SetPropertyBinding(cellDefinition, ColumnDefinition.BeginEditTriggerModeProperty, BeginEditTriggerModeProperty);
            }
            else if (e.Property == ColumnDefinition.CellIsEditableProperty)
            {
                SetPropertyBinding(cellDefinition, ColumnDefinition.CellIsEditableProperty, IsEditableProperty);
            }
            else if (e.Property == ColumnDefinition.CellIsSelectableProperty)
            {
                SetPropertyBinding(cellDefinition, ColumnDefinition.CellIsSelectableProperty, IsSelectableProperty);
            }
            else if (e.Property == ColumnDefinition.CellHorizontalContentAlignmentProperty)
            {
                SetPropertyBinding(cellDefinition, ColumnDefinition.CellHorizontalContentAlignmentProperty, Control.HorizontalContentAlignmentProperty);
            }
            else if (e.Property == ColumnDefinition.CellVerticalContentAlignmentProperty)
            {
                SetPropertyBinding(cellDefinition, ColumnDefinition.CellVerticalContentAlignmentProperty, Control.VerticalContentAlignmentProperty);
            }
            else if (e.Property == ColumnDefinition.CellPaddingProperty)
            {
                SetPropertyBinding(cellDefinition, ColumnDefinition.CellPaddingProperty, Control.PaddingProperty);
            }
        }

        private void SetPropertiesFromDefinition(ColumnDefinition cellDefinition)
        {
            // Binds each cell property one-way to the matching definition property; the cell's
            // tooltip comes from the definition's tooltip.
            SetPropertyBinding(cellDefinition, ColumnDefinition.CellForegroundProperty, Control.ForegroundProperty);
            SetPropertyBinding(cellDefinition, ColumnDefinition.StringFormatProperty, ContentControl.ContentStringFormatProperty);
            SetPropertyBinding(cellDefinition, ColumnDefinition.CellContentTemplateProperty, ContentControl.ContentTemplateProperty);
            SetPropertyBinding(cellDefinition, ColumnDefinition.CellEditTemplateProperty, EditTemplateProperty);
            SetPropertyBinding(cellDefinition, ColumnDefinition.BeginEditTriggerModeProperty, BeginEditTriggerModeProperty);
            SetPropertyBinding(cellDefinition, ColumnDefinition.CellIsEditableProperty, IsEditableProperty);
            SetPropertyBinding(cellDefinition, ColumnDefinition.CellIsSelectableProperty, IsSelectableProperty);
            SetPropertyBinding(cellDefinition, ColumnDefinition.CellHorizontalContentAlignmentProperty, Control.HorizontalContentAlignmentProperty);
            SetPropertyBinding(cellDefinition, ColumnDefinition.CellVerticalContentAlignmentProperty, Control.VerticalContentAlignmentProperty);
            SetPropertyBinding(cellDefinition, ColumnDefinition.CellPaddingProperty, Control.PaddingProperty);
            SetPropertyBinding(cellDefinition, FrameworkContentElement.ToolTipProperty, FrameworkElement.ToolTipProperty);

            // Special handling of certain other properties
            if (!Validation.ErrorTemplateProperty.IsUnsetValue(cellDefinition, true))
            {
                // The error template is copied, not bound. This happens only when the definition
                // has one and the cell's value comes only from its default, default style or
                // default style trigger.
                if (Validation.ErrorTemplateProperty.IsUnsetValue(this, BaseValueSource.Default, BaseValueSource.DefaultStyle, BaseValueSource.DefaultStyleTrigger))
                    Validation.SetErrorTemplate(this, Validation.GetErrorTemplate(cellDefinition));
            }
        }

        private void SetPropertyBinding(ColumnDefinition cellDefinition, DependencyProperty definitionProperty, DependencyProperty propertyToSet)
        {
            // Clearing first removes the binding from a previous definition. The new binding is
            // added only when nothing else gives the cell property a value and the definition
            // property is set, so values from styles win.
            ClearValue(propertyToSet);
            if (propertyToSet.IsUnsetValue(this, true) && !definitionProperty.IsUnsetValue(cellDefinition, true))
                this.Bind(propertyToSet, cellDefinition, definitionProperty, BindingMode.OneWay);
        }

        private void HandleColumnDefinitionIsSelectedChanged(bool isColumnSelected)
        {
            // Selecting the column clears the cell's own selection, so the cell then shows as
            // SelectedByColumn instead.
            if (isColumnSelected)
                IsSelected = false;

            EnsureSelectionState();
        }

        private void EnsureEditorStyle(ColumnDefinition cellDefinition)
        {
            Style newEditorStyle;
            // The definition's explicit editor style wins; otherwise the editor settings pick a
            // style for the table, or null when there are none.
            if (cellDefinition.CellEditorStyle != null)
            {
                newEditorStyle = cellDefinition.CellEditorStyle;
            }
            else
            {
                newEditorStyle = cellDefinition.EditorSettings != null ? cellDefinition.EditorSettings.GetEditorStyle(ParentRow.ParentTable) : null;
            }

            if (EditorStyle != newEditorStyle)
            {
                // The local value is replaced only if, after clearing it, no other source supplies
                // an editor style.
                ClearValue(EditorStyleProperty);
                if (EditorStyleProperty.IsUnsetValue(this, true))
                    SetValue(EditorStyleProperty, newEditorStyle);
            }
        }

        /// <summary>
        /// Set once in OnApplyTemplate and never cleared.
        /// </summary>
        private bool _IsTemplateApplied;
        /// <summary>
        /// Backing value of IsConnected; its setter also updates the editor.
        /// </summary>
        private bool _IsConnected;
        #endregion
    }
}
