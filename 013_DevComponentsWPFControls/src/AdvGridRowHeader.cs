/*
 * A row header control for the grid. It links to its owning row, shows the row's selection and
 * focus as visual states and foreground brushes, and turns mouse presses or releases into row
 * selection. Its width follows the grid's shared row header width. When automatic sizing is on,
 * content measured wider than that width grows it; otherwise the width is clamped to it. Drags
 * from thumbs inside the template resize either the row's height or the shared header width. Most
 * members read Row without a null check, so Row must be set from outside or found by
 * OnApplyTemplate before they run.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    [TemplateVisualState(GroupName = "CommonStates", Name = "Normal")]
    [TemplateVisualState(GroupName = "SelectionStates", Name = "CellSelectedWithin")]
    [TemplateVisualState(GroupName = "FocusStates", Name = "RowFocused")]
    [TemplateVisualState(GroupName = "FocusStates", Name = "RowUnfocused")]
    [DesignTimeVisible(false)]
    [TemplateVisualState(GroupName = "SelectionStates", Name = "Unselected")]
    [TemplateVisualState(GroupName = "SelectionStates", Name = "Selected")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Highlighted")]
    [TemplateVisualState(GroupName = "SelectionStates", Name = "CellSelectedInactive")]
    [TemplateVisualState(GroupName = "SelectionStates", Name = "SelectedInactive")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Disabled")]
    public class AdvGridRowHeader : ContentControl
    {
        #region Internal Properties

        /// <summary>
        /// The owning row, through which the header reaches the grid and table. It can be set from
        /// outside; otherwise OnApplyTemplate looks it up among the visual ancestors.
        /// </summary>
        internal AdvGridRow Row { get; set; }
        #endregion

        #region Constructor

        static AdvGridRowHeader()
        {
            // Points default style lookup at this type, so the theme's style and template for
            // AdvGridRowHeader apply.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvGridRowHeader), new FrameworkPropertyMetadata(typeof(AdvGridRowHeader)));
        }

        public AdvGridRowHeader()
        {
            // Catches DragDelta as it bubbles up from any Thumb in the template, so resize grips
            // are recognised by their alignment rather than by a part name.
            AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(HandleThumbDragDelta));
        }

        #endregion

        #region Public Properties

        public static readonly DependencyProperty IsHighlightedProperty =
            DependencyProperty.Register("IsHighlighted", typeof(bool), typeof(AdvGridRowHeader),
            new PropertyMetadata(
                false,
                (s, e) =>
                {
                    // Runs on every change of the value and moves to the matching visual state
                    // with transitions.
                    VisualStateManager.GoToState((FrameworkElement)s, (bool)e.NewValue ? "Highlighted" : "NotHighlighted", true);
                }));
        public bool IsHighlighted
        {
            get { return (bool)GetValue(IsHighlightedProperty); }
            // SetCurrentValue changes the value without replacing a binding or style setter on the
            // property.
            set { this.SetCurrentValue(IsHighlightedProperty, value); }
        }
        #endregion

        #region Public Methods

        protected override Size MeasureOverride(Size constraint)
        {
            Size ret = base.MeasureOverride(constraint);

            // Example: content measures 60 and the grid's width is 40. With automatic sizing on,
            // 60 is registered and returned. With it off, the width returned is 40. Content
            // narrower than the shared width is widened to it, so all headers line up.
            if (ret.Width > Row.ParentGrid.RowHeaderWidth && Row.ParentGrid.AutoSetRowHeaderWidth)
                Row.ParentGrid.RegisterRowHeaderWidth(ret.Width);
            else
                ret.Width = Row.ParentGrid.RowHeaderWidth;

            return ret;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (Row == null)
            {
                // If no ancestor row exists, the header stays unwired: no MinWidth binding, no
                // focus handler and no selection state.
                Row = this.GetVisualParent<AdvGridRow>();
                if (Row == null)
                    return;
            }

            // Only when MinWidth has no value of its own is it bound to the header corner's
            // MinWidth, so row headers share the corner's minimum.
            if (DependencyExtensions.IsUnsetValue(MinWidthProperty, this, true) && Row.ParentGrid.HeaderCorner != null)
                this.Bind(MinWidthProperty, Row.ParentGrid.HeaderCorner, "MinWidth");

            Row.IsKeyboardFocusWithinChanged += (a, b) =>
                {
                    // RowFocused needs two things: keyboard focus somewhere inside the row, and
                    // the row's item being the table's active item. Focus alone is not enough.
                    if (Row.IsKeyboardFocusWithin && Row.Item == Row.ParentTable.ActiveItem)
                        VisualStateManager.GoToState(this, "RowFocused", true);
                    else
                        VisualStateManager.GoToState(this, "RowUnfocused", true);
                };

            // Applies the row's current selection state at once, so the newly applied template's
            // states match the row.
            this.GoToSelectionState(Row.SelectionState);
        }

        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonDown(e);

            // Right button selects unless only left-button selection is allowed; the left button handlers skip
            // instead when only right-button selection is allowed.
            if (Row.ClickMode != ClickMode.Press || Row.ParentTable.MouseSelectMode == MouseSelectMode.Left)
                return;
            ProcessClick(e);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            // In Press mode the click is handled on button down. The left button is skipped when
            // the table allows only right-button selection.
            if (Row.ClickMode != ClickMode.Press || Row.ParentTable.MouseSelectMode == MouseSelectMode.Right)
                return;
            ProcessClick(e);
        }


        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonUp(e);

            // In Release mode the click is handled on button up, with the same per-button
            // filtering as the down handlers.
            if (Row.ClickMode != ClickMode.Release || Row.ParentTable.MouseSelectMode == MouseSelectMode.Left)
                return;
            ProcessClick(e);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            if (Row.ClickMode != ClickMode.Release || Row.ParentTable.MouseSelectMode == MouseSelectMode.Right)
                return;
            ProcessClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            AdvGridSelectionUnit unit = ((AdvGrid)Row.ParentTable).SelectionUnit;

            // Highlights only when the selection unit lets rows be selected through the header and
            // no button is held. A drag therefore never shows the hover highlight.
            IsHighlighted = (unit == AdvGridSelectionUnit.CellOrRowHeader || unit == AdvGridSelectionUnit.Row)
                && e.LeftButton == MouseButtonState.Released && e.RightButton == MouseButtonState.Released;

            // Either button held gives the MouseDown state; otherwise MouseOver.
            string state = e.LeftButton == MouseButtonState.Released && e.RightButton == MouseButtonState.Released ? "MouseOver" : "MouseDown";

            VisualStateManager.GoToState(this, state, true);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            IsHighlighted = false;

            // Leaving with the left button held extends the selection to other rows. This needs
            // extended selection mode, no edit in progress and a table that is not a drag source.
            // In all other cases the header returns to Normal.
            bool allowExtendSelection = e.LeftButton == MouseButtonState.Pressed
                && (Row.ParentGrid.SelectionUnit == AdvGridSelectionUnit.CellOrRowHeader || Row.ParentGrid.SelectionUnit == AdvGridSelectionUnit.Row)
                    && Row.ParentTable.SelectionMode == SelectionMode.Extended && !Row.ParentTable.IsEditingWithin
                        && !DragDrop.GetIsDragSource(Row.ParentTable);

            if (allowExtendSelection)
            {
                Row.ExtendSelection(e, this);
                return;
            }
            VisualStateManager.GoToState(this, "Normal", true);
        }
#endregion

        #region Overrides
        /// <summary>
        /// The visual state name is the enum member's name, so the template's state names must
        /// match the RowSelectionState members.
        /// </summary>
        internal void GoToSelectionState(AdvRowControl.RowSelectionState state)
        {
            if (Row != null && !Row.ParentGrid.HighlightSelectedCellRowHeader)
            {
                // When the grid does not highlight headers of rows that contain selected cells,
                // those states are shown as Unselected. The foreground is then reset too.
                if (state == AdvRowControl.RowSelectionState.CellSelectedWithin || state == AdvRowControl.RowSelectionState.CellSelectedWithinInactive)
                    state = AdvRowControl.RowSelectionState.Unselected;
            }

            VisualStateManager.GoToState(this, state.ToString(), true);
            UpdateForeground(state);
        }
#endregion

        #region Event Processors
        private void ProcessClick(MouseButtonEventArgs e)
        {
            // Rows that are clickable, and rows that cannot be selected, ignore header clicks.
            if (Row.IsClickable || !Row.IsSelectableInternal)
                return;

            // The event is marked handled only when DoSelectByClick reports it, but focus moves to
            // the row in every case.
            e.Handled = Row.DoSelectByClick();
            Row.Focus();
        }

        /// <summary>
        /// Occurs when the thumb of a Thumb control is dragged.
        /// </summary>
        private void HandleThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            Thumb t = (Thumb)e.OriginalSource;
            // A horizontally stretched thumb changes the row height. A vertically stretched thumb
            // changes the header width.
            if (e.VerticalChange != 0 && t.HorizontalAlignment == HorizontalAlignment.Stretch)
            {
                // Example: ActualHeight 24 and a drag of -30 gives Max(MinHeight, -6), so the row
                // never shrinks below MinHeight.
                Row.UserSetHeight(Math.Max(MinHeight, ActualHeight + e.VerticalChange));
            }
            else if (e.HorizontalChange != 0 && t.VerticalAlignment == VerticalAlignment.Stretch)
            {
                AdvGrid grid = (AdvGrid)Row.ParentTable;

                // Turning off automatic sizing stops MeasureOverride from growing the width past
                // the user's chosen value.
                grid.AutoSetRowHeaderWidth = false;
                grid.RowHeaderWidth = Math.Max(MinWidth, grid.RowHeaderWidth + e.HorizontalChange);
            }
        }
        #endregion

        #region Private Methods

        private void UpdateForeground(AdvRowControl.RowSelectionState selectionState)
        {
            // Clearing first lets states with no case below, such as Unselected, fall back to the
            // style's foreground.
            this.ClearValue(ForegroundProperty);

            switch (selectionState)
            {
                case AdvRowControl.RowSelectionState.Selected:
                case AdvRowControl.RowSelectionState.AllColumnsSelected:
                    // A resource reference follows later changes to the brush resource instead of
                    // copying its current value.
                    this.SetResourceReference(ForegroundProperty, AdvGridRow.RowSelectedHeaderForegroundKey);
                    break;
                
                case AdvRowControl.RowSelectionState.CellSelectedWithin:
                    this.SetResourceReference(ForegroundProperty, AdvGridRow.CellSelectedHeaderForegroundKey);
                    break;

                case AdvRowControl.RowSelectionState.SelectedInactive:
                case AdvRowControl.RowSelectionState.CellSelectedWithinInactive:
                case AdvRowControl.RowSelectionState.AllColumnsSelectedInactive:
                    this.SetResourceReference(ForegroundProperty, AdvGridRow.SelectedInactiveForegroundKey);
                    break;

                default:
                    break;
            }
        }
        #endregion

    }
}
