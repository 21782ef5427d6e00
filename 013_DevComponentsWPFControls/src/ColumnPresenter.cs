/*
 * A WPF header control for one column of a table: it mirrors a ColumnDefinition, turns header
 * clicks into sorting or column selection, resizes columns from its thumb, and drives visual
 * states for selection and pinning. Values flow both ways. The definition's PropertyChanged event
 * copies a fixed set of properties into this control, and OnPropertyChanged pushes IsSelected,
 * Visibility and Pin back into the definition; WPF raises no change when the value is equal, which
 * ends the round trip. OnApplyTemplate must run before pin states apply, because it fetches the
 * header and thumb parts and sets the flag that enables pin handling. The owning table is found
 * through ParentColumns, either directly or through a tree node.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Displays a sortable and resizable column header.
    /// </summary>
    [TemplatePart(Name = "ResizeThumb", Type = typeof (Thumb))]
    [DesignTimeVisible(false)]
    [TemplatePart(Name = "Header", Type = typeof (Button))]
    public class ColumnPresenter: Control
    {
        /// <summary>
        /// Overrides the default style key so the theme style keyed to ColumnPresenter is used
        /// rather than the base Control style; without it the template parts would never be
        /// created.
        /// </summary>
        static ColumnPresenter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (ColumnPresenter),
                                                     new FrameworkPropertyMetadata(typeof (ColumnPresenter)));
        }

        /// <summary>
        /// Picks the visual selection state from three inputs: this column's IsSelected, whether a
        /// cell in the column is selected (only when the owner highlights such headers), and
        /// whether the table counts as focused. For example, a selected column in an inactive,
        /// focus-aware table gives SelectedInactive, and an unselected column with a selected cell
        /// in an active table gives CellSelectedWithin. With no ParentColumns or owner the result
        /// is always Unselected.
        /// </summary>
        internal ColumnPresenter.SelectionState GetSelectionState()
        {
            if (ParentColumns==null || ParentColumns.ColumnsOwner==null)
                return SelectionState.Unselected;

            // An owner that is not selection-focus-aware is treated as always focused, so the
            // SelectedInactive state can only appear for focus-aware owners.
            bool hasFocus = IsOwnerActive() || !ParentColumns.ColumnsOwner.IsSelectionFocusAware;

            SelectionState state = SelectionState.Unselected;
            // A selected column wins over a selected cell within it. Both cases fall back to the
            // same SelectedInactive state when focus is lost.
            if (IsSelected)
                state = hasFocus ? SelectionState.ColumnSelected : SelectionState.SelectedInactive;
            else if(ParentColumns.ColumnsOwner.HighlightSelectedCellColumnHeader && ColumnDefinition!=null && ColumnDefinition.IsCellSelectedWithin)
                state = hasFocus ? SelectionState.CellSelectedWithin : SelectionState.SelectedInactive;
            return state;
        }
        /// <summary>
        /// Returns true when no parent table can be found, so a presenter outside a table never
        /// shows the inactive state on this account.
        /// </summary>
        private bool IsOwnerActive()
        {
            AdvTabularControl table = GetParentTable();
            return (table == null || table.IsActive);
        }

        /// <summary>
        /// Occurs when the column header is clicked.
        /// </summary>
        public event RoutedEventHandler HeaderClicked
        {
            add { AddHandler(HeaderClickedEvent, value); }
            remove { RemoveHandler(HeaderClickedEvent, value); }
        }
        /// <summary>
        /// Bubbling event. HandleHeaderClick checks its Handled flag after raising it, so a handler
        /// higher up can mark it handled and suppress the definition's built-in click behaviour.
        /// </summary>
        public static readonly RoutedEvent HeaderClickedEvent = EventManager.RegisterRoutedEvent("HeaderClicked",
            RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (ColumnPresenter));

        /// <summary>
        /// Occurs when the column has been selected.
        /// </summary>
        public event RoutedEventHandler Selected
        {
            add { AddHandler(SelectedEvent, value); }
            remove { RemoveHandler(SelectedEvent, value); }
        }
        /// <summary>
        /// Raised from HandleIsSelectedChanged after the column becomes selected and any
        /// focused-column update has been made.
        /// </summary>
        public static readonly RoutedEvent SelectedEvent = EventManager.RegisterRoutedEvent("Selected",
            RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (ColumnPresenter));

        /// <summary>
        /// Occurs when the column has been unselected.
        /// </summary>
        public event RoutedEventHandler Unselected
        {
            add { AddHandler(UnselectedEvent, value); }
            remove { RemoveHandler(UnselectedEvent, value); }
        }
        /// <summary>
        /// Raised from HandleIsSelectedChanged when IsSelected turns false, after the table's
        /// IsActiveChanged handler is detached.
        /// </summary>
        public static readonly RoutedEvent UnselectedEvent = EventManager.RegisterRoutedEvent("Unselected",
            RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (ColumnPresenter));

        /// <summary>
        /// Occurs when the column pin changes.
        /// </summary>
        public event RoutedEventHandler PinChanged
        {
            add { AddHandler(PinChangedEvent, value); }
            remove { RemoveHandler(PinChangedEvent, value); }
        }
        /// <summary>
        /// Raised once per call to HandlePinChanged, after the pin states of all sibling presenters
        /// have been recomputed.
        /// </summary>
        public static readonly RoutedEvent PinChangedEvent = EventManager.RegisterRoutedEvent("PinChanged",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ColumnPresenter));

        
        /// <summary>
        /// Gets/sets the active ColumnDefinition for this presenter.
        /// </summary>
        public ColumnDefinition ColumnDefinition
        {
            get { return _ColumnDefinition; }
            // Only code in this assembly can swap the definition. The handler moves from the old
            // definition to the new one, so only the current definition's changes are mirrored
            // into this control.
            internal set
            {
                // Returning early on the same instance keeps the handler from being attached
                // twice, which would apply every change twice.
                if (value == _ColumnDefinition) return;

                if (_ColumnDefinition != null)
                    _ColumnDefinition.PropertyChanged -= ColumnDefinition_PropertyChanged;

                _ColumnDefinition = value;

                if (_ColumnDefinition != null)
                    _ColumnDefinition.PropertyChanged += ColumnDefinition_PropertyChanged;
            }
        }

        /// <summary>
        /// Gets the parent ColumnsPresenter.
        /// </summary>
        internal ColumnsPresenter ParentColumns { get; set; }

        /// <summary>
        /// Taken from the header's DesiredSize, so it is only meaningful after a measure pass. It
        /// is 0 before the template is applied or when the template has no header part that is a
        /// ColumnHeader.
        /// </summary>
        internal double HeaderHeight
        {
            get
            {
                if (_Header == null)
                    return 0;
                return _Header.DesiredSize.Height;
            }
        }
        /// <summary>
        /// Backing field for ColumnDefinition. It is set only through the internal setter, which
        /// also manages the PropertyChanged subscription.
        /// </summary>
        private ColumnDefinition _ColumnDefinition;
        /// <summary>
        /// The template's "Header" part, cast to ColumnHeader. It stays null until OnApplyTemplate
        /// runs, and every use of it checks for null.
        /// </summary>
        private ColumnHeader _Header;

        /// <summary>
        /// Gets/sets the alternation index for the column.
        /// </summary>
        public int AlternationIndex
        {
            get { return (int)GetValue(AlternationIndexProperty); }
            // SetCurrentValue changes the effective value without replacing a binding or style
            // setter that may supply this property.
            set { SetCurrentValue(AlternationIndexProperty, value); }
        }
        public static readonly DependencyProperty AlternationIndexProperty =
            DependencyProperty.Register("AlternationIndex", typeof(int), typeof(ColumnPresenter), new UIPropertyMetadata(0));

        
        public Brush HeaderBackground
        {
            get { return (Brush)GetValue(HeaderBackgroundProperty); }
            set { SetValue(HeaderBackgroundProperty, value); }
        }
        /// <summary>
        /// AddOwner shares the same DependencyProperty object as
        /// ColumnDefinition.HeaderBackgroundProperty, so its metadata default applies here too. It
        /// receives values through SetPropertyFromDefinition.
        /// </summary>
        public static readonly DependencyProperty HeaderBackgroundProperty = ColumnDefinition.HeaderBackgroundProperty
            .AddOwner(typeof(ColumnPresenter));

        public Thickness HeaderBorderThickness
        {
            get { return (Thickness)GetValue(HeaderBorderThicknessProperty); }
            set { SetCurrentValue(HeaderBorderThicknessProperty, value); }
        }
        /// <summary>
        /// Shared with ColumnDefinition and copied from the definition both at template time and on
        /// change. The setter uses SetCurrentValue, so existing bindings survive.
        /// </summary>
        public static readonly DependencyProperty HeaderBorderThicknessProperty = ColumnDefinition.HeaderBorderThicknessProperty
            .AddOwner(typeof(ColumnPresenter));

        public Brush HeaderBorderBrush
        {
            get { return (Brush)GetValue(HeaderBorderBrushProperty); }
            set { SetValue(HeaderBorderBrushProperty, value); }
        }
        /// <summary>
        /// Registered on this class alone, unlike most header properties here. No code in this
        /// class copies it from the definition, so it comes only from styles or direct setting.
        /// </summary>
        public static readonly DependencyProperty HeaderBorderBrushProperty = DependencyProperty.Register("HeaderBorderBrush", typeof(Brush), typeof(ColumnPresenter), new UIPropertyMetadata((PropertyChangedCallback)null));

        public Brush HeaderGridLineBrush
        {
            get { return (Brush)GetValue(HeaderGridLineBrushProperty); }
            set { SetCurrentValue(HeaderGridLineBrushProperty, value); }
        }
        /// <summary>
        /// Registered only on this class with no default given, so it is null unless a style or
        /// caller supplies a brush.
        /// </summary>
        public static readonly DependencyProperty HeaderGridLineBrushProperty = DependencyProperty.Register("HeaderGridLineBrush", typeof(Brush), typeof(ColumnPresenter));

        public double HeaderGridLineWidth
        {
            get { return (double)GetValue(HeaderGridLineWidthProperty); }
            set { SetCurrentValue(HeaderGridLineWidthProperty, value); }
        }
        /// <summary>
        /// Defaults to 0. Nothing in this class reads it; it is exposed for the template to use.
        /// </summary>
        public static readonly DependencyProperty HeaderGridLineWidthProperty = DependencyProperty.Register("HeaderGridLineWidth", typeof(double), typeof(ColumnPresenter), new UIPropertyMetadata(0d));

        
        /// <summary>
        /// Gets whether a cell of this column is selected.
        /// </summary>
        public bool IsCellSelectedWithin
        {
            // Read-only from outside: no public setter exists. The value arrives from the
            // definition through SetCurrentValue in the sync methods.
            get { return (bool)GetValue(IsCellSelectedWithinProperty); }
        }
        /// <summary>
        /// Shares the definition's property and adds a change callback, so each time the mirrored
        /// value flips the header's selection visuals are updated.
        /// </summary>
        public static readonly DependencyProperty IsCellSelectedWithinProperty = ColumnDefinition.IsCellSelectedWithinProperty
            .AddOwner(typeof(ColumnPresenter), new PropertyMetadata(new PropertyChangedCallback(delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
                                                                                                    {
                                                                                                        ((ColumnPresenter)s).HandleIsCellSelectedWithinChanged((bool)e.NewValue);
                                                                                                    })));

        
        /// <summary>
        /// Gets/sets whether the column is selectable (regardless of the SelectionMode).
        /// </summary>
        public bool IsSelectable
        {
            get { return (bool)GetValue(IsSelectableProperty); }
            // Changing this does not re-run the IsSelected coercion in the code shown. It only
            // affects later attempts to set IsSelected to true and clicks through DoSelection.
            set { SetCurrentValue(IsSelectableProperty, value); }
        }
        public static readonly DependencyProperty IsSelectableProperty = ColumnDefinition.IsSelectableProperty
            .AddOwner(typeof(ColumnPresenter));

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetCurrentValue(IsSelectedProperty, value); }
        }
        /// <summary>
        /// The change callback runs the selection side effects. The coerce callback stops a column
        /// from becoming selected while it is not selectable.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = ColumnDefinition.IsSelectedProperty
            .AddOwner(typeof(ColumnPresenter), new FrameworkPropertyMetadata(new PropertyChangedCallback(delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
                                                                                                  {
                                                                                                      ((ColumnPresenter)s).HandleIsSelectedChanged((bool)e.NewValue);
                                                                                                  }), new CoerceValueCallback(delegate(DependencyObject s, Object v)
                                                                                                                                  {
                                                                                                                                      // Deselecting is always allowed, so false passes
                                                                                                                                      // through unchanged.
                                                                                                                                      if (!(bool) v)
                                                                                                                                          return v;
                                                                                                                                      // A request for true becomes whatever IsSelectable
                                                                                                                                      // is. With IsSelectable false, setting IsSelected to
                                                                                                                                      // true leaves it false and no Selected event fires.
                                                                                                                                      return ((ColumnPresenter) s).IsSelectable;
                                                                                                                                  })));

        public ColumnPin Pin
        {
            get { return (ColumnPin)GetValue(PinProperty); }
            set { SetCurrentValue(PinProperty, value); }
        }
        /// <summary>
        /// Shares the definition's Pin property. Each change calls HandlePinChanged, which does
        /// nothing until the template has been applied.
        /// </summary>
        public static readonly DependencyProperty PinProperty = ColumnDefinition.PinProperty.AddOwner(typeof(ColumnPresenter),
                                                                                                      new UIPropertyMetadata(
                                                                                                          new PropertyChangedCallback(delegate(
                                                                                                                                          DependencyObject
                                                                                                                                              s,
                                                                                                                                          DependencyPropertyChangedEventArgs
                                                                                                                                              e)
                                                                                                                                      {
                                                                                                                                          ((ColumnPresenter)s).HandlePinChanged((ColumnPin)e.NewValue);
                                                                                                                                      })));

        /// <summary>
        /// Set in OnApplyTemplate and never cleared. HandlePinChanged checks it because pin states
        /// act on template visual states and the header part.
        /// </summary>
        private bool _IsTemplateApplied;
        /// <summary>
        /// Wires the template parts and then replays state that could not be shown before the
        /// template existed: pin state and values held by the definition.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Set before HandlePinChanged is called below, otherwise that call would return
            // immediately.
            _IsTemplateApplied = true;

            // The thumb part is optional. Without it the column simply cannot be resized by
            // dragging.
            Thumb resizeThumb = GetTemplateChild("ResizeThumb") as Thumb;
            if (resizeThumb != null)
            {
                resizeThumb.DragDelta += HandleResizeThumbDragDelta;
                // Double-clicking the grid-line thumb fits the column to its content, but only if
                // the definition enables it. This dereferences ColumnDefinition, so a definition
                // must be assigned by then.
                resizeThumb.MouseDoubleClick += delegate
                                                    {
                                                        if (ColumnDefinition.DoubleClickHeaderGridlineSizesToContent)
                                                            ColumnDefinition.SetSizeToFitContent();
                                                    };
            }

            // Declared in TemplatePart as a Button but cast to ColumnHeader. A template whose
            // header is a plain Button leaves _Header null, so clicks are not handled and
            // HeaderHeight reads 0.
            _Header = GetTemplateChild("Header") as ColumnHeader;
            if (_Header != null) {
                // Gives the header a back-reference before the click handler is attached, so the
                // header can reach this presenter once clicks arrive.
                _Header.ColumnPresenter = this;
                _Header.Click += HandleHeaderClick;
            }

            // Pin changes made before the template existed were ignored by HandlePinChanged, so a
            // non-default pin is applied now. NotPinned needs no replay.
            if (this.Pin != ColumnPin.NotPinned)
                HandlePinChanged(Pin);

            // Copies every mapped definition value the definition has set, because changes raised
            // before this point may have been missed.
            SetPropertiesFromDefinition(ColumnDefinition);
        }

        /// <summary>
        /// Lowers this presenter below its siblings when the pointer is within 3 device-independent
        /// pixels of its left edge, and raises it above them elsewhere. Panel ZIndex sets draw
        /// order and hit-test order among siblings. For example, X = 2 gives -1 and X = 10 gives 1.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var pos = e.GetPosition(this);
            if (pos.X <= 3) {
                Panel.SetZIndex(this, -1);
            }
            else {
                Panel.SetZIndex(this, 1);
            }
        }

        /// <summary>
        /// Returns to the neutral ZIndex of 0 when the pointer leaves, so no presenter stays raised
        /// or lowered.
        /// </summary>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            Panel.SetZIndex(this, 0);
        }

        /// <summary>
        /// Pushes local changes back to the definition for three properties. Together with
        /// ColumnDefinition_PropertyChanged this keeps both sides in step. WPF raises no change
        /// when the value is equal, so the round trip stops after one pass.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Assumes ColumnDefinition is not null whenever one of these three properties changes
            // on the presenter.
            if (e.Property == IsSelectedProperty)
                ColumnDefinition.SetCurrentValue(ColumnDefinition.IsSelectedProperty, e.NewValue);
            else if (e.Property == VisibilityProperty)
                ColumnDefinition.SetCurrentValue(ColumnDefinition.VisibilityProperty, e.NewValue);
            else if(e.Property == PinProperty)
                ColumnDefinition.SetCurrentValue(ColumnDefinition.PinProperty, e.NewValue);
        }

        /// <summary>
        /// Raises the <see cref="HeaderClicked"/> event.
        /// </summary>
        /// <remarks>
        /// If the Header click is handled, then the default header click behavior of the ColumnDefinition is skipped.
        /// </remarks>
        /// <param name="args">Event arguments</param>
        protected virtual void OnHeaderClicked(RoutedEventArgs args)
        {
            // Only raises the event; the caller reads args.Handled afterwards to decide whether
            // the built-in behaviour runs.
            RaiseEvent(args);
        }

        /// <summary>
        /// Raises the <see cref="Selected"/> event.
        /// </summary>
        protected virtual void OnSelected()
        {
            // The event's source is this presenter, so bubbling handlers can tell which column was
            // selected.
            var e = new RoutedEventArgs(SelectedEvent, this);
            RaiseEvent(e);
        }

        /// <summary>
        /// Raises the <see cref="Unselected"/> event.
        /// </summary>
        protected virtual void OnUnselected()
        {
            var e = new RoutedEventArgs(UnselectedEvent, this);
            RaiseEvent(e);
        }

        /// <summary>
        /// Raises the <see cref="PinChanged"/> event.
        /// </summary>
        protected virtual void OnPinChanged()
        {
            var e = new RoutedEventArgs(PinChangedEvent, this);
            RaiseEvent(e);
        }

        /// <summary>
        /// Delegates range selection to the owning table and returns false when no table can be
        /// found.
        /// </summary>
        internal bool ExtendSelection(ColumnPresenter extendTo)
        {
            AdvTabularControl table = GetParentTable();
            return (table == null ? false : table.ExtendSelection(extendTo));
        }
        /// <summary>
        /// The columns owner is either a table itself or a tree node that points to its table. Any
        /// other owner, or no ParentColumns, yields null.
        /// </summary>
        internal AdvTabularControl GetParentTable()
        {
            if (this.ParentColumns == null) return null;

            var table = ParentColumns.ColumnsOwner as AdvTabularControl;
            if (table != null) return table;

            var node = ParentColumns.ColumnsOwner as AdvTreeNode;
            if (node == null) return null;

            return node.ParentTable;
        }

        /// <summary>
        /// Turns a raw header click into the HeaderClicked event, then runs the definition's chosen
        /// click behaviour unless a handler marked the event handled.
        /// </summary>
        private void HandleHeaderClick(object sender, RoutedEventArgs e)
        {
            var headerClicked = new RoutedEventArgs(HeaderClickedEvent, this);
            OnHeaderClicked(headerClicked);

            // Handlers of HeaderClicked run during RaiseEvent, so Handled already reflects their
            // decision here.
            if (headerClicked.Handled)
                return;

            if (ColumnDefinition == null)
                return;

            // Any behaviour value not listed here does nothing.
            switch (ColumnDefinition.HeaderClickBehavior)
            {
                case ColumnHeaderClickBehavior.Nothing:
                    break;

                case ColumnHeaderClickBehavior.SortByColumn:
                    ToggleColumnSort(false);
                    break;

                case ColumnHeaderClickBehavior.SortByColumnWithClear:
                    ToggleColumnSort(true);
                    break;

                case ColumnHeaderClickBehavior.SelectColumn:
                    DoSelection();
                    break;
            }
        }
        /// <summary>
        /// Computes the next sort direction and hands it to the column collection, which applies
        /// it. Two-state cycle: None to Ascending, Ascending to Descending, Descending to
        /// Ascending. With threeState, Descending goes to None instead, giving None, Ascending,
        /// Descending, None. Unsortable columns are left untouched.
        /// </summary>
        private void ToggleColumnSort(bool threeState)
        {
            if (ParentColumns.ColumnsOwner == null)
                return;

            ColumnSort oldSort = ColumnDefinition.ColumnSort;

            if (oldSort == ColumnSort.Unsortable)
                return;

            ColumnSort newSort;

            // The three-state test comes first, because Descending would otherwise match the next
            // branch and go back to Ascending.
            if (threeState && oldSort == ColumnSort.Descending)
                newSort = ColumnSort.None;
            else if (oldSort == ColumnSort.None || oldSort == ColumnSort.Descending)
                newSort = ColumnSort.Ascending;
            else
                newSort = ColumnSort.Descending;

            // UpdateColumnSort receives both the column and the new value, so the collection
            // decides how the sort applies across its columns.
            ParentColumns.ColumnDefinitions.UpdateColumnSort(ColumnDefinition, newSort);
        }
        /// <summary>
        /// Applies a header click as column selection according to the collection's SelectionMode.
        /// Non-selectable columns ignore the click even though IsSelected coercion would also block
        /// it.
        /// </summary>
        private void DoSelection()
        {
            if (!IsSelectable)
                return;

            switch (ColumnDefinition.ParentCollection.SelectionMode)
            {
                // Single mode: all selected columns are cleared first, so at most this column ends
                // up selected.
                case System.Windows.Controls.SelectionMode.Single:
                    ClearSelectedColumns();
                    ColumnDefinition.IsSelected = true;
                    break;

                // Multiple mode: each click toggles only this column and leaves the others as they
                // are.
                case System.Windows.Controls.SelectionMode.Multiple:
                    ColumnDefinition.IsSelected = !ColumnDefinition.IsSelected;
                    break;

                case System.Windows.Controls.SelectionMode.Extended:
                    // Modifiers must match exactly. Ctrl+Shift together, or Alt, fall to the
                    // default branch and replace the selection.
                    switch (Keyboard.Modifiers)
                    {
                        case ModifierKeys.Control:
                            ColumnDefinition.IsSelected = !ColumnDefinition.IsSelected;
                            break;

                        case ModifierKeys.Shift:
                            // Shift extends the selection from the table's existing anchor to this
                            // column. Without a parent table nothing happens.
                            this.ExtendSelection(this);
                            break;

                        default:
                            ClearSelectedColumns();
                            ColumnDefinition.IsSelected = true;
                            break;
                    }
                    break;
            }
            
            return;
        }
        /// <summary>
        /// Deselects every selected column in the same collection, including this one. Setting
        /// IsSelected changes the items, not the collection, so the filtered enumeration can run
        /// while it does so.
        /// </summary>
        private void ClearSelectedColumns()
        {
            foreach (var column in ColumnDefinition.ParentCollection.Where(c => c.IsSelected))
                column.IsSelected = false;
        }

        /// <summary>
        /// Runs the side effects of a selection change. It attaches or detaches the table-activity
        /// handler, sets the focused column, raises Selected or Unselected, notifies the table, and
        /// then refreshes the visual state.
        /// </summary>
        private void HandleIsSelectedChanged(bool newIsSelected)
        {
            AdvTabularControl owner = GetParentTable();

            if (newIsSelected)
            {
                // While selected, the column listens for table activation so it can switch between
                // ColumnSelected and SelectedInactive.
                if(owner!=null)
                    owner.IsActiveChanged += HandleParentTableIsActiveChanged;

                ColumnDefinition cd = ColumnDefinition;
                // Without a definition there is no collection to update. This early return also
                // skips the table notification and the visual-state refresh below.
                if (cd == null)
                    return;

                // Focus moves to this column only when it is the only selected column. Ctrl-adding
                // a second column leaves the earlier focused column in place.
                if (cd.ParentCollection.FocusedColumn != cd && (cd.ParentCollection.SelectedColumns.Count() == 1))
                    cd.ParentCollection.FocusedColumn = cd;
                
                OnSelected();
            }
            else
            {
                if (owner != null)
                    owner.IsActiveChanged -= HandleParentTableIsActiveChanged;

                OnUnselected();
            }

            // The table is told after Selected or Unselected has been raised, so event handlers
            // run before the table reacts.
            if (owner != null)
                owner.NotifyIsSelectedChanged(this);

            // Refreshed last so the visual state reflects the final IsSelected and table activity.
            GoToSelectionState();
        }
        /// <summary>
        /// Refreshes visuals at once, then follows table activity only for focus-aware owners,
        /// because only they can show the inactive variant.
        /// </summary>
        private void HandleIsCellSelectedWithinChanged(bool isCellSelectedWithin)
        {
            GoToSelectionState();

            AdvTabularControl owner = GetParentTable();
            if (owner == null || !owner.IsSelectionFocusAware)
                return;

            // Subscription follows the flag. Each true attaches the handler and each false
            // detaches it, so the two must arrive in pairs to avoid duplicate handlers.
            if (isCellSelectedWithin)
                owner.IsActiveChanged += HandleParentTableIsActiveChanged;
            else
                owner.IsActiveChanged -= HandleParentTableIsActiveChanged;
        }
        /// <summary>
        /// The table's active state feeds GetSelectionState, so each change recomputes the state.
        /// </summary>
        private void HandleParentTableIsActiveChanged(object sender, EventArgs e)
        {
            GoToSelectionState();
        }
        /// <summary>
        /// The enum member name is passed as the state name, so the template must define visual
        /// states named Unselected, ColumnSelected, SelectedInactive and CellSelectedWithin. The
        /// header receives the same state.
        /// </summary>
        private void GoToSelectionState()
        {
            ColumnPresenter.SelectionState state = GetSelectionState();
            VisualStateManager.GoToState(this, state.ToString(), true);

            if (_Header != null)
                _Header.GoToSelectionState(state);
        }

        /// <summary>
        /// Recomputes pin visuals for every presenter in the parent, because the first right-pinned
        /// and last left-pinned columns change when any column's pin changes. Example with pins
        /// Left, Left, None, Right, Right and the separator on: PinnedLeft, PinnedLeftLast,
        /// untouched, PinnedRightFirst, PinnedRight. With the separator off both left columns are
        /// PinnedLeft and both right columns are PinnedRight.
        /// </summary>
        private void HandlePinChanged(ColumnPin newPin)
        {
            if (!_IsTemplateApplied)
                return;

            // Only this presenter is moved to NotPinned. Other unpinned presenters are skipped by
            // the loop below and keep their current state.
            if (newPin == ColumnPin.NotPinned)
                VisualStateManager.GoToState(this, "NotPinned", true);

            ColumnPresenter lastLeft = null;
            bool foundRight = false;

            // Read once before the loop so every presenter is judged by the same setting.
            bool showSeparator = ParentColumns.ColumnsOwner.ShowPinnedColumnOrRowSeparator;

            foreach (ColumnPresenter columnPresenter in ParentColumns.ColumnPresenters)
            {
                switch (columnPresenter.Pin)
                {
                    case ColumnPin.Left:
                        columnPresenter.GoToPinState("PinnedLeft");
                        lastLeft = columnPresenter;
                        break;

                    case ColumnPin.Right:
                        if (!foundRight && showSeparator) {
                            columnPresenter.GoToPinState("PinnedRightFirst");
                        } else {
                            columnPresenter.GoToPinState("PinnedRight");
                        }
                        foundRight = true;
                        break;
                }
            }

            if (showSeparator && lastLeft != null) {
                lastLeft.GoToPinState("PinnedLeftLast");
            }

            OnPinChanged();
        }
        /// <summary>
        /// Applies the pin state to both the presenter and its header, so both templates must
        /// define the state names used above.
        /// </summary>
        private void GoToPinState(string state)
        {
            VisualStateManager.GoToState(this, state, true);
            if (_Header != null)
                VisualStateManager.GoToState(_Header, state, true);
        }

        /// <summary>
        /// Resizes the column by the thumb's horizontal drag. When the scroll viewer's horizontal
        /// bar is disabled, total width must stay fixed, so width is traded between neighbouring
        /// columns instead.
        /// </summary>
        private void HandleResizeThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            var thumb = (Thumb)e.OriginalSource;
            
            if(ParentColumns.ColumnScroll!=null && ParentColumns.ColumnScroll.HorizontalScrollBarVisibility==ScrollBarVisibility.Disabled)
            {
                ResizeToFixedRightEdge(thumb,e.HorizontalChange);
                return;
            }

            double change = e.HorizontalChange;
            // A thumb on the left edge moves opposite to the width change. Dragging it 20 to the
            // right shrinks the column: width 100 becomes 80.
            if (thumb.HorizontalAlignment == HorizontalAlignment.Left)
                change = -change;

            ColumnDefinition cd = this.ColumnDefinition;
            // Width never drops below the presenter's MinWidth. With MinWidth 20, width 30 and
            // change -25, the result is 20, not 5.
            cd.UserSetPixelWidth(Math.Max(this.MinWidth, cd.PixelWidth+change));
        }
        /// <summary>
        /// Moves the boundary between two adjacent columns without changing their total, with each
        /// side floored at 30. A right-edge thumb pairs this column with the next one. A left-edge
        /// thumb pairs the previous column with this one.
        /// </summary>
        private void ResizeToFixedRightEdge(Thumb thumb, double change)
        {
            ColumnDefinition target, adjacent;
            
            switch (thumb.HorizontalAlignment)
            {
                case HorizontalAlignment.Right:
                    target = this.ColumnDefinition;
                    adjacent = target.NextColumn;
                    break;

                case HorizontalAlignment.Left:
                    adjacent = this.ColumnDefinition;
                    target = adjacent.PreviousColumn;
                    break;

                // Center and Stretch alignments give no edge to drag, so the drag is ignored.
                case HorizontalAlignment.Center:
                    return;
                default:
                    return;
            }

            // At the first or last column there is no partner to trade with, so nothing is
            // resized.
            if (target == null || adjacent == null)
                return;

            if(change<0) // shrink target, grow adjacent
            {
                // Clamps the shrinking target at 30 and passes on only what it really lost. Target
                // 50 with change -30 gives 20, so change becomes -20, the target is set to 30 and
                // the adjacent column grows by 20.
                double targetWidth = target.PixelWidth + change;
                if(targetWidth<30)
                {
                    change = change +(30 - targetWidth);
                    targetWidth = 30;
                }
                target.UserSetPixelWidth(targetWidth);

                // When the target was already at 30 or less, change is no longer negative and the
                // adjacent column keeps its width.
                if(change<0)
                  adjacent.UserSetPixelWidth(adjacent.PixelWidth-change);
            }
            else if (change > 0) // grow target, shrink adjacent
            {
                // Mirrors the shrink case for the adjacent column. Adjacent 40 with change 25
                // gives 15, so change becomes 10, adjacent is set to 30 and the target grows by
                // 10.
                double adjacentWidth = adjacent.PixelWidth - change;
                if (adjacentWidth < 30)
                {
                    change = change - (30 - adjacentWidth);
                    adjacentWidth = 30;
                }
                adjacent.UserSetPixelWidth(adjacentWidth);

                if(change>0)
                    target.UserSetPixelWidth(target.PixelWidth + change);
            }
        }

        /// <summary>
        /// Initial bulk copy from the definition. The same properties are kept current afterwards
        /// by SetPropertyFromDefinition(DependencyProperty, object). A property added to one list
        /// must be added to the other as well.
        /// </summary>
        private void SetPropertiesFromDefinition(ColumnDefinition definition)
        {
            SetPropertyFromDefinition(definition, ColumnDefinition.VisibilityProperty, VisibilityProperty);
            SetPropertyFromDefinition(definition, ColumnDefinition.IsSelectedProperty, IsSelectedProperty);
            SetPropertyFromDefinition(definition, ColumnDefinition.PinProperty, PinProperty);
            SetPropertyFromDefinition(definition, ColumnDefinition.IsCellSelectedWithinProperty, IsCellSelectedWithinProperty);
            SetPropertyFromDefinition(definition, ColumnDefinition.IsSelectableProperty, IsSelectableProperty);
            SetPropertyFromDefinition(definition, ColumnDefinition.PaddingProperty, PaddingProperty);
            SetPropertyFromDefinition(definition, ColumnDefinition.HeaderBackgroundProperty, HeaderBackgroundProperty);
            SetPropertyFromDefinition(definition, ColumnDefinition.BackgroundProperty, BackgroundProperty);
            SetPropertyFromDefinition(definition, ColumnDefinition.HorizontalContentAlignmentProperty, HorizontalContentAlignmentProperty);
            SetPropertyFromDefinition(definition, ColumnDefinition.VerticalContentAlignmentProperty, VerticalContentAlignmentProperty);
            SetPropertyFromDefinition(definition, ColumnDefinition.HeaderBorderThicknessProperty, HeaderBorderThicknessProperty);
        }
        private void SetPropertyFromDefinition(ColumnDefinition definition, DependencyProperty definitionProperty, DependencyProperty propertyToSet)
        {
            // Properties that IsUnsetValue reports as unset on the definition are skipped, so the
            // presenter keeps its own style or default value for them.
            if (!definitionProperty.IsUnsetValue(definition, true))
                SetCurrentValue(propertyToSet, definition.GetValue(definitionProperty));
        }
        /// <summary>
        /// Receives every property change the definition reports and forwards it to the mapping
        /// below.
        /// </summary>
        private void ColumnDefinition_PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            SetPropertyFromDefinition(e.Property, e.NewValue);
        }
        /// <summary>
        /// Maps a changed definition property to the matching presenter property. Properties not
        /// listed, such as HeaderBorderBrush, are ignored. The values are set with SetCurrentValue,
        /// so bindings on the presenter survive.
        /// </summary>
        private void SetPropertyFromDefinition(DependencyProperty definitionProperty, object value)
        {
            if (definitionProperty == ColumnDefinition.IsSelectedProperty)
                SetCurrentValue(IsSelectedProperty, value);
            else if (definitionProperty == ColumnDefinition.IsCellSelectedWithinProperty)
                SetCurrentValue(IsCellSelectedWithinProperty, value);
            else if (definitionProperty == ColumnDefinition.VisibilityProperty)
                SetCurrentValue(VisibilityProperty, value);
            else if (definitionProperty == ColumnDefinition.PinProperty)
                SetCurrentValue(PinProperty, value);
            else if (definitionProperty == ColumnDefinition.IsSelectableProperty)
                SetCurrentValue(IsSelectableProperty, value);
            else if (definitionProperty == ColumnDefinition.PaddingProperty)
                SetCurrentValue(PaddingProperty, value);
            else if (definitionProperty == ColumnDefinition.HeaderBackgroundProperty)
                SetCurrentValue(HeaderBackgroundProperty, value);
            else if (definitionProperty == ColumnDefinition.BackgroundProperty)
                SetCurrentValue(BackgroundProperty, value);
            else if (definitionProperty == ColumnDefinition.HorizontalContentAlignmentProperty)
                SetCurrentValue(HorizontalContentAlignmentProperty, value);
            else if (definitionProperty == ColumnDefinition.VerticalContentAlignmentProperty)
                SetCurrentValue(VerticalContentAlignmentProperty, value);
            else if (definitionProperty == ColumnDefinition.HeaderBorderThicknessProperty)
                SetCurrentValue(HeaderBorderThicknessProperty, value);
        }


        /// <summary>
        /// Member names are used directly as visual state names, so renaming one requires the same
        /// rename in the templates.
        /// </summary>
        internal enum SelectionState
        {
            Unselected,
            ColumnSelected,
            /// <summary>
            /// Covers both a selected column and a column holding a selected cell once a
            /// focus-aware table is no longer active.
            /// </summary>
            SelectedInactive,
            CellSelectedWithin,
        }
        
        #region BorderBrushKey

        /// <summary>
        /// Resource key for the Border Brush
        /// </summary>
        public static readonly ComponentResourceKey BorderBrushKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                              "BorderBrushKey");

        #endregion

        #region HeaderForegroundKey

        /// <summary>
        /// Resource key for the header foreground. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey HeaderForegroundKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                    "HeaderForegroundKey");

        #endregion

        #region ColumnSortGlyphStyleKey

        /// <summary>
        /// Resource key for the column sort glyph style. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey ColumnSortGlyphStyleKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                        "ColumnSortGlyphStyleKey");

        #endregion

        #region HeaderMarginKey

        /// <summary>
        /// Resource key for the header margin. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey HeaderMarginKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                               "HeaderMarginKey");

        #endregion

        #region HeaderSelectHighlightForegroundKey

        /// <summary>
        /// Resource key for the header select highlight foreground. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey HeaderSelectHighlightForegroundKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                                   "HeaderSelectHighlightForegroundKey");

        #endregion

        #region HeaderSelectHighlightBackgroundKey

        /// <summary>
        /// Resource key for the header select highlight background. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey HeaderSelectHighlightBackgroundKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                                   "HeaderSelectHighlightBackgroundKey");

        #endregion

        #region HeaderSelectHighlightBorderBrushKey

        /// <summary>
        /// Resource key for the header select highlight border brush. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey HeaderSelectHighlightBorderBrushKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                                    "HeaderSelectHighlightBorderBrushKey");

        #endregion

        #region HeaderHighlightForegroundKey

        /// <summary>
        /// Resource key for the header highlight foreground. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey HeaderHighlightForegroundKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                            "HeaderHighlightForegroundKey");

        #endregion

        #region HeaderHighlightBackgroundKey

        /// <summary>
        /// Resource key for the header highlight background. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey HeaderHighlightBackgroundKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                            "HeaderHighlightBackgroundKey");

        #endregion

        #region HeaderHighlightBorderBrushKey

        /// <summary>
        /// Resource key for the header highlight border brush. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey HeaderHighlightBorderBrushKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                             "HeaderHighlightBorderBrushKey");

        #endregion

        #region HeaderHighlightBorderThicknessKey

        /// <summary>
        /// Resource key for the header highlight border thickness. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey HeaderHighlightBorderThicknessKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                                  "HeaderHighlightBorderThicknessKey");

        #endregion

        #region HeaderPressedForegroundKey

        /// <summary>
        /// Resource key for the header pressed foreground. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey HeaderPressedForegroundKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                          "HeaderPressedForegroundKey");

        #endregion

        #region HeaderPressedBackgroundKey

        /// <summary>
        /// Resource key for the header pressed background. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey HeaderPressedBackgroundKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                          "HeaderPressedBackgroundKey");

        #endregion

        #region HeaderPressedBorderBrushKey

        /// <summary>
        /// Resource key for the header pressed border brush. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey HeaderPressedBorderBrushKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                           "HeaderPressedBorderBrushKey");

        #endregion

        #region ColumnSelectedHeaderForegroundKey

        /// <summary>
        /// Resource key for the column selected header foreground. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey ColumnSelectedHeaderForegroundKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                                  "ColumnSelectedHeaderForegroundKey");

        #endregion

        #region ColumnSelectedHeaderBackgroundKey

        /// <summary>
        /// Resource key for the column selected header background. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey ColumnSelectedHeaderBackgroundKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                                  "ColumnSelectedHeaderBackgroundKey");

        #endregion

        #region ColumnSelectedHeaderBorderBrushKey

        /// <summary>
        /// Resource key for the column selected header border brush. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey ColumnSelectedHeaderBorderBrushKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                                   "ColumnSelectedHeaderBorderBrushKey");

        #endregion

        #region CellSelectedHeaderForegroundKey

        /// <summary>
        /// Resource key for the cell selected header foreground. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey CellSelectedHeaderForegroundKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                                "CellSelectedHeaderForegroundKey");

        #endregion

        #region CellSelectedHeaderBackgroundKey

        /// <summary>
        /// Resource key for the cell selected header background. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey CellSelectedHeaderBackgroundKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                                "CellSelectedHeaderBackgroundKey");

        #endregion

        #region CellSelectedHeaderBorderBrushKey

        /// <summary>
        /// Resource key for the cell selected header border brush. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey CellSelectedHeaderBorderBrushKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                                 "CellSelectedHeaderBorderBrushKey");

        #endregion

        #region SelectedInactiveHeaderForegroundKey

        /// <summary>
        /// Resource key for the selected inactive header foreground. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey SelectedInactiveHeaderForegroundKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                                    "SelectedInactiveHeaderForegroundKey");

        #endregion

        #region SelectedInactiveHeaderBorderBrushKey

        /// <summary>
        /// Resource key for the selected inactive header border brush. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey SelectedInactiveHeaderBorderBrushKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                                     "SelectedInactiveHeaderBorderBrushKey");

        #endregion

        #region SelectedInactiveHeaderBackgroundKey

        /// <summary>
        /// Resource key for the selected inactive header background. This field is read-only.
        /// </summary>
        public static readonly ComponentResourceKey SelectedInactiveHeaderBackgroundKey = new ComponentResourceKey(typeof (ColumnPresenter),
                                                                                                                    "SelectedInactiveHeaderBackgroundKey");

        #endregion
    }
}
