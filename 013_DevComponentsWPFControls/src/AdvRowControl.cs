/*
 * Provides the row container for an AdvTabularControl: a table attaches a row to a data item
 * through Connect or TemporaryConnect and detaches it through Disconnect or TemporaryDisconnect,
 * so one control can be reused for many items. While connected, the row binds several table-level
 * settings onto itself, hosts an AdvCellPanel of cells built from the table's column definitions,
 * and maps its selection and highlight state onto visual states. Routed events that bubble up from
 * its cells are caught by static class handlers and turned into edit and add-new transactions on
 * ItemOwner.Items, either per cell or, when IsByRowEditingEnabled is set, deferred until the whole
 * row commits. Validation gathers cell binding errors and row-level rules into ValidationErrors,
 * which are shown through an adorner or a dialog. Keyboard and mouse input drive navigation
 * between cells and rows, click selection, and drag-extended selection through a static helper
 * that tracks one pivot row at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Linq;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents a row in an <see cref="AdvTabularControl"/> control.
    /// </summary>
    [TemplateVisualState(Name = "Unselected", GroupName = "SelectionStates"), TemplateVisualState(Name = "NotHighlighted", GroupName = "HighlightedStates")]
    [TemplateVisualState(Name = "CellSelectedInactive", GroupName = "SelectionStates"), TemplateVisualState(Name = "Selected", GroupName = "SelectionStates"), TemplateVisualState(Name = "CellSelectedWithin", GroupName = "SelectionStates"), DesignTimeVisible(false)]
    [TemplateVisualState(Name = "SelectedInactive", GroupName = "SelectionStates"), TemplateVisualState(Name = "IsHighlighted", GroupName = "HighlightedStates")]
    public class AdvRowControl : Control, ITableRow
    {
        #region Public Events

        /// <summary>
        /// Identifies the <see cref="Unselected"/> routed event.
        /// </summary>
        public static readonly RoutedEvent UnselectedEvent = EventManager.RegisterRoutedEvent("Unselected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvRowControl));

        /// <summary>
        /// Occurs when this row is unselected.
        /// </summary>
        public event RoutedEventHandler Unselected
        {
            add
            {
                base.AddHandler(AdvRowControl.UnselectedEvent, value);
            }
            remove
            {
                base.RemoveHandler(AdvRowControl.UnselectedEvent, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="Selected"/> routed event.
        /// </summary>
        public static readonly RoutedEvent SelectedEvent = EventManager.RegisterRoutedEvent("Selected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvRowControl));

        /// <summary>
        /// Occurs when this row is selected.
        /// </summary>
        public event RoutedEventHandler Selected
        {
            add
            {
                base.AddHandler(AdvRowControl.SelectedEvent, value);
            }
            remove
            {
                base.RemoveHandler(AdvRowControl.SelectedEvent, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="BeforeSelected"/> routed event.
        /// </summary>
        public static readonly RoutedEvent BeforeSelectedEvent = EventManager.RegisterRoutedEvent("BeforeSelected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvRowControl));

        /// <summary>
        /// Occurs when this row is about to be selected.
        /// </summary>
        public event RoutedEventHandler BeforeSelected
        {
            add
            {
                base.AddHandler(AdvRowControl.BeforeSelectedEvent, value);
            }
            remove
            {
                base.RemoveHandler(AdvRowControl.BeforeSelectedEvent, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="IsCellSelectedWithinChanged"/> routed event.
        /// </summary>
        public static readonly RoutedEvent IsCellSelectedWithinChangedEvent = EventManager.RegisterRoutedEvent("IsCellSelectedWithinChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvRowControl));

        /// <summary>
        /// Occurs when the <see cref="AdvRowControl.IsCellSelectedWithin"/> property changes.
        /// </summary>
        public event RoutedEventHandler IsCellSelectedWithinChanged
        {
            add
            {
                base.AddHandler(AdvRowControl.IsCellSelectedWithinChangedEvent, value);
            }
            remove
            {
                base.RemoveHandler(AdvRowControl.IsCellSelectedWithinChangedEvent, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="PinChanged"/> routed event.
        /// </summary>
        public static readonly RoutedEvent PinChangedEvent = EventManager.RegisterRoutedEvent("PinChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvRowControl));

        /// <summary>
        /// Occurs when the <see cref="AdvRowControl.Pin"/> property changes.
        /// </summary>
        public event RoutedEventHandler PinChanged
        {
            add
            {
                base.AddHandler(AdvRowControl.PinChangedEvent, value);
            }
            remove
            {
                base.RemoveHandler(AdvRowControl.PinChangedEvent, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="Connecting"/> routed event.
        /// </summary>
        public static readonly RoutedEvent ConnectingEvent = EventManager.RegisterRoutedEvent("Connecting", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvRowControl));

        /// <summary>
        /// Occurs when the row is connected to the <see cref="AdvTabularControl"/> control.
        /// </summary>
        public event RoutedEventHandler Connecting
        {
            add
            {
                base.AddHandler(AdvRowControl.ConnectingEvent, value);
            }
            remove
            {
                base.RemoveHandler(AdvRowControl.ConnectingEvent, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="Disconnecting"/> routed event.
        /// </summary>
        public static readonly RoutedEvent DisconnectingEvent = EventManager.RegisterRoutedEvent("Disconnecting", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvRowControl));

        /// <summary>
        /// Occurs when the row is disconnected from the <see cref="AdvTabularControl"/> control.
        /// </summary>
        public event RoutedEventHandler Disconnecting
        {
            add
            {
                base.AddHandler(AdvRowControl.DisconnectingEvent, value);
            }
            remove
            {
                base.RemoveHandler(AdvRowControl.DisconnectingEvent, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="IsDirtyChanged"/> routed event.
        /// </summary>
        public static readonly RoutedEvent IsDirtyChangedEvent = EventManager.RegisterRoutedEvent("IsDirtyChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvRowControl));

        /// <summary>
        /// Occurs when the <see cref="AdvRowControl.IsDirty"/> property changes.
        /// </summary>
        public event RoutedEventHandler IsDirtyChanged
        {
            add
            {
                base.AddHandler(AdvRowControl.IsDirtyChangedEvent, value);
            }
            remove
            {
                base.RemoveHandler(AdvRowControl.IsDirtyChangedEvent, value);
            }
        }

        /// <summary>
        /// Raised by UserSetHeight after Height has been assigned, so ancestors can react to a row
        /// the user resized.
        /// </summary>
        internal static readonly RoutedEvent UserSetHeightEvent = EventManager.RegisterRoutedEvent("UserSetHeight", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvRowControl));

        /// <summary>
        /// Raised by the private StackingHeight setter only when the rounded height changes from a
        /// value that was already non-zero, so the first measurement after a connect is silent.
        /// </summary>
        internal static readonly RoutedEvent StackingHeightChanged = EventManager.RegisterRoutedEvent("StackingHeightChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvRowControl));

        #endregion

        #region Public Properties

        #region CellDefinitions

        /// <summary>
        /// Gets or sets the collection of cell definitions.
        /// </summary>
        public ColumnDefinitionCollection CellDefinitions
        {
            get
            {
                return _CellDefinitions;
            }
            set
            {
                // Setting the same collection again returns early, so the handler is never
                // attached twice to one collection.
                if (value == _CellDefinitions)
                    return;
                // The old collection is unhooked before the swap; otherwise its
                // SelectedColumnsChanged would keep calling EnsureSelectionState on a row that has
                // moved to other definitions or been disconnected.
                if (_CellDefinitions != null)
                    _CellDefinitions.SelectedColumnsChanged -= new NotifyCollectionChangedEventHandler(HandleCellDefinitionsSelectedColumnsChanged);

                _CellDefinitions = value;

                if (_CellDefinitions != null)
                    _CellDefinitions.SelectedColumnsChanged += new NotifyCollectionChangedEventHandler(HandleCellDefinitionsSelectedColumnsChanged);
            }
        }

        #endregion

        #region CellsColumnsPresenter

        /// <summary>
        /// Gets the columns presenter control that hosts the column headers for the cells.
        /// </summary>
        public virtual ColumnsPresenter CellsColumnsPresenter
        {
            get
            {
                // Returns null while the row has no parent table, for example before its first
                // connect.
                if (this.ParentTable == null)
                    return null;

                return this.ParentTable.ColumnsPresenter;
            }
        }

        #endregion

        #region Item

        /// <summary>
        /// 	Gets the item in the <see cref="AdvTabularControl"/> control that corresponds to this row.
        /// </summary>
        public virtual object Item { get; internal set; }

        #endregion

        #region HasCells

        /// <summary>
        /// Gets whether cells are populated within the row.
        /// </summary>
        public bool HasCells
        {
            get
            {
                // Disconnect sets CellDefinitions to null, so a disconnected row always reports
                // false here, as does a row whose table has no columns.
                return CellDefinitions != null && CellDefinitions.Count > 0;
            }
        }

        #endregion

        #region Cells

        /// <summary>
        /// Gets a collection of the cells within this row.
        /// </summary>
        public IEnumerable<AdvCellControl> Cells
        {
            get
            {
                // A temporary connection does not run ConnectCells, so the first read of Cells
                // builds its own AdvCellPanel, adds it as a logical child of the row and connects
                // it to the definitions; later reads reuse that panel because CellPanel is no
                // longer null.
                if (IsConnectedTemporarily && CellPanel == null)
                {
                    CellDefinitions = GetEffectiveCellDefinitions();
                    if (CellDefinitions != null && CellDefinitions.Count > 0)
                    {
                        CellPanel = new AdvCellPanel();
                        AddLogicalChild(CellPanel);
                        CellPanel.Connect(CellDefinitions);
                    }
                }

                // Only AdvCellControl children are returned; any other element placed in the panel
                // is filtered out.
                if (CellPanel != null)
                    return CellPanel.Children.OfType<AdvCellControl>();

                // An empty sequence rather than null, so callers such as Any or SingleOrDefault
                // can run on a row without cells.
                return Enumerable.Empty<AdvCellControl>();
            }
        }

        #endregion

        #region IsCellEditingWithin

        /// <summary>
        /// Gets whether a cell within the row is in edit mode.
        /// </summary>
        public bool IsCellEditingWithin
        {
            get
            {
                // Reading Cells can build the cell panel for a temporarily connected row as a side
                // effect.
                if (this.HasCells)
                    return Cells.Any(cell => cell.IsEditing);

                return false;
            }
        }

        #endregion

        #region ParentTable

        /// <summary>
        /// 	Gets the <see cref="AdvTabularControl"/> control that contains this row.
        /// </summary>
        public AdvTabularControl ParentTable { get; internal set; }

        #endregion

        #region CellPanel

        /// <summary>
        /// Gets or sets the panel control that hosts the cell controls.
        /// </summary>
        protected AdvCellPanel CellPanel
        {
            get
            {
                return _CellPanel;
            }
            set
            {
                _CellPanel = value;

                // The panel gets a back-reference to its owning row each time a non-null panel is
                // assigned; assigning null leaves the previous panel's reference untouched.
                if (_CellPanel != null)
                    _CellPanel.ParentRow = this;
            }
        }

        #endregion

        #region IsConnected

        /// <summary>
        /// 	Gets whether this row is connected to the <see cref="AdvTabularControl"/> that contains it.
        /// </summary>
        public bool IsConnected { get; protected set; }

        #endregion

        #region IsConnecting

        /// <summary>
        /// Gets or sets whether the control is in the process of connecting to the Tabular control.
        /// </summary>
        protected bool IsConnecting { get; set; }

        #endregion

        #region IsConnectedTemporarily

        /// <summary>
        /// Gets whether this row has a temporary connection to the <see cref="AdvTabularControl"/> that contains it.
        /// </summary>
        protected internal bool IsConnectedTemporarily { get; protected set; }

        #endregion

        #region IsNewItemPlaceholderRow

        /// <summary>
        /// Gets whether this row is the row that supports the addition of a new item.
        /// </summary>
        public bool IsNewItemPlaceholderRow
        {
            get
            {
                // Reference comparison with the CollectionView.NewItemPlaceholder sentinel, so
                // only the row showing the new-item placeholder returns true.
                return this.Item == CollectionView.NewItemPlaceholder;
            }
        }

        #endregion

        #region ValidationErrors

        /// <summary>
        /// Gets the collection of validation errors that are associated with all the errors that occurred during validation of
        /// this row.
        /// </summary>
        public ReadOnlyObservableCollection<RowValidationError> ValidationErrors
        {
            get
            {
                // Each read wraps the same backing collection in a new read-only view, so changes
                // made by Validate are visible through any instance already handed out.
                return new ReadOnlyObservableCollection<RowValidationError>(ValidationErrorsCollection);
            }
        }
        #endregion

        #region ITableRow Members

        /// <summary>
        /// Rows of this type are flat: they report no children and are never expanded.
        /// </summary>
        IEnumerable<ITableRow> ITableRow.Children
        {
            get { return Enumerable.Empty<AdvRowControl>(); }
        }

        bool ITableRow.IsExpanded
        {
            get { return false; }
        }

        #endregion
        #region ItemOwner
        internal virtual IItemsHost ItemOwner
        {
            // Virtual so a derived row can answer with another items host; Validate, the commit
            // and cancel paths and the dialog handlers all reach the Items view through this
            // property.
            get { return ParentTable; }
        }
        #endregion

        #region ValidationErrorsCollection
        protected ObservableCollection<RowValidationError> ValidationErrorsCollection
        {
            get
            {
                // Created lazily on first access; the field stays null until then, which is why
                // Validate checks it for null before clearing.
                return _ValidationErrors ?? (_ValidationErrors = new ObservableCollection<RowValidationError>());
            }
        }
        #endregion

        #region IsDataLoading
        /// <summary>
        /// Gets or sets whether the row is currently loading data.
        /// </summary>
        protected bool IsDataLoading
        {
            get
            {
                return _IsDataLoading;
            }
            private set
            {
                // Only an actual change calls a hook: true calls OnDataLoading and false calls
                // OnDataLoaded. Disconnect sets it to false, so a row disconnected while loading
                // still gets OnDataLoaded.
                if (value == _IsDataLoading)
                    return;

                _IsDataLoading = value;

                if (_IsDataLoading)
                    this.OnDataLoading();
                else
                    this.OnDataLoaded();
            }
        }
        #endregion

        #region AreCellsSelectable
        protected internal virtual bool AreCellsSelectable
        {
            get
            {
                // Cells can be selected only when the row itself is selectable, the table has cell
                // selection switched on and definitions are present; ParentTable is read without a
                // null check, so this is meant for rows attached to a table.
                return this.IsSelectable && this.ParentTable.CellSelectInternal && this.CellDefinitions != null;
            }
        }
        #endregion

        #region StackingHeight
        public virtual double StackingHeight
        {
            get
            {
                // A collapsed row contributes no height to the stack no matter what was measured
                // last.
                if (this.Visibility == Visibility.Collapsed)
                    return 0;
                // A zero cache or an invalid measure forces a measure with unbounded size; for a
                // connected row MeasureOverride then stores the new value through the private
                // setter, while a disconnected row keeps whatever is cached (zero after
                // Disconnect).
                if (_StackingHeight == 0 || !this.IsMeasureValid)
                    this.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                return _StackingHeight;
            }
            private set
            {
                // Rounded to three decimals so tiny layout differences do not count as changes,
                // e.g. 20.0001 and 20.0004 both become 20.0 and raise nothing.
                var newHeight = Math.Round(value, 3);
                if (_StackingHeight == newHeight)
                    return;
                var oldHeight = _StackingHeight;
                _StackingHeight = newHeight;
                // A change from zero is the first measurement after connect or disconnect and
                // raises no event; any later change raises StackingHeightChanged.
                if (oldHeight != 0)
                    this.OnStackingHeightChanged();
            }
        }
        #endregion

        #region AreInheritedPropertiesApplied
        /// <summary>
        /// Guards EnsureInheritedProperties so the table bindings are made once per style;
        /// EnsureStyle and ClearInheritedProperties reset it when the style changes.
        /// </summary>
        internal bool AreInheritedPropertiesApplied { get; set; }
        #endregion
        #endregion

        /// <summary>
        /// 	Identifies the <see cref="AlternationIndex"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AlternationIndexProperty = DependencyProperty.Register("AlternationIndex", typeof(int), typeof(AdvRowControl));

        /// <summary>
        /// Gets or sets the alternation index of the row.
        /// </summary>
        public int AlternationIndex
        {
            get
            {
                return (int)this.GetValue(AlternationIndexProperty);
            }
            set
            {
                this.SetValue(AlternationIndexProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="ClickMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ClickModeProperty = AdvCellControl.ClickModeProperty.AddOwner(typeof(AdvRowControl));

        /// <summary>
        /// Gets or sets when the row reacts to a click.
        /// </summary>
        public ClickMode ClickMode
        {
            get
            {
                return (ClickMode)this.GetValue(ClickModeProperty);
            }
            set
            {
                this.SetValue(ClickModeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets how a warning or error is presented to the user.
        /// </summary>
        public ValidationErrorNotificationType ErrorNotification
        {
            get
            {
                return (ValidationErrorNotificationType)this.GetValue(ErrorNotificationProperty);
            }
            set
            {
                // SetCurrentValue keeps an existing binding, so writing this property does not
                // break the link to the table made by EnsureInheritedProperties; the other setters
                // here that use SetCurrentValue behave the same way.
                this.SetCurrentValue(ErrorNotificationProperty, value);
            }
        }
        /// <summary>
        /// Identifies the <see cref="ErrorNotification"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ErrorNotificationProperty = DependencyProperty.Register("ErrorNotification", typeof(ValidationErrorNotificationType), typeof(AdvRowControl), new UIPropertyMetadata(ValidationErrorNotificationType.ErrorTemplate));

        /// <summary>
        /// The change callback creates or removes the validation adorner each time HasError flips.
        /// </summary>
        private static readonly DependencyPropertyKey _HasErrorPropertyKey = DependencyProperty.RegisterReadOnly("HasError", typeof(bool), typeof(AdvRowControl), new UIPropertyMetadata(false, (s, e) => ((AdvRowControl)s).SetupValidationErrorAdorner()));

        /// <summary>
        /// Gets or sets whether the row has an error.
        /// </summary>
        public bool HasError
        {
            get
            {
                return (bool)this.GetValue(HasErrorProperty);
            }
            protected set
            {
                // Written through the private key because the public property is read-only to
                // outside code; Validate is the main writer.
                this.SetValue(_HasErrorPropertyKey, value);
            }
        }
        /// <summary>
        /// Identifies the <see cref="HasError"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HasErrorProperty = _HasErrorPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets or sets the <see cref="Brush"/> used to draw the horizontal line between rows.
        /// </summary>
        public Brush HorizontalGridLineBrush
        {
            get
            {
                return (Brush)this.GetValue(HorizontalGridLineBrushProperty);
            }
            set
            {
                this.SetValue(HorizontalGridLineBrushProperty, value);
            }
        }
        /// <summary>
        /// Identifies the <see cref="HorizontalGridLineBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalGridLineBrushProperty = DependencyProperty.Register("HorizontalGridLineBrush", typeof(Brush), typeof(AdvRowControl));

        /// <summary>
        /// Gets or sets the height of the horizontal line between rows.
        /// </summary>
        public double HorizontalGridLineHeight
        {
            get
            {
                return (double)this.GetValue(HorizontalGridLineHeightProperty);
            }
            set
            {
                this.SetValue(HorizontalGridLineHeightProperty, value);
            }
        }
        /// <summary>
        /// Identifies the <see cref="HorizontalGridLineHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalGridLineHeightProperty = DependencyProperty.Register("HorizontalGridLineHeight", typeof(double), typeof(AdvRowControl), new PropertyMetadata(1.0));

        /// <summary>
        /// Gets or sets whether edits in the row are only committed when the user commits the row.
        /// </summary>
        public bool IsByRowEditingEnabled
        {
            get
            {
                return (bool)this.GetValue(IsByRowEditingEnabledProperty);
            }
            set
            {
                this.SetCurrentValue(IsByRowEditingEnabledProperty, value);
            }
        }
        /// <summary>
        /// Identifies the <see cref="IsByRowEditingEnabled"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsByRowEditingEnabledProperty = DependencyProperty.Register("IsByRowEditingEnabled", typeof(bool), typeof(AdvRowControl), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsCellSelectedWithin"/> dependency property.
        /// </summary>
        protected static readonly DependencyPropertyKey IsCellSelectedWithinPropertyKey = DependencyProperty.RegisterReadOnly("IsCellSelectedWithin", typeof(bool), typeof(AdvRowControl), new UIPropertyMetadata(false, (s, e) => ((AdvRowControl)s).HandleIsCellSelectedWithinChanged()));

        /// <summary>
        /// Gets whether a cell within the row is currently selected. This property is read-only.
        /// </summary>
        public bool IsCellSelectedWithin
        {
            get
            {
                return (bool)this.GetValue(IsCellSelectedWithinProperty);
            }
            internal set
            {
                this.SetValue(IsCellSelectedWithinPropertyKey, value);
            }
        }
        /// <summary>
        /// Identifies the <see cref="IsCellSelectedWithin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsCellSelectedWithinProperty = IsCellSelectedWithinPropertyKey.DependencyProperty;

        /// <summary>
        /// Every change raises the IsDirtyChanged routed event through HandleIsDirtyChanged and
        /// OnIsDirtyChanged.
        /// </summary>
        private static readonly DependencyPropertyKey _IsDirtyPropertyKey = DependencyProperty.RegisterReadOnly("IsDirty", typeof(bool), typeof(AdvRowControl), new UIPropertyMetadata(false, (s, e) => ((AdvRowControl)s).HandleIsDirtyChanged()));

        /// <summary>
        /// Gets whether the row is dirty due to uncommitted changes. This property is read-only.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return (bool)this.GetValue(IsDirtyProperty);
            }
            protected set
            {
                this.SetValue(_IsDirtyPropertyKey, value);
            }
        }
        /// <summary>
        /// Identifies the <see cref="IsDirty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDirtyProperty = _IsDirtyPropertyKey.DependencyProperty;

        /// <summary>
        /// Has no change callback; the visual effect of editing is left to the template, and the
        /// code here only reads and writes the flag.
        /// </summary>
        private static readonly DependencyPropertyKey _IsEditingPropertyKey = DependencyProperty.RegisterReadOnly("IsEditing", typeof(bool), typeof(AdvRowControl), new UIPropertyMetadata(false));

        /// <summary>
        /// Gets whether the row is in edit mode. This property is read-only.
        /// </summary>
        public bool IsEditing
        {
            get
            {
                return (bool)this.GetValue(IsEditingProperty);
            }
            protected set
            {
                this.SetValue(_IsEditingPropertyKey, value);
            }
        }
        /// <summary>
        /// Identifies the <see cref="IsEditing"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsEditingProperty = _IsEditingPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets or sets whether the element is highlighted.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The highlighted state of an element as it would visually appear when an interaction occurs.
        /// </para>
        /// </remarks>
        public bool IsHighlighted
        {
            get
            {
                return (bool)this.GetValue(IsHighlightedProperty);
            }
            set
            {
                this.SetValue(IsHighlightedProperty, value);
            }
        }
        /// <summary>
        /// Identifies the <see cref="IsHighlighted"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsHighlightedProperty = DependencyProperty.Register("IsHighlighted", typeof(bool), typeof(AdvRowControl), new UIPropertyMetadata(false, (s, e) => ((AdvRowControl)s).HandleIsHighlightedChanged((bool)e.NewValue)));

        /// <summary>
        /// Gets or sets whether the row is selected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return (bool)this.GetValue(IsSelectedProperty);
            }
            set
            {
                this.SetValue(IsSelectedProperty, value);
            }
        }
        /// <summary>
        /// Identifies the <see cref="IsSelected"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = AdvCellControl.IsSelectedProperty.AddOwner(typeof(AdvRowControl), new UIPropertyMetadata(false, (s, e) => ((AdvRowControl)s).HandleIsSelectedChanged((bool)e.NewValue), (s, v) =>
        {
            // Coerce callback: only a change to true on a connected row that is not yet selected
            // raises BeforeSelected, and a handler that marks the event handled makes the value
            // coerce to false, cancelling the selection.
            if ((bool)v)
            {
                var row = (AdvRowControl)s;
                if (row.IsConnected && !row.IsSelected)
                {
                    if (row.FireBeforeSelected())
                        return false;
                }
            }
            // Values of false, and true for rows that are not connected or already selected, pass
            // through unchanged.
            return v;
        }));

        /// <summary>
        /// Gets or sets whether the row is selectable.
        /// </summary>
        /// <remarks>
        /// <para>
        /// When <see cref="IsSelectable"/> is set to <b>true</b> the row will become selected when clicked on.
        /// </para>
        /// </remarks>
        public bool IsSelectable
        {
            get
            {
                return (bool)this.GetValue(IsSelectableProperty);
            }
            set
            {
                this.SetValue(IsSelectableProperty, value);
            }
        }
        /// <summary>
        /// Identifies the <see cref="IsSelectable"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectableProperty = AdvCellControl.IsSelectableProperty.AddOwner(typeof(AdvRowControl));

        /// <summary>
        /// Identifies the <see cref="Pin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PinProperty = DependencyProperty.Register("Pin", typeof(RowPin), typeof(AdvRowControl), new UIPropertyMetadata(RowPin.NotPinned, (s, e) => ((AdvRowControl)s).HandlePinChanged()));

        /// <summary>
        /// Gets or sets where the row is pinned.
        /// </summary>
        public RowPin Pin
        {
            get
            {
                return (RowPin)this.GetValue(PinProperty);
            }
            set
            {
                this.SetCurrentValue(PinProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="KeepKeyboardFocusWhenHasError"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty KeepKeyboardFocusWhenHasErrorProperty = DependencyProperty.Register("KeepKeyboardFocusWhenHasError", typeof(bool), typeof(AdvRowControl), new UIPropertyMetadata(true));

        /// <summary>
        /// Gets or sets whether the row keeps the keyboard focus while it has an error.
        /// </summary>
        public bool KeepKeyboardFocusWhenHasError
        {
            get
            {
                return (bool)this.GetValue(KeepKeyboardFocusWhenHasErrorProperty);
            }
            set
            {
                this.SetCurrentValue(KeepKeyboardFocusWhenHasErrorProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="SelectionState"/> dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey SelectionStatePropertyKey = DependencyProperty.RegisterReadOnly("SelectionState", typeof(RowSelectionState), typeof(AdvRowControl), new FrameworkPropertyMetadata(RowSelectionState.Unselected, (s, e) => ((AdvRowControl)s).HandleSelectionStateChanged((RowSelectionState)e.OldValue, (RowSelectionState)e.NewValue)));

        /// <summary>
        /// Kept internal, so only the enclosing assembly can bind or read the selection state
        /// through the property system.
        /// </summary>
        internal static readonly DependencyProperty SelectionStateProperty = SelectionStatePropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the selection state of the row.
        /// </summary>
        protected internal RowSelectionState SelectionState
        {
            get
            {
                return (RowSelectionState)this.GetValue(SelectionStateProperty);
            }
            private set
            {
                this.SetValue(SelectionStatePropertyKey, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="SelectOnHandledMouseEvent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectOnHandledMouseEventProperty = AdvCellControl.SelectOnHandledMouseEventProperty.AddOwner(typeof(AdvRowControl));

        /// <summary>
        /// Gets or sets whether the row is selected when the mouse down event has already been handled.
        /// </summary>
        [Category("Behavior")]
        [Description("Determines whether the item should be selected in the case where the mouse down event is marked as Handled at the time it is recieved.")]
        [Browsable(true)]
        public bool SelectOnHandledMouseEvent
        {
            get
            {
                return (bool)this.GetValue(SelectOnHandledMouseEventProperty);
            }
            set
            {
                this.SetValue(SelectOnHandledMouseEventProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="ShowHorizontalGridLine"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowHorizontalGridLineProperty = DependencyProperty.Register("ShowHorizontalGridLine", typeof(bool), typeof(AdvRowControl), new UIPropertyMetadata(false));

        /// <summary>
        /// Gets or sets whether the horizontal line between rows is shown.
        /// </summary>
        public bool ShowHorizontalGridLine
        {
            get
            {
                return (bool)this.GetValue(ShowHorizontalGridLineProperty);
            }
            set
            {
                this.SetValue(ShowHorizontalGridLineProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="ValidationRules"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValidationRulesProperty = DependencyProperty.Register("ValidationRules", typeof(IList<ValidationRule>), typeof(AdvRowControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the rules used to validate the row.
        /// </summary>
        public IList<ValidationRule> ValidationRules
        {
            get
            {
                return (IList<ValidationRule>)this.GetValue(ValidationRulesProperty);
            }
            set
            {
                this.SetCurrentValue(ValidationRulesProperty, value);
            }
        }

        /// <summary>
        /// Initializes the <see cref="AdvRowControl"/> class.
        /// </summary>
        static AdvRowControl()
        {
            // The final true registers for handled events too, so a mouse down that a child
            // control already handled still reaches HandleClick, which then consults
            // SelectOnHandledMouseEvent.
            EventManager.RegisterClassHandler(typeof(AdvRowControl), Mouse.MouseDownEvent, new MouseButtonEventHandler(HandleMouseDown), true);
            EventManager.RegisterClassHandler(typeof(AdvRowControl), Mouse.MouseUpEvent, new MouseButtonEventHandler(HandleMouseUp), true);
            // Cell events bubble to every enclosing row; the static handlers compare the cell's
            // ParentRow with the sender, so a row reacts only to its own cells and not to those of
            // a nested row.
            EventManager.RegisterClassHandler(typeof(AdvRowControl), EditingContentControl.DialogWindowOpeningEvent, new RoutedEventHandler(HandleEditorDialogWindowOpening));
            EventManager.RegisterClassHandler(typeof(AdvRowControl), AdvCellControl.EditCommittedEvent, new RoutedEventHandler(HandleCellEditCommitted));
            EventManager.RegisterClassHandler(typeof(AdvRowControl), AdvCellControl.IsDirtyChangedEvent, new RoutedEventHandler(HandleCellIsDirtyChanged));
            EventManager.RegisterClassHandler(typeof(AdvRowControl), AdvCellControl.EditCanceledEvent, new RoutedEventHandler(HandleCellEditCanceled));
            EventManager.RegisterClassHandler(typeof(AdvRowControl), AdvCellControl.SelectedEvent, new RoutedEventHandler(HandleCellSelected));
            EventManager.RegisterClassHandler(typeof(AdvRowControl), AdvCellControl.UnselectedEvent, new RoutedEventHandler(HandleCellUnselected));
            EventManager.RegisterClassHandler(typeof(AdvRowControl), AdvCellControl.IsEditingChangedEvent, new RoutedEventHandler(HandleCellIsEditingChanged));
            // Registered for Validation.ErrorEvent; the handler body is empty.
            EventManager.RegisterClassHandler(typeof(AdvRowControl), Validation.ErrorEvent, new EventHandler<ValidationErrorEventArgs>(HandleValidationErrorEvent));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdvRowControl"/> class.
        /// </summary>
        public AdvRowControl()
        {
            // Setting a local null stops the row from inheriting a data context from its visual
            // parent before SetItem gives it the item.
            this.DataContext = null;
            // Maps IsEnabled onto the Normal and Disabled visual states.
            this.IsEnabledChanged += (a, b) => VisualStateManager.GoToState(this, this.IsEnabled ? "Normal" : "Disabled", true);
            // Cells get the new context through SetCurrentValue only while the row is connected;
            // during Connect and Disconnect IsConnected is false, so the assignments made there
            // skip this loop.
            this.DataContextChanged += (a, b) =>
                                           {
                                               if (!this.IsConnected)
                                                   return;

                                               var newDataContext = this.DataContext;
                                               foreach (var cell in Cells)
                                               {
                                                   cell.SetCurrentValue(FrameworkElement.DataContextProperty, newDataContext);
                                               }
                                           };
            // IsVisibleChanged also fires when an ancestor is hidden; comparing against the last
            // seen Visibility means only a change of the row's own Visibility schedules a
            // relayout, and none is scheduled while the manager is already updating layout.
            this.IsVisibleChanged += (a, b) =>
                                         {
                                             if (!IsConnected || Visibility == _CurrentVisibility)
                                                 return;
                                             _CurrentVisibility = Visibility;
                                             var containerManager = ParentTable.ItemContainerManager as TabularControlItemContainerManager;
                                             if (containerManager != null && !containerManager.UpdatingLayout)
                                                 containerManager.ScheduleUpdateLayout(DispatcherPriority.DataBind);
                                         };
        }

        #region ValidationErrorAdorner

        /// <summary>
        /// Draws the error template over the row while it has errors in by-row editing. The adorned
        /// element is the validation adorner site when one is set, otherwise the row; the template
        /// is hosted in one Control whose DataContext is the row's ValidationErrors.
        /// </summary>
        private class ValidationErrorAdorner : Adorner
        {
            #region Fields (2)

            private readonly AdvRowControl _Row;
            private readonly VisualCollection _VisualChildren;

            #endregion Fields

            #region Constructors (1)

            /// <summary>
            /// Initializes a new instance of the <see cref="ValidationErrorAdorner"/> class.
            /// </summary>
            public ValidationErrorAdorner(AdvRowControl adornedRow)
                : base((UIElement)Validation.GetValidationAdornerSite(adornedRow) ?? adornedRow)
            {
                _Row = adornedRow;

                var control = new Control { Template = Validation.GetErrorTemplate(_Row) };
                // Without an error template no visual child is made and the adorner is never added
                // to a layer.
                if (control.Template != null)
                {
                    _VisualChildren = new VisualCollection(this) { control };

                    control.DataContext = _Row.ValidationErrors;
                    // The layer is looked up from the row rather than from the adorned element;
                    // with no layer found the adorner simply stays invisible.
                    var layer = GetAdornerLayer();
                    if (layer != null)
                        layer.Add(this);
                }
            }

            #endregion Constructors

            #region Public Methods (1)

            public void Detach()
            {
                // Removal uses the same lookup as construction, so the layer it was added to is
                // the one it is removed from.
                var layer = GetAdornerLayer();
                if (layer != null)
                    layer.Remove(this);
            }

            #endregion Public Methods

            #region Private Methods (1)

            private AdornerLayer GetAdornerLayer()
            {
                return AdornerLayer.GetAdornerLayer(_Row);
            }

            #endregion Private Methods

            #region Overrides (4)

            protected override Visual GetVisualChild(int index)
            {
                // Always returns the single hosted control regardless of index, matching the fixed
                // count of one.
                return _VisualChildren[0];
            }

            protected override int VisualChildrenCount
            {
                get { return 1; }
            }

            protected override Size MeasureOverride(Size constraint)
            {
                // The control is given the adorned element's render size, so the error template
                // covers that element exactly.
                var adornedElementRenderSize = AdornedElement.RenderSize;
                var control = (Control)_VisualChildren[0];
                control.Width = adornedElementRenderSize.Width;
                control.Height = adornedElementRenderSize.Height;

                control.Measure(adornedElementRenderSize);
                return control.DesiredSize;
            }

            protected override Size ArrangeOverride(Size finalSize)
            {
                ((Control)_VisualChildren[0]).Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));
                return finalSize;
            }

            #endregion Overrides
        }
        #endregion
        #region TemporarilyConnectedInstanceManager

        /// <summary>
        /// Collects every row temporarily connected during one sequence. Dispose clears the static
        /// handle at once so a new sequence can start, then disconnects the collected rows at
        /// ContextIdle priority, so callers can keep using them until the dispatcher is idle.
        /// </summary>
        private class TemporarilyConnectedInstanceManager : IDisposable
        {
            #region Fields

            private readonly List<AdvRowControl> _Instances = new List<AdvRowControl>();

            #endregion

            #region Constructors

            public TemporarilyConnectedInstanceManager()
            {
            }

            #endregion

            #region IDisposable Members

            public void Dispose()
            {
                // Cleared before the deferred disconnect, so BeginTemporaryConnectionSequence can
                // hand out a new manager right away.
                _TemporarilyConnectedInstanceHandler = null;
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                {
                    foreach (var row in _Instances)
                    {
                        row.TemporaryDisconnect();
                    }
                }), DispatcherPriority.ContextIdle);
            }

            #endregion

            public void RegisterInstance(AdvRowControl row)
            {
                // Duplicates are ignored, so each row is disconnected only once when the sequence
                // ends.
                if (!_Instances.Contains(row))
                    _Instances.Add(row);
            }
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// Static, so it is shared by every row; a non-null value means a temporary connection
        /// sequence is open, and TemporaryConnect throws when it is null.
        /// </summary>
        private static TemporarilyConnectedInstanceManager _TemporarilyConnectedInstanceHandler;
        private ValidationErrorAdorner _ValidationErrorAdorner;
        private ObservableCollection<RowValidationError> _ValidationErrors;
        /// <summary>
        /// Stores whether the template has been applied.
        /// </summary>
        protected bool _IsTemplateApplied;
        /// <summary>
        /// Set on mouse down over an already selected row of a table that is a drag source, so
        /// selection is applied on mouse up instead and a drag can start from the whole selection;
        /// mouse leave and each click clear it.
        /// </summary>
        private bool _PostponeSelectionForDragDrop;
        /// <summary>
        /// Cached height rounded to three decimals; zero means not measured yet and makes the
        /// getter force a measure.
        /// </summary>
        private double _StackingHeight;
        /// <summary>
        /// Last Visibility seen, compared in the IsVisibleChanged handler and refreshed on every
        /// connect.
        /// </summary>
        private Visibility _CurrentVisibility;
        private ColumnDefinitionCollection _CellDefinitions;
        private AdvCellPanel _CellPanel;
        private bool _IsDataLoading;
        /// <summary>
        /// Set when a cell commits in by-row mode and cleared when a cell becomes dirty; while set,
        /// a cell returning to clean does not cancel the row's edit.
        /// </summary>
        private bool _CellEditHasBeenCommitted;
        #endregion

        #region Connection

        protected internal virtual void Disconnect(bool isConnecting)
        {
            // Cleared first so the property callbacks triggered below (IsSelected, DataContext)
            // see a disconnected row and do not notify the table or push values into cells.
            IsConnected = false;
            OnDisconnecting();
            if (ParentTable != null)
            {
                // Focus inside a row being recycled is moved to the table before the row drops its
                // item.
                if (IsKeyboardFocusWithin)
                    ParentTable.Focus();

                // For a virtualizing source the wrapper's handler is removed and the item is
                // released; Item may be the wrapper (still loading) or the unwrapped item,
                // depending on how SetItem stored it.
                var virtualizingCollection = ParentTable.ItemsSource as VirtualizingCollection;
                if (virtualizingCollection != null)
                {
                    var wrapper = Item as VirtualizingItemWrapper;
                    if (wrapper != null)
                        wrapper.PropertyChanged -= HandleVirtualizingItemWrapperPropertyChanged;
                    virtualizingCollection.ReleaseItem(Item);
                }
            }

            // The field is reset directly, so no StackingHeightChanged is raised for the drop to
            // zero.
            _StackingHeight = 0;
            IsDataLoading = false;
            if (CellPanel != null)
                CellPanel.Disconnect(CellDefinitions);
            CellDefinitions = null;
            // ClearValue removes the local values, so the next connect starts from defaults before
            // ResolveIsSelectedOnConnection and EnsureSelectionState set them again.
            ClearValue(IsSelectedProperty);
            ClearValue(IsCellSelectedWithinPropertyKey);
            ClearValue(AlternationIndexProperty);
            ClearValue(SelectionStatePropertyKey);
            // Item and DataContext are cleared together; the DataContextChanged handler returns
            // early because IsConnected is already false.
            DataContext = Item = null;
        }

        internal void ConnectInternal(AdvTabularControl parentTable, object item)
        {
            // IsConnected stays false for the whole Connect call, so an IsSelected change made by
            // ResolveIsSelectedOnConnection neither notifies the table nor raises Selected, and
            // the coercion skips BeforeSelected.
            IsConnecting = true;
            Connect(parentTable, item);
            IsConnecting = false;
            IsConnected = true;
            // Only after the row is fully connected does the container manager hear about it.
            OnConnected();
        }

        internal void ConnectInternalTemporary(AdvTabularControl parentTable, object item)
        {
            // TemporaryConnect already sets IsConnectedTemporarily; IsConnected is left false, so
            // handlers that require a full connection stay inactive.
            TemporaryConnect(parentTable, item, true);
            IsConnectedTemporarily = true;
            OnConnected();
        }

        protected internal virtual void Connect(AdvTabularControl parentTable, object item)
        {
            // A row reused for another item is disconnected from the previous one first.
            if (IsConnected)
                Disconnect(true);

            ParentTable = parentTable;
            // The style is settled before the item is assigned because a style change can replace
            // the template and clears DataContext, which SetItem then sets again.
            EnsureStyle(item);
            SetItem(item, false);

            // The template must be applied before ConnectCells, which finds the cell panel through
            // GetTemplateChild.
            if (!_IsTemplateApplied)
                ApplyTemplate();

            // Bindings to the table's settings are made after the style, so only properties the
            // style left unset are bound.
            EnsureInheritedProperties();
            ConnectCells();
            // Selection state is computed after cells connect, because it depends on
            // IsCellSelectedWithin and on the table's selected columns.
            EnsureSelectionState();
            OnConnecting();
            _CurrentVisibility = Visibility;
            InvalidateMeasure();

            // When the row shows the item currently being added, ActivateNewItemRow runs once
            // layout has settled at ContextIdle priority.
            if (item == ItemOwner.Items.CurrentAddItem)
                Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(ActivateNewItemRow));

            // Likewise the table's SetActiveRow is called later for the active item, with this row
            // as its argument.
            if (item == ParentTable.ActiveItem)
                Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action<AdvRowControl>(ParentTable.SetActiveRow), this);
        }

        private void SetItem(object item, bool isTemporary)
        {
            VirtualizingItemWrapper wrapper;
            // Temporary connections and plain items are stored as given; a VirtualizingItemWrapper
            // is unwrapped only for full connections.
            if (isTemporary || (wrapper = item as VirtualizingItemWrapper) == null)
            {
                Item = item;
            }
            else if (wrapper.IsLoading)
            {
                // A wrapper still loading is kept as Item and watched;
                // HandleVirtualizingItemWrapperPropertyChanged swaps in the real item when loading
                // ends.
                Item = wrapper;
                wrapper.PropertyChanged += HandleVirtualizingItemWrapperPropertyChanged;
                IsDataLoading = true;
            }
            else
            {
                Item = wrapper.Item;
            }

            // While loading, the row shows the DataLoading visual state with no data context and
            // skips selection resolution until the data arrives.
            if (IsDataLoading)
            {
                DataContext = null;
                VisualStateManager.GoToState(this, "DataLoading", true);
                return;
            }

            // DataContext receives the argument as passed, which for a loaded wrapper is the
            // wrapper while Item holds the unwrapped item; a row that is its own item does not
            // become its own data context.
            if (item != this)
            {
                DataContext = item;
                ResolveIsSelectedOnConnection(item);
            }
        }

        private void EnsureStyle(object item)
        {
            var currentStyle = Style;
            var newStyle = GetStyle(item);
            // Same style means nothing to do, including the case where both are null.
            if (currentStyle == newStyle)
                return;

            // When the row had a style, DataContext is dropped before the swap; SetItem assigns it
            // again right after.
            if (currentStyle != null)
                DataContext = null;

            var currentTemplate = Template;
            if (newStyle == null)
            {
                // Clearing to no style only marks the inherited bindings unapplied without
                // removing them, so the next EnsureInheritedProperties makes them again for
                // properties it finds unset.
                AreInheritedPropertiesApplied = false;
                ClearValue(FrameworkElement.StyleProperty);
            }
            else
            {
                // Table bindings are removed before the new style is set, so the style's own
                // setters can supply those properties; EnsureInheritedProperties later binds only
                // what the style leaves unset.
                ClearInheritedProperties();
                Style = newStyle;
            }

            // If the style swap brought a different template, it is applied at once so template
            // parts such as CellPanel exist for the rest of the connect.
            if (currentTemplate != Template)
                ApplyTemplate();
        }

        internal virtual Style GetStyle(object item)
        {
            var selector = ParentTable.ItemContainerStyleSelector;
            if (selector != null)
                return selector.SelectStyle(item, this) ?? ParentTable.ItemContainerStyle;

            return ParentTable.ItemContainerStyle;
        }

        internal virtual void TemporaryConnect(AdvTabularControl parentTable, object item, bool addToLogicalTree = true)
        {
            // Temporary connections are allowed only inside a sequence opened with
            // BeginTemporaryConnectionSequence, whose manager disconnects the rows when disposed.
            if (_TemporarilyConnectedInstanceHandler == null)
                throw new InvalidOperationException("Must call BeginTemporaryConnectionSequence before calling TemporaryConnect.");

            _TemporarilyConnectedInstanceHandler.RegisterInstance(this);

            // Reconnecting an already temporary row first undoes its previous temporary
            // connection.
            if (IsConnectedTemporarily)
                TemporaryDisconnect();

            // Joining the table's logical tree lets the row take part in logical-tree lookups
            // while it is not hosted in the panel.
            if (addToLogicalTree)
                parentTable.AddLogicalChildInternal(this);

            ParentTable = parentTable;
            EnsureStyle(item);
            // isTemporary keeps a wrapper as the item itself, so no loading subscription or
            // DataLoading state is set up; cells are not connected here, and the Cells getter
            // builds them on demand.
            SetItem(item, true);
            IsConnectedTemporarily = true;
        }

        internal virtual void TemporaryDisconnect()
        {
            IsConnectedTemporarily = false;
            // Any cell panel built by the Cells getter is kept, so a later temporary connection
            // reuses it.
            ParentTable.RemoveLogicalChildInternal(this);
            DataContext = Item = null;
        }

        internal static IDisposable BeginTemporaryConnectionSequence()
        {
            // A sequence already open returns null; callers can still wrap the result in a using
            // statement, since disposing null is a no-op, and only the outermost owner ends the
            // sequence.
            if (_TemporarilyConnectedInstanceHandler != null)
                return null;

            return _TemporarilyConnectedInstanceHandler = new TemporarilyConnectedInstanceManager();
        }

        #endregion

        #region Overrides

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Marking the template as applied lets Connect skip ApplyTemplate, and the selection
            // state is pushed into the new template's visual states.
            _IsTemplateApplied = true;
            EnsureSelectionState();
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // A disconnected row measures its content with an empty constraint and leaves the
            // cached stacking height alone.
            if (!IsConnected)
                return base.MeasureOverride(new Size());

            var size = base.MeasureOverride(constraint);
            // A zero-height result does not overwrite the cache; any other height goes through
            // CalculateStackingHeight and the rounding setter.
            if (size.Height != 0)
                StackingHeight = CalculateStackingHeight(size);

            return size;
        }

        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            // Point hits count only inside the top StackingHeight band, e.g. with a band of 22 a
            // point at Y 30 is not a hit, so content rendered below the band does not belong to
            // this row for hit testing.
            if (!HitTestRow(hitTestParameters.HitPoint))
                return null;

            return new PointHitTestResult(this, hitTestParameters.HitPoint);
        }

        protected override GeometryHitTestResult HitTestCore(GeometryHitTestParameters hitTestParameters)
        {
            var hitBounds = hitTestParameters.HitGeometry.Bounds;
            // Geometry tests use a rectangle from the origin of width ActualWidth and height
            // StackingHeight.
            var rowBounds = new Rect(new Size(ActualWidth, StackingHeight));
            if (!hitBounds.IntersectsWith(rowBounds))
                return null;

            return new GeometryHitTestResult(this, IntersectionDetail.NotCalculated);
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            // Only for clicks in the row band with an accepted button that arrive while keyboard
            // focus is outside the row.
            if (IsKeyboardFocusWithin || !IsMouseSelectMode(e, ParentTable.MouseSelectMode) || !HitTestRow(e.GetPosition(this)))
                return;

            var activeRow = ParentTable.GetActiveRow();
            // Before another row takes over, a dirty active row that keeps focus on error is
            // committed; if the commit fails, the mouse down is marked handled and stops there. A
            // nested row inside this row is excluded.
            if (activeRow != this && activeRow != null && activeRow.IsDirty && activeRow.KeepKeyboardFocusWhenHasErrorInternal && !activeRow.IsDescendantOf(this))
                e.Handled = !activeRow.CommitEdit(true);

            // A click that is not handled and does not allow selection on handled events tells the
            // table not to move its active item along with focus.
            if (!e.Handled && !SelectOnHandledMouseEvent)
                ParentTable.ActiveItemShouldNotFollowFocus = true;
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            IsHighlighted = false;
            // Leaving the row cancels a selection postponed for drag and drop, so a later mouse up
            // elsewhere does not apply it.
            _PostponeSelectionForDragDrop = false;
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            // Drag-selection starts when the pressed left button enters a clickable row in press
            // mode, the table is in Extended mode with more than one item, nothing is being
            // edited, the table is not a drag source and the pointer is in the row band.
            var shouldExtendSelection = IsClickable && ClickMode == ClickMode.Press && e.LeftButton == MouseButtonState.Pressed
                                        && ParentTable.SelectionMode == SelectionMode.Extended && ParentTable.Items.Count > 1
                                        && !ParentTable.IsEditingWithin && !DragDrop.GetIsDragSource(ParentTable)
                                        && HitTestRow(e.GetPosition(this));
            if (shouldExtendSelection)
                ExtendSelection(e, this);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Highlight is left unchanged while a button is held, so drag selection does not
            // flicker hot tracking.
            if (e.LeftButton == MouseButtonState.Pressed || e.RightButton == MouseButtonState.Pressed)
                return;

            // Hot tracking needs a clickable row, the table's HotTrack and a pointer inside the
            // row band.
            IsHighlighted = IsClickable && ParentTable.HotTrack && HitTestRow(e.GetPosition(this));
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            // Releasing capture before base processing ends any extended-selection drag this row
            // started, because the helper unhooks itself on LostMouseCapture.
            ReleaseMouseCapture();
            base.OnMouseUp(e);
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            // Skips the base implementation and raises the same arguments on this row.
            RaiseEvent(e);
        }

        protected override void OnPreviewLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnPreviewLostKeyboardFocus(e);
            // The guard applies only while the row is editing in by-row mode with
            // KeepKeyboardFocusWhenHasError on.
            if (!IsEditing || !KeepKeyboardFocusWhenHasErrorInternal)
                return;

            var newFocus = e.NewFocus as UIElement;
            if (newFocus == null || newFocus == this)
                return;

            // Focus moving to an element whose nearest row ancestor is this row stays inside the
            // edit; focus going into a nested row counts as leaving.
            if (VisualTreeExtensions.GetVisualParent<AdvRowControl>(newFocus) == this)
                return;

            // Focus moving into a context menu opened inside the new focus target is not treated
            // as leaving the row.
            if (UIElementExtensions.IsContextMenuOpenWithin(newFocus))
            {
                var contextMenu = UIElementExtensions.GetOpenContextMenuWithin(newFocus);
                if (contextMenu != null && newFocus.IsDescendantOf(contextMenu))
                    return;
            }

            // Leaving the row commits it; if errors remain and the new target is inside the table,
            // handling the preview event cancels the focus change, while focus leaving the table
            // still goes through.
            CommitEdit(DataGridEditingUnit.Row, true);
            if (HasError && newFocus.IsDescendantOf(ParentTable))
                e.Handled = true;
        }

        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            // Acts only when focus has left a row with cells that is editing and has no open
            // context menu.
            if (IsKeyboardFocusWithin || !HasCells || !IsEditing || UIElementExtensions.IsContextMenuOpenWithin(this))
                return;

            if (IsDirty)
            {
                // A dirty row is committed; the editor leaves edit mode only when there is no
                // window or the window is still active, so a window switch commits the values but
                // leaves the editor open.
                var window = Window.GetWindow(this);
                CommitEdit(window == null || window.IsActive);
                return;
            }

            // A row that is editing but not dirty has its edit cancelled.
            CancelEdit();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Tab:
                    // Ctrl+Tab follows the table's ControlTabNavigation and plain Tab follows its
                    // TabNavigation.
                    var tabNavigation = (Keyboard.Modifiers & ModifierKeys.Control) != 0
                                            ? KeyboardNavigation.GetControlTabNavigation(ParentTable)
                                            : KeyboardNavigation.GetTabNavigation(ParentTable);
                    e.Handled = DoKeyboardNavigation(tabNavigation, GetNavigationDirection(e.Key), false);
                    break;
                case Key.Return:
                    // Enter commits an edit in progress; otherwise, in Multiple mode, it toggles
                    // the row's selection.
                    if (IsEditing || IsCellEditingWithin)
                    {
                        CommitEdit(true);
                        e.Handled = true;
                    }
                    else if (IsClickable && ParentTable.SelectionMode == SelectionMode.Multiple)
                    {
                        IsSelected = !IsSelected;
                        e.Handled = true;
                    }
                    break;
                case Key.F2:
                    e.Handled = BeginEdit();
                    break;
                case Key.Escape:
                    if (IsEditing || IsCellEditingWithin)
                    {
                        CancelEdit();
                        e.Handled = true;
                    }
                    break;
                case Key.Left:
                case Key.Up:
                case Key.Right:
                case Key.Down:
                    // Arrow keys follow the table's directional navigation and extend the
                    // selection only when Shift is the sole modifier.
                    e.Handled = DoKeyboardNavigation(KeyboardNavigation.GetDirectionalNavigation(ParentTable), GetNavigationDirection(e.Key), Keyboard.Modifiers == ModifierKeys.Shift);
                    break;
            }
        }

        #endregion

        #region Navigation

        private static NavigationDirection GetNavigationDirection(Key key)
        {
            switch (key)
            {
                case Key.Down:
                    return NavigationDirection.Down;
                case Key.Up:
                    return NavigationDirection.Up;
                case Key.Left:
                    return NavigationDirection.Left;
                case Key.Right:
                    return NavigationDirection.Right;
                default:
                    // Tab maps to horizontal movement: Shift+Tab goes Left, which ends in the
                    // previous row's last cell, and Tab goes Right.
                    return (Keyboard.Modifiers & ModifierKeys.Shift) != 0 ? NavigationDirection.Left : NavigationDirection.Right;
            }
        }

        private bool DoKeyboardNavigation(KeyboardNavigationMode navigationMode, NavigationDirection direction, bool extendSelection)
        {
            // Once and None leave the key unhandled so navigation can continue outside the row.
            if (navigationMode == KeyboardNavigationMode.Once || navigationMode == KeyboardNavigationMode.None)
                return false;

            switch (direction)
            {
                case NavigationDirection.Left:
                    return NavigateLeft(navigationMode, true, extendSelection);
                case NavigationDirection.Right:
                    return NavigateRight(navigationMode, true, extendSelection);
                case NavigationDirection.Up:
                    return NavigateUp(navigationMode, true, extendSelection);
                default:
                    return NavigateDown(navigationMode, true, extendSelection);
            }
        }

        public virtual bool NavigateRight(KeyboardNavigationMode navigationMode, bool updateSelection, bool shouldDoExtendedSelection = false)
        {
            var moveToNextRow = true;
            if (AreCellsSelectable)
            {
                // Cells are walked in pin order starting after the focused column, or at the first
                // column when none is focused; collapsed columns and cells that are not focusable
                // are skipped.
                var columns = CellDefinitions.PinOrderedColumns;
                var count = columns.Count;
                var index = CellDefinitions.FocusedColumn != null ? columns.IndexOf(CellDefinitions.FocusedColumn) + 1 : 0;
                // A dirty row wraps to its first column instead of leaving, so focus stays in the
                // row being edited; e.g. with four columns and index three focused, a clean row
                // moves to the next row while a dirty one returns to column zero.
                if (index >= count && IsDirty)
                    index = 0;

                while (index < count)
                {
                    var column = columns[index];
                    if (column.Visibility != Visibility.Collapsed)
                    {
                        var cell = CellPanel.GetCell(column, true, index);
                        if (cell.Focusable)
                        {
                            NavigateTo(cell, updateSelection, shouldDoExtendedSelection);
                            moveToNextRow = false;
                            break;
                        }
                    }

                    index++;
                    if (IsDirty && index >= count)
                        index = 0;
                }
            }
            else
            {
                // Without cell selection the row's edit is committed first, and an error keeps
                // focus here while still reporting the key as handled.
                if (IsEditing)
                    CommitEdit(DataGridEditingUnit.Row, true);
                if (HasError)
                    return true;
            }

            if (!moveToNextRow)
                return true;

            // The next row is entered from its first focusable cell, because NavigateTo with Right
            // starts at column zero.
            var nextRow = ParentTable.GetNextRowForKeyboardNavigation(this, NavigationDirection.Down, navigationMode);
            if (nextRow != null)
                nextRow.NavigateTo(NavigationDirection.Right, updateSelection, shouldDoExtendedSelection);

            return nextRow != null;
        }

        public virtual bool NavigateLeft(KeyboardNavigationMode navigationMode, bool updateSelection, bool shouldDoExtendedSelection = false)
        {
            var moveToPreviousRow = true;
            if (AreCellsSelectable)
            {
                var columns = CellDefinitions.PinOrderedColumns;
                var count = columns.Count;
                // Walks backwards from the column before the focused one, or from the last column
                // when none is focused; a dirty row wraps to its last column.
                var index = CellDefinitions.FocusedColumn != null ? columns.IndexOf(CellDefinitions.FocusedColumn) - 1 : count - 1;
                if (index < 0 && IsDirty)
                    index = count - 1;

                while (index >= 0)
                {
                    var column = columns[index];
                    if (column.Visibility != Visibility.Collapsed)
                    {
                        var cell = CellPanel.GetCell(columns[index], true, index);
                        if (cell.Focusable)
                        {
                            NavigateTo(cell, updateSelection, shouldDoExtendedSelection);
                            moveToPreviousRow = false;
                            break;
                        }
                    }

                    index--;
                    if (index < 0 && IsDirty)
                        index = count - 1;
                }
            }
            else
            {
                if (IsEditing)
                    CommitEdit(DataGridEditingUnit.Row, true);
                if (HasError)
                    return true;
            }

            if (!moveToPreviousRow)
                return true;

            // The previous row is entered from its last focusable cell through NavigateTo with
            // Left.
            var previousRow = ParentTable.GetNextRowForKeyboardNavigation(this, NavigationDirection.Up, navigationMode);
            if (previousRow != null)
                previousRow.NavigateTo(NavigationDirection.Left, updateSelection, shouldDoExtendedSelection);

            return previousRow != null;
        }

        public virtual bool NavigateUp(KeyboardNavigationMode navigationMode, bool updateSelection, bool shouldDoExtendedSelection = false)
        {
            if (IsEditing)
                CommitEdit(DataGridEditingUnit.Row, true);
            // Any error blocks the move up, while NavigateDown blocks only when the row also keeps
            // focus on error.
            if (HasError)
                return true;

            var row = ParentTable.GetNextRowForKeyboardNavigation(this, NavigationDirection.Up, navigationMode);
            // The table may return this row at an edge; that counts as no move and leaves the key
            // unhandled.
            if (row != null && row != this)
            {
                row.NavigateTo(NavigationDirection.Up, updateSelection, shouldDoExtendedSelection);
                return true;
            }

            return false;
        }

        public virtual bool NavigateDown(KeyboardNavigationMode navigationMode, bool updateSelection, bool shouldDoExtendedSelection = false)
        {
            if (IsEditing)
                CommitEdit(DataGridEditingUnit.Row, true);
            if (HasError && KeepKeyboardFocusWhenHasErrorInternal)
                return true;

            // Same flow as NavigateUp: commit, honor errors, then hand focus to the row below.
            var row = ParentTable.GetNextRowForKeyboardNavigation(this, NavigationDirection.Down, navigationMode);
            if (row != null && row != this)
            {
                row.NavigateTo(NavigationDirection.Down, updateSelection, shouldDoExtendedSelection);
                return true;
            }

            return false;
        }

        protected internal virtual void NavigateTo(NavigationDirection navigationDirection, bool updateSelection, bool shouldDoExtendedSelection = false)
        {
            if (!AreCellsSelectable)
            {
                // Extended mode either extends from the anchor or replaces the selection with this
                // row; Single mode makes the row active and selects it, or clears the selection
                // when it is not selectable; Multiple mode changes nothing and only moves focus.
                if (ParentTable.SelectionMode == SelectionMode.Extended)
                {
                    if (shouldDoExtendedSelection)
                    {
                        if (IsSelectable)
                            ParentTable.ExtendSelection(this);
                    }
                    else if (updateSelection)
                    {
                        ParentTable.ClearSelection();
                        if (IsSelectable)
                            IsSelected = true;
                    }
                }
                else if (ParentTable.SelectionMode == SelectionMode.Single)
                {
                    if (updateSelection)
                    {
                        if (IsSelectable)
                        {
                            ParentTable.SetActiveRow(this);
                            IsSelected = true;
                        }
                        else
                        {
                            ParentTable.ClearSelection();
                        }
                    }
                }

                // Focus can fail before the row is ready, so it is retried through the dispatcher.
                if (!Focus())
                    Dispatcher.BeginInvoke(new Func<bool>(Focus));
            }
            else if (CellDefinitions != null && CellPanel != null)
            {
                var columns = CellDefinitions.PinOrderedColumns;
                var index = 0;
                var step = 1;
                // Up, and Down when a column is focused, keep the same column; Left starts at the
                // last column and steps backwards; Right, and Down with no focused column, start
                // at column zero and step forwards.
                if (navigationDirection == NavigationDirection.Up || (navigationDirection == NavigationDirection.Down && CellDefinitions.FocusedColumn != null))
                {
                    index = columns.IndexOf(CellDefinitions.FocusedColumn);
                }
                else if (navigationDirection == NavigationDirection.Left)
                {
                    index = columns.Count - 1;
                    step = -1;
                }

                // The first visible, focusable cell in that order is taken; if the kept column's
                // cell cannot take focus, the search moves on in the stepping direction.
                while (index >= 0 && index < columns.Count)
                {
                    var column = columns[index];
                    if (column.Visibility != Visibility.Collapsed)
                    {
                        var cell = CellPanel.GetCell(column, true, index);
                        if (cell.Focusable)
                        {
                            NavigateTo(cell, updateSelection, shouldDoExtendedSelection);
                            return;
                        }
                    }

                    index += step;
                }
            }
        }

        private void NavigateTo(AdvCellControl cell, bool updateSelection, bool shouldDoExtendedSelection)
        {
            // Selection follows focus except in Multiple mode or for cells that cannot be
            // selected; the extend flag counts only in Extended mode.
            if (updateSelection && cell.IsSelectableInternal && ParentTable.SelectionMode != SelectionMode.Multiple)
                ParentTable.Select(cell, shouldDoExtendedSelection && ParentTable.SelectionMode == SelectionMode.Extended);

            Keyboard.Focus(cell);
            // A focus attempt that did not land inside the cell is retried through the dispatcher.
            if (!cell.IsKeyboardFocusWithin)
                Dispatcher.BeginInvoke(new Func<IInputElement, IInputElement>(Keyboard.Focus), cell);

            // The column is scrolled into view at ContextIdle priority, after layout has placed
            // the focused cell.
            Dispatcher.BeginInvoke(new Func<ColumnDefinition, double>(ParentTable.BringIntoView), DispatcherPriority.ContextIdle, cell.CellDefinition);
        }

        #endregion

        #region Editing

        public AdvCellControl GetActiveCell()
        {
            // Only the table's active row has an active cell; for any other row this returns null.
            if (HasCells && ParentTable.GetActiveRow() == this)
                return ParentTable.GetActiveCell();

            return null;
        }

        public virtual bool BeginEdit()
        {
            if (Item == null)
                return false;

            // Without an active cell, the cell holding keyboard focus is used.
            var cell = GetActiveCell() ?? Cells.SingleOrDefault(c => c.IsKeyboardFocusWithin);
            if (cell == null || !cell.IsEditable)
                return false;

            // In by-row mode the row enters edit mode before the cell begins its edit.
            if (IsByRowEditingEnabled && !IsEditing)
                IsEditing = true;

            return cell.BeginEdit(null);
        }

        public virtual void CancelEdit()
        {
            // Cancels the editing cell and cancels the whole row only when that cell had no
            // changes, e.g. a first Escape discards typed text and a second Escape cancels the row
            // edit.
            CancelEdit(false, false);
        }

        public virtual void CancelEdit(DataGridEditingUnit editingUnit)
        {
            // Cell unit never cancels the row; Row unit always does.
            if (editingUnit == DataGridEditingUnit.Cell)
                CancelEdit(false, true);
            else
                CancelEdit(true, false);
        }

        public virtual bool CommitEdit(bool exitEditingMode)
        {
            return CommitEdit(DataGridEditingUnit.Row, exitEditingMode);
        }

        public virtual bool CommitEdit(DataGridEditingUnit editingUnit, bool exitEditingMode)
        {
            // A Cell unit commits the cells without a row-level commit.
            return CommitEdit(editingUnit == DataGridEditingUnit.Row, exitEditingMode);
        }

        public void EndEdit()
        {
            // Commits the whole row and leaves edit mode.
            CommitEdit(true);
        }

        public AdvCellControl GetCell(ColumnDefinition definition)
        {
            if (definition == null)
                return null;

            // Matching is by reference to the cell's definition; a null definition returns null
            // without searching.
            return Cells.FirstOrDefault(c => c.CellDefinition == definition);
        }

        private void CancelEdit(bool alwaysCancelRowEdit, bool neverCancelRowEdit)
        {
            var cellWasDirty = false;
            var editingCell = Cells.SingleOrDefault(c => c.IsEditing);
            if (editingCell != null)
            {
                // Dirtiness is read before CancelEdit because cancelling clears it.
                cellWasDirty = editingCell.IsDirty;
                editingCell.CancelEdit();
            }

            // A row not in edit mode stops after the cell cancel.
            if (!IsEditing)
                return;

            var cancelRowEdit = alwaysCancelRowEdit;
            if (!cancelRowEdit && !neverCancelRowEdit)
                cancelRowEdit = !cellWasDirty;

            if (cancelRowEdit)
                CancelRowEdit();
        }

        private bool CommitEdit(bool commitRow, bool exitEditingMode)
        {
            // A disconnected row or one without cells reports success without doing anything.
            if (!IsConnected || !HasCells)
                return true;

            // A row commit in by-row mode takes the deferred path that commits all pending cell
            // values at once.
            if (commitRow && IsByRowEditingEnabled)
                return CommitRowEdit(exitEditingMode);

            foreach (var cell in Cells.Where(c => c.IsDirty || c.IsEditing))
            {
                cell.CommitEdit(exitEditingMode);
            }

            // By-row mode with a cell-level commit only validates and leaves the row transaction
            // open.
            if (IsByRowEditingEnabled)
                return Validate();

            // In immediate mode a pending add-new is committed as soon as the cells are.
            if (ItemOwner.Items.IsAddingNew)
                ItemOwner.Items.CommitNew();

            return true;
        }

        private bool CommitRowEdit(bool exitEditingMode)
        {
            var allCommitted = true;
            foreach (var cell in Cells)
            {
                // &= lets every cell try its commit even after one fails, and IsDirty stays true
                // if any cell kept pending changes.
                allCommitted &= cell.CommitPendingChanges();
            }
            IsDirty = !allCommitted;

            var isValid = Validate();
            // With keep-focus on, an invalid row returns before editors are closed, so the user
            // stays in the failing editor.
            if (!isValid && KeepKeyboardFocusWhenHasErrorInternal)
                return false;

            if (exitEditingMode)
            {
                foreach (var cell in Cells.Where(c => c.IsEditing && c.Editor != null))
                {
                    // Leaving edit mode flips each open editor's IsEditing directly.
                    cell.Editor.IsEditing = false;
                }
            }

            if (!isValid)
                return false;

            // Without an items host the cell commit is all that can be done.
            if (ItemOwner == null)
                return true;

            var items = ItemOwner.Items;
            // The add transaction is committed before the edit transaction on the same view.
            if (Item == items.CurrentAddItem)
                items.CommitNew();
            if (items.IsEditingItem)
                items.CommitEdit();

            return true;
        }

        private void CancelRowEdit()
        {
            var items = ItemOwner.Items;
            // Cancelling a row that holds the item being added disconnects the row and cancels the
            // add, so the new item and its row go away.
            if (Item == items.CurrentAddItem)
            {
                if (items.IsEditingItem)
                    items.CancelEdit();
                Disconnect(false);
                items.CancelNew();
                return;
            }

            foreach (var cell in Cells)
            {
                cell.ClearPendingChanges();
            }

            // After pending values are dropped the row is revalidated; errors still present keep
            // IsDirty true.
            IsDirty = !Validate();
            // With keep-focus on, remaining errors keep the row in edit mode and the item edit
            // open.
            if (HasError && KeepKeyboardFocusWhenHasErrorInternal)
                return;

            if (items.IsEditingItem)
                items.CancelEdit();

            IsEditing = false;
        }

        #endregion

        #region Protected Methods

        protected internal virtual AdvCellControl CreateCell(ColumnDefinition column)
        {
            // Factory for cells; derived rows can return their own cell type per column.
            return new AdvCellControl();
        }

        protected void EnsureInheritedProperty(DependencyProperty property, object parent, string parentProperty)
        {
            // Only properties reported unset get a binding to the table, so a local value or a
            // style setter wins over the table default.
            if (DependencyExtensions.IsUnsetValue(property, this, true))
                BindingExtension.Bind(this, property, parent, parentProperty);
        }

        protected virtual void EnsureInheritedProperties()
        {
            // Runs once per style; EnsureStyle and ClearInheritedProperties reset the flag.
            if (AreInheritedPropertiesApplied)
                return;

            AreInheritedPropertiesApplied = true;
            // The table property names do not all match the row's, e.g. ShowHorizontalGridLines
            // feeds ShowHorizontalGridLine and RowKeepsKeyboardFocusOnError feeds
            // KeepKeyboardFocusWhenHasError.
            EnsureInheritedProperty(ShowHorizontalGridLineProperty, ParentTable, "ShowHorizontalGridLines");
            EnsureInheritedProperty(HorizontalGridLineHeightProperty, ParentTable, "HorizontalGridLineHeight");
            EnsureInheritedProperty(HorizontalGridLineBrushProperty, ParentTable, "HorizontalGridLineBrush");
            EnsureInheritedProperty(ErrorNotificationProperty, ParentTable, "ErrorNotification");
            EnsureInheritedProperty(IsByRowEditingEnabledProperty, ParentTable, "IsByRowEditingEnabled");
            EnsureInheritedProperty(SelectOnHandledMouseEventProperty, ParentTable, "SelectOnHandledMouseEvent");
            EnsureInheritedProperty(KeepKeyboardFocusWhenHasErrorProperty, ParentTable, "RowKeepsKeyboardFocusOnError");
        }

        protected virtual void ClearInheritedProperties()
        {
            if (!AreInheritedPropertiesApplied)
                return;

            AreInheritedPropertiesApplied = false;
            // ClearValue removes the bindings (and any local values) made for these properties, so
            // the next style can supply them.
            ClearValue(ShowHorizontalGridLineProperty);
            ClearValue(HorizontalGridLineHeightProperty);
            ClearValue(HorizontalGridLineBrushProperty);
            ClearValue(ErrorNotificationProperty);
            ClearValue(IsByRowEditingEnabledProperty);
            ClearValue(SelectOnHandledMouseEventProperty);
            ClearValue(KeepKeyboardFocusWhenHasErrorProperty);
        }

        /// <summary>
        /// Empty hooks called by the IsDataLoading setter when loading starts and ends.
        /// </summary>
        protected virtual void OnDataLoading()
        {
        }

        protected virtual void OnDataLoaded()
        {
        }

        protected void OnStackingHeightChanged()
        {
            // Raises the internal StackingHeightChanged routed event from this row.
            RaiseEvent(new RoutedEventArgs(StackingHeightChanged, this));
        }

        protected virtual void OnSelected()
        {
            RaiseEvent(new RoutedEventArgs(SelectedEvent, this));
        }

        protected virtual void OnUnselected()
        {
            RaiseEvent(new RoutedEventArgs(UnselectedEvent, this));
        }

        protected void OnBeforeSelected(RoutedEventArgs args)
        {
            // Raises the caller's arguments, so FireBeforeSelected can read Handled afterwards.
            RaiseEvent(args);
        }

        protected virtual void OnIsCellSelectedWithinChanaged()
        {
            RaiseEvent(new RoutedEventArgs(IsCellSelectedWithinChangedEvent, this));
        }

        protected virtual void OnPinChanged()
        {
            RaiseEvent(new RoutedEventArgs(PinChangedEvent, this));
        }

        protected virtual void OnConnecting()
        {
            RaiseEvent(new RoutedEventArgs(ConnectingEvent, this));
        }

        protected virtual void OnConnected()
        {
            // Calls the container manager directly instead of raising a routed event; both full
            // and temporary connections reach it.
            ParentTable.ItemContainerManager.NotifyConnected(this);
        }

        protected virtual void OnDisconnecting()
        {
            RaiseEvent(new RoutedEventArgs(DisconnectingEvent, this));
        }

        protected virtual void OnIsDirtyChanged()
        {
            RaiseEvent(new RoutedEventArgs(IsDirtyChangedEvent, this));
        }

        protected internal virtual bool IsSelectableInternal
        {
            // The row as a whole is selectable only when cell selection is off; in cell-select
            // mode clicks and navigation select cells instead.
            get { return IsSelectable && !AreCellsSelectable; }
        }

        protected internal virtual bool IsClickable
        {
            get { return IsSelectableInternal; }
        }

        protected internal virtual bool HitTestRow(Point point)
        {
            // Only the vertical coordinate is checked, e.g. with a StackingHeight of 24 a point at
            // Y 24 hits and one at 24.5 does not.
            return point.Y <= StackingHeight;
        }

        protected internal virtual ColumnDefinitionCollection GetEffectiveCellDefinitions()
        {
            if (ParentTable == null)
                return null;

            // Virtual so a derived row can use definitions other than the table's column
            // definitions.
            return ParentTable.ColumnDefinitions;
        }

        protected void ConnectCells()
        {
            // Assigning through the property also moves the SelectedColumnsChanged subscription to
            // the new collection.
            CellDefinitions = GetEffectiveCellDefinitions();
            if (CellDefinitions != null)
            {
                if (CellPanel == null)
                    CellPanel = GetTemplateChild("CellPanel") as AdvCellPanel;

                if (CellPanel != null)
                {
                    CellPanel.Visibility = Visibility.Visible;
                    CellPanel.Connect(CellDefinitions);
                }
            }
            else if (CellPanel != null)
            {
                // With no definitions the panel stays in the template but is collapsed.
                CellPanel.Visibility = Visibility.Collapsed;
            }
        }

        protected internal virtual bool Validate()
        {
            // For the row holding the item being added, valid cell bindings are pushed to the
            // source first so row rules see the entered values on the new item.
            if (Item == ItemOwner.Items.CurrentAddItem)
            {
                foreach (var cell in Cells)
                {
                    var binding = cell.GetBindingExpression(ContentControl.ContentProperty);
                    if (binding != null && !binding.HasError)
                        binding.UpdateSource();
                }
            }

            var errors = new List<RowValidationError>();
            foreach (var cell in Cells)
            {
                var binding = cell.GetBindingExpression(ContentControl.ContentProperty);
                // Each cell binding is validated without writing back, and errors on the cell and
                // on its editor are both collected.
                if (binding != null && binding.ParentBinding != null)
                    binding.ValidateWithoutUpdate();

                if (Validation.GetHasError(cell))
                    errors.AddRange(Validation.GetErrors(cell).Select(error => new RowValidationError(error.ErrorContent, error.RuleInError)));

                if (cell.Editor != null && Validation.GetHasError(cell.Editor))
                    errors.AddRange(Validation.GetErrors(cell.Editor).Select(error => new RowValidationError(error.ErrorContent, error.RuleInError)));
            }

            // Row rules come from the row's own ValidationRules when set, otherwise from the
            // table; they get a ProposedCellValueCollection built from the dirty cells only.
            var rules = (IList<ValidationRule>)GetValue(ValidationRulesProperty) ?? ParentTable.RowValidationRules;
            if (rules != null && rules.Count > 0)
            {
                var proposedValues = new ProposedCellValueCollection(Item);
                foreach (var cell in Cells.Where(c => c.IsDirty))
                {
                    proposedValues.Add(new ProposedCellValue(cell.Content, cell.CellDefinition));
                }

                foreach (var rule in rules)
                {
                    var result = rule.Validate(proposedValues, CultureInfo.CurrentUICulture);
                    if (!result.IsValid)
                        errors.Add(new RowValidationError(result.ErrorContent, rule));
                }
            }

            if (errors.Count > 0)
            {
                var hasNewErrors = false;
                // Errors no longer reported are removed, and only new ones are added, so existing
                // entries and their views stay stable; equality of RowValidationError decides what
                // counts as the same error.
                for (var i = ValidationErrorsCollection.Count - 1; i >= 0; i--)
                {
                    if (!errors.Contains(ValidationErrorsCollection[i]))
                        ValidationErrorsCollection.RemoveAt(i);
                }

                foreach (var rowError in errors)
                {
                    if (!ValidationErrorsCollection.Contains(rowError))
                    {
                        // The field is safe to use here because ValidationErrorsCollection was
                        // read just above and created it.
                        _ValidationErrors.Add(rowError);
                        hasNewErrors = true;
                    }
                }

                // The dialog appears only when a new error shows up, so revalidating with the same
                // errors does not show it again.
                if (hasNewErrors && ErrorNotification == ValidationErrorNotificationType.MessageBox)
                    ShowErrorMessageBox();
            }
            else if (_ValidationErrors != null)
            {
                _ValidationErrors.Clear();
            }

            // HasError is assigned and its inverse returned, e.g. two cell errors set HasError
            // true and return false; the HasError callback then updates the adorner.
            return !(HasError = errors.Count > 0);
        }

        protected virtual void SetupValidationErrorAdorner()
        {
            // The adorner exists only in by-row mode with ErrorTemplate notification and is
            // created once; otherwise any existing one is detached.
            if (HasError && IsByRowEditingEnabled)
            {
                if (_ValidationErrorAdorner == null && ErrorNotification == ValidationErrorNotificationType.ErrorTemplate)
                    _ValidationErrorAdorner = new ValidationErrorAdorner(this);
            }
            else if (_ValidationErrorAdorner != null)
            {
                _ValidationErrorAdorner.Detach();
                _ValidationErrorAdorner = null;
            }
        }

        protected virtual void HandleCellEditCommitted(AdvCellControl cell)
        {
            // In immediate mode each cell commit ends the item's add and edit transactions.
            if (!IsByRowEditingEnabled)
            {
                if (Item == ItemOwner.Items.CurrentAddItem && ItemOwner.Items.IsAddingNew)
                    ItemOwner.Items.CommitNew();
                if (ItemOwner.Items.IsEditingItem)
                    ItemOwner.Items.CommitEdit();
            }
            else
            {
                // In by-row mode a commit marks the row dirty and revalidates only when errors are
                // already shown, so they clear as the user fixes values.
                _CellEditHasBeenCommitted = true;
                IsDirty = true;
                if (HasError)
                    Validate();
            }
        }

        protected virtual void HandleCellEditCanceled(AdvCellControl cell)
        {
            // In by-row mode a cell cancel leaves the row transaction to the row-level cancel.
            if (IsByRowEditingEnabled)
                return;

            if (Item == ItemOwner.Items.CurrentEditItem && ItemOwner.Items.CanCancelEdit)
                ItemOwner.Items.CancelEdit();

            if (Item == ItemOwner.Items.CurrentAddItem)
                ItemOwner.Items.CancelNew();
        }

        protected virtual bool HandleCellIsDirtyChanged(AdvCellControl cell)
        {
            var items = ItemOwner.Items;
            var handled = false;
            // On the placeholder row the first dirty cell creates the new item, and the event is
            // reported handled.
            if (IsNewItemPlaceholderRow)
            {
                if (cell.IsDirty)
                {
                    BeginEditNewItemRow();
                    handled = true;
                }
            }
            else if (cell.IsDirty)
            {
                // A cell becoming dirty opens an item edit on the view if none is open, and in
                // by-row mode marks the row dirty and editing.
                _CellEditHasBeenCommitted = false;
                if (IsByRowEditingEnabled)
                {
                    IsDirty = true;
                    IsEditing = true;
                }
                if (!items.IsEditingItem)
                    items.EditItem(Item);
            }
            else if (!IsByRowEditingEnabled)
            {
                // In immediate mode a cell returning to clean cancels the item's edit and add.
                if (items.IsEditingItem)
                    items.CancelEdit();
                if (Item == items.CurrentAddItem)
                    items.CancelNew();
            }
            else if (!_CellEditHasBeenCommitted && items.CurrentAddItem != Item)
            {
                if (!Cells.Any(c => c.IsDirty))
                {
                    if (items.IsEditingItem)
                        items.CancelEdit();
                    IsDirty = false;
                }
            }

            return handled;
        }

        protected virtual void HandleCellIsEditingChanged(AdvCellControl cell)
        {
            // A cell entering edit puts a by-row row into edit mode; in immediate mode a cell
            // leaving edit commits the item's edit.
            if (cell.IsEditing)
            {
                if (IsByRowEditingEnabled)
                    IsEditing = true;
            }
            else if (!IsByRowEditingEnabled && ItemOwner.Items.IsEditingItem)
            {
                ItemOwner.Items.CommitEdit();
            }
        }

        protected virtual void HandleCellSelected(AdvCellControl cell)
        {
            IsCellSelectedWithin = true;
        }

        protected virtual void HandleCellUnselected(AdvCellControl cell)
        {
            // On unselect the flag is recomputed from all cells, so it stays true while any other
            // cell is still selected.
            IsCellSelectedWithin = EnumerableExtensions.HasItems(Cells.Where(c => c.IsSelected));
        }

        protected virtual void GoToSelectionState(RowSelectionState state)
        {
            // Visual state names are the enum member names, e.g. SelectedInactive.
            VisualStateManager.GoToState(this, state.ToString(), true);
        }

        #endregion

        #region Internal Methods

        internal virtual double CalculateStackingHeight(Size measuredSize)
        {
            // The height used for stacking is never below MinHeight, e.g. a measured 18 with
            // MinHeight 22 gives 22.
            return Math.Max(measuredSize.Height, MinHeight);
        }

        internal void ExtendSelection(MouseEventArgs e, UIElement triggerinElement)
        {
            // The mouse event is marked handled when the helper takes over the drag.
            e.Handled = SelectionExtenderHelper.ExtendSelection(this, triggerinElement);
        }

        internal void UserSetHeight(double height)
        {
            Height = height;
            RaiseEvent(new RoutedEventArgs(UserSetHeightEvent, this));
        }

        internal void FocusNoVisual()
        {
            // Focuses the RowHeader template part when present, otherwise the row itself.
            var rowHeader = GetTemplateChild("RowHeader") as FrameworkElement;
            if (rowHeader != null)
            {
                rowHeader.Focus();
                return;
            }

            Focus();
        }

        internal bool DoSelectByClick()
        {
            // Modifiers are compared exactly, so Ctrl+Shift counts as neither Ctrl nor Shift.
            return ParentTable != null && ParentTable.ProcessClickForSelection(this, Keyboard.Modifiers == ModifierKeys.Control, Keyboard.Modifiers == ModifierKeys.Shift);
        }

        #endregion

        #region Private Properties
        internal bool KeepKeyboardFocusWhenHasErrorInternal
        {
            // Keeping focus on error is honored only in by-row editing.
            get { return KeepKeyboardFocusWhenHasError && IsByRowEditingEnabled; }
        }
        #endregion

        #region Private Methods

        private static void HandleValidationErrorEvent(object sender, ValidationErrorEventArgs e)
        {
            // bubbling validation event
        }

        private static void HandleMouseDown(object sender, MouseButtonEventArgs e)
        {
            var row = (AdvRowControl)sender;
            // Clicks whose nearest row ancestor is a different row are ignored, so a nested row's
            // click does not select its outer row.
            if (VisualTreeExtensions.GetVisualParent<AdvRowControl>((DependencyObject)e.OriginalSource) != row)
                return;
            // Press mode selects on mouse down unless selection has been postponed for a drag.
            if (row.ClickMode == ClickMode.Press && !row._PostponeSelectionForDragDrop)
            {
                row.HandleClick(e);
            }


        }

        private static void HandleMouseUp(object sender, MouseButtonEventArgs e)
        {
            var row = (AdvRowControl)sender;
            // Release mode selects on mouse up, and a selection postponed at mouse down is applied
            // here.
            if (row.ClickMode == ClickMode.Release || row._PostponeSelectionForDragDrop)
            {
                row.HandleClick(e);
            }
        }

        [Obsolete("This method has been replaced by HandleClick", true)]
        // ReSharper disable UnusedParameter.Local
// ReSharper disable UnusedMember.Local
        protected virtual void HandleMouseDown(MouseButtonEventArgs e) { }
        // ReSharper restore UnusedMember.Local
        // ReSharper restore UnusedParameter.Local

        internal bool CanMakeActiveRow()
        {
            // Another dirty active row is committed first; this row can become active unless that
            // row still has errors and keeps focus on error.
            var currentActiveRow = ParentTable.GetActiveRow();

            if (currentActiveRow == this || currentActiveRow == null)
                return true;

            if (currentActiveRow.IsDirty)
                currentActiveRow.CommitEdit(DataGridEditingUnit.Row, true);

            return !currentActiveRow.HasError || !currentActiveRow.KeepKeyboardFocusWhenHasErrorInternal;
        }

        internal static bool IsMouseSelectMode(MouseButtonEventArgs e, MouseSelectMode mode)
        {
            // Left allows only the left button and Right allows only the right button. Every other
            // mode accepts any button.
            return (mode != MouseSelectMode.Left || e.ChangedButton == MouseButton.Left)
                   && (mode != MouseSelectMode.Right || e.ChangedButton == MouseButton.Right);
        }

        protected virtual void HandleClick(MouseButtonEventArgs e)
        {
            // Each click clears the postponement before the checks, so it lasts at most from one
            // mouse down to the next click.
            _PostponeSelectionForDragDrop = false;
            if (!IsClickable)
                return;
            if (e.Handled && !SelectOnHandledMouseEvent)
                return;
            if (!IsMouseSelectMode(e, ParentTable.MouseSelectMode) || !HitTestRow(e.GetPosition(this)))
                return;
            // Mouse down on a selected row of a drag-source table in a multi-select mode waits for
            // mouse up, so a drag can start without collapsing the selection, e.g. dragging three
            // selected rows keeps all three.
            if (DragDrop.GetIsDragSource(ParentTable) && ParentTable.SelectionMode != SelectionMode.Single && IsSelected && e.RoutedEvent == UIElement.MouseDownEvent)
            {
                _PostponeSelectionForDragDrop = true;
                return;
            }

            if (!CanMakeActiveRow())
                return;

            // Focus is taken only when no other element handled the click.
            if (!e.Handled)
                EnsureFocused();

            // The click counts as handled when either the incoming event was or the table used it
            // for selection.
            e.Handled |= DoSelectByClick();
        }
        protected virtual void EnsureFocused()
        {
            // Nothing to do when focus is already inside the row; a failed Focus is retried
            // through the dispatcher.
            if (IsKeyboardFocusWithin)
                return;
            if (!Focus())
                Dispatcher.BeginInvoke(new Func<bool>(Focus));
        }
        private static void HandleCellEditCanceled(object sender, RoutedEventArgs e)
        {
            var cell = e.OriginalSource as AdvCellControl;
            // Only cells whose ParentRow is this sender are forwarded.
            if (cell != null && cell.ParentRow == sender)
            {
                ((AdvRowControl)sender).HandleCellEditCanceled(cell);
            }
        }

        private static void HandleCellEditCommitted(object sender, RoutedEventArgs e)
        {
            var cell = e.OriginalSource as AdvCellControl;
            if (cell != null && cell.ParentRow == sender)
            {
                ((AdvRowControl)sender).HandleCellEditCommitted(cell);
            }
        }

        private static void HandleCellIsDirtyChanged(object sender, RoutedEventArgs e)
        {
            var row = (AdvRowControl)sender;
            var cell = (AdvCellControl)e.OriginalSource;
            if (cell.ParentRow == row)
            {
                // A handled result stops the event from bubbling further up.
                e.Handled = row.HandleCellIsDirtyChanged(cell);
            }
        }


        private static void HandleCellSelected(object sender, RoutedEventArgs e)
        {
            var row = (AdvRowControl)sender;
            var cell = (AdvCellControl)e.OriginalSource;
            if (cell.ParentRow == row)
            {
                row.HandleCellSelected(cell);
            }
        }

        private static void HandleCellUnselected(object sender, RoutedEventArgs e)
        {
            var row = (AdvRowControl)sender;
            var cell = (AdvCellControl)e.OriginalSource;
            if (cell.ParentRow == row)
            {
                row.HandleCellUnselected(cell);
            }
        }


        private static void HandleCellIsEditingChanged(object sender, RoutedEventArgs e)
        {
            var row = (AdvRowControl)sender;
            var cell = (AdvCellControl)e.OriginalSource;
            if (cell.ParentRow == row)
            {
                row.HandleCellIsEditingChanged(cell);
            }
        }

        private void HandleCellDefinitionsSelectedColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A change of selected columns can change the table's all-selected state, so the row's
            // visual state is recomputed.
            EnsureSelectionState();
        }
        private void HandleVirtualizingItemWrapperPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the end of loading matters; other wrapper property changes are ignored.
            if (e.PropertyName != "IsLoading")
                return;
            // Loading ends by leaving the DataLoading state, swapping in the loaded item and
            // setting it as DataContext; the wrapper handler is removed first so it runs only once
            // per connect.
            IsDataLoading = false;
            var wrapper = (VirtualizingItemWrapper)sender;
            wrapper.PropertyChanged -= HandleVirtualizingItemWrapperPropertyChanged;
            Item = wrapper.Item;
            SetValue(FrameworkElement.DataContextProperty, Item);
        }
        private void HandleIsDirtyChanged()
        {
            OnIsDirtyChanged();
        }
        private void HandleIsHighlightedChanged(bool newIsHighlighted)
        {
            VisualStateManager.GoToState(this, newIsHighlighted ? "IsHighlighted" : "NotHighlighted", true);
        }
        private void HandleParentTableIsActiveChanged(object sender, EventArgs e)
        {
            // Subscribed only while the row shows a selection in a focus-aware table, so it
            // switches between active and inactive visual states.
            EnsureSelectionState();
        }
        private void HandleIsSelectedChanged(bool newIsSelected)
        {
            // Ignored while the row is disconnected, which includes the whole Connect call.
            if (!IsConnected)
                return;

            // The table is told first, then the visual state is updated, then Selected or
            // Unselected is raised.
            this.ParentTable.NotifyIsSelectedChanged(this);

            EnsureSelectionState();

            if (newIsSelected)
                OnSelected();
            else
                OnUnselected();
        }

        private void HandleIsCellSelectedWithinChanged()
        {
            // The visual state is updated before the event is raised.
            EnsureSelectionState();
            OnIsCellSelectedWithinChanaged();
        }
        private void HandlePinChanged()
        {
            OnPinChanged();
        }
        private static void HandleEditorDialogWindowOpening(object sender, RoutedEventArgs e)
        {
            ((AdvRowControl)sender).HandleEditorDialogWindowOpening((Window)e.OriginalSource);
        }

        internal virtual void HandleEditorDialogWindowOpening(Window window)
        {
            // Only a dialog editing this row's item is handled.
            if (window.Content != Item)
                return;

            if (IsNewItemPlaceholderRow)
            {
                bool needsBeginEdit = false;
                object newItem = null;
                // For the placeholder row an item created without adding is preferred; it is only
                // added to the view when the dialog closes with OK.
                if (ItemOwner.Items.CanAddNewItem)
                {
                    newItem = ItemOwner.Items.CreateNewItemWithoutAdding(out needsBeginEdit);
                    if (newItem != null && !needsBeginEdit)
                    {
                        var editable = newItem as IEditableObject;
                        if (editable != null)
                            editable.BeginEdit();

                        window.Closed += HandleDialogWindowClosedToAddNewItem;
                    }
                }

                // Otherwise the view adds a new item right away, opens its edit and activates its
                // row, and the close handler undoes the add if the dialog is cancelled.
                if (newItem == null && !needsBeginEdit && ItemOwner.Items.CanAddNew)
                {
                    newItem = ItemOwner.Items.AddNew();
                    if (newItem != null)
                    {
                        ItemOwner.Items.EditItem(newItem);
                        window.Closed += HandleDialogWindowClosedForNewItemAdded;

                        this.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(ActivateNewItemRow));
                    }
                }

                // The dialog shows the new item instead of the placeholder, or null when none
                // could be created.
                window.Content = newItem;
            }
            else
            {
                // For a regular row the dialog edits the item inside a view edit transaction that
                // the close handler ends.
                if (!ItemOwner.Items.IsEditingItem)
                    ItemOwner.Items.EditItem(Item);
                window.Closed += HandleEditorDialogWindowClosedForEditingItem;
            }
        }

        private void HandleDialogWindowClosedToAddNewItem(object sender, EventArgs e)
        {
            var window = (Window)sender;
            // Each close handler unhooks itself, so it runs once per dialog.
            window.Closed -= HandleDialogWindowClosedToAddNewItem;

            // OK ends the object's own edit and adds it to the view; any other result cancels the
            // object's edit and nothing is added.
            if (window.DialogResult == true)
            {
                var editable = window.Content as IEditableObject;
                if (editable != null)
                    editable.EndEdit();

                ItemOwner.Items.AddNewItem(window.Content);
            }
            else
            {
                var editable = window.Content as IEditableObject;
                if (editable != null)
                    editable.CancelEdit();
            }
        }

        private void HandleDialogWindowClosedForNewItemAdded(object sender, EventArgs e)
        {
            var window = (Window)sender;
            window.Closed -= HandleDialogWindowClosedForNewItemAdded;

            // Anything but OK cancels the edit and the add, and the table's active item goes back
            // to this row's item.
            if (window.DialogResult != true)
            {
                ItemOwner.Items.CancelEdit();
                ItemOwner.Items.CancelNew();
                ParentTable.ActiveItem = Item;
            }
        }

        private void HandleEditorDialogWindowClosedForEditingItem(object sender, EventArgs e)
        {
            var window = (Window)sender;
            window.Closed -= HandleEditorDialogWindowClosedForEditingItem;

            if (window.DialogResult == true)
            {
                // On OK pending values in dirty cells are dropped, and the view edit is committed
                // only when the row validates.
                if (this.IsDirty)
                {
                    foreach (var cell in this.Cells.Where(c => c.IsDirty))
                    {
                        cell.ClearPendingChanges();
                    }
                }
                if (Validate())
                    ParentTable.Items.CommitEdit();
            }
            else if (!IsDirty)
            {
                if (ParentTable.Items.IsEditingItem)
                    ParentTable.Items.CancelEdit();
            }
        }

        private void BeginEditNewItemRow()
        {
            // A null result means the view did not add an item, and no edit is opened.
            var newItem = ItemOwner.Items.AddNewItem();

            if (newItem == null)
                return;

            ItemOwner.Items.EditItem(newItem);
        }

        private void ActivateNewItemRow()
        {
            // Only while an add is in progress and the active row is none or the placeholder row.
            if (!ItemOwner.Items.IsAddingNew)
                return;

            var currentActiveRow = ParentTable.GetActiveRow();
            if (currentActiveRow != null && !currentActiveRow.IsNewItemPlaceholderRow)
                return;

            // The row for the added item is this one or is found through the table; without a
            // realized row nothing happens.
            var currentAddItemRow = Item == ItemOwner.Items.CurrentAddItem ? this : ParentTable.ContainerFromItem(ItemOwner.Items.CurrentAddItem, false);

            if (currentAddItemRow == null)
                return;

            ParentTable.BringIntoView(currentAddItemRow);

            // The cell for the focused column is located in the new row and in the active row, so
            // an edit in progress can move across.
            var currentAddItemCell = currentAddItemRow.GetCell(currentAddItemRow.CellDefinitions != null ? currentAddItemRow.CellDefinitions.FocusedColumn : null);
            if (currentAddItemCell != null && currentActiveRow != null)
            {
                var currentPlaceholderCell = currentActiveRow.GetCell(currentAddItemCell.CellDefinition);
                if (currentPlaceholderCell != null)
                {
                    // A dirty placeholder cell hands its edit to the matching new cell, and its
                    // selection moves across too.
                    if (currentPlaceholderCell.IsDirty)
                        TransferInProcessEdit(currentPlaceholderCell, currentAddItemCell);

                    if (currentPlaceholderCell.IsSelected)
                        this.ParentTable.Select(currentAddItemCell, false);
                }
            }

            // The table's active item moves from the placeholder to the item being added.
            if (ParentTable.ActiveItem == CollectionView.NewItemPlaceholder)
                ParentTable.ActiveItem = currentAddItemRow.Item;

            // In by-row mode the new row is marked dirty and editing with an item edit open, and
            // the add stays pending until the row commits.
            if (currentAddItemRow.IsByRowEditingEnabled)
            {
                currentAddItemRow.IsDirty = currentAddItemRow.IsEditing = true;

                if (!currentAddItemRow.ItemOwner.Items.IsEditingItem)
                    currentAddItemRow.ItemOwner.Items.EditItem(currentAddItemRow.Item);

                return;
            }


            // In immediate mode a cell still editing keeps the transaction open and gets focus;
            // otherwise the add is committed right away.
            if (currentAddItemCell != null && currentAddItemCell.IsEditing)
            {
                if (!currentAddItemRow.ItemOwner.Items.IsEditingItem)
                    currentAddItemRow.ItemOwner.Items.EditItem(currentAddItemRow.Item);
                if (!currentAddItemCell.IsKeyboardFocusWithin)
                    currentAddItemCell.Focus();
                return;
            }

            currentAddItemRow.ItemOwner.Items.CommitNew();
            if (currentAddItemRow.ItemOwner.Items.IsEditingItem)
                currentAddItemRow.ItemOwner.Items.CommitEdit();
        }

        private void TransferInProcessEdit(AdvCellControl currentCell, AdvCellControl destinationCell)
        {
            if (currentCell.IsEditing)
            {
                // The editor content is captured before CancelEdit, then the destination cell
                // begins its edit with it; a cell not editing just has its content copied.
                var editorContent = currentCell.Editor.Content as string ?? currentCell.Editor.Content;
                currentCell.CancelEdit();
                destinationCell.BeginEdit(editorContent);
            }
            else
            {
                destinationCell.Content = currentCell.Content;
            }
        }

        private void EnsureSelectionState()
        {
            // Priority is row selected, then a cell selected within, then all selected on the
            // table, then unselected; each selected state has an inactive variant used when a
            // focus-aware table is not active.
            if (IsSelected)
            {
                if (ParentTable != null && ParentTable.IsSelectionFocusAware && !ParentTable.IsActive)
                    SelectionState = RowSelectionState.SelectedInactive;
                else
                    SelectionState = RowSelectionState.Selected;
            }
            else if (IsCellSelectedWithin)
            {
                if (ParentTable != null && ParentTable.IsSelectionFocusAware && !ParentTable.IsActive)
                    SelectionState = RowSelectionState.CellSelectedWithinInactive;
                else
                    SelectionState = RowSelectionState.CellSelectedWithin;
            }
            else if (ParentTable != null && ParentTable.AllSelected)
            {
                if (ParentTable.IsSelectionFocusAware && !ParentTable.IsActive)
                    SelectionState = RowSelectionState.AllColumnsSelectedInactive;
                else
                    SelectionState = RowSelectionState.AllColumnsSelected;
            }
            else
            {
                SelectionState = RowSelectionState.Unselected;
            }
        }

        private void HandleSelectionStateChanged(RowSelectionState oldSelectionState, RowSelectionState newSelectionState)
        {
            // The visual state always follows; the IsActiveChanged subscription is managed only
            // for focus-aware tables.
            GoToSelectionState(newSelectionState);
            if (ParentTable == null || !ParentTable.IsSelectionFocusAware)
                return;

            // Subscribing on leaving Unselected and unsubscribing on returning to it keeps exactly
            // one subscription while the row shows any selection, since moves between
            // non-Unselected states do not touch it.
            if (newSelectionState == RowSelectionState.Unselected)
                ParentTable.IsActiveChanged -= HandleParentTableIsActiveChanged;
            else if (oldSelectionState == RowSelectionState.Unselected)
                ParentTable.IsActiveChanged += HandleParentTableIsActiveChanged;
        }

        private void ResolveIsSelectedOnConnection(object item)
        {
            // Without a binding on IsSelected the table decides; with one, the bound value is
            // refreshed from its source and then pushed into the table's selection.
            var binding = GetBindingExpression(IsSelectedProperty);
            if (binding == null)
            {
                IsSelected = ParentTable.ShouldRowBeSelected(this);
                return;
            }
            binding.UpdateTarget();

            if (IsSelected)
            {
                // Single mode sets SelectedItem; other modes add the item to SelectedItems if it
                // is missing.
                if (ParentTable.SelectionMode == SelectionMode.Single)
                {
                    ParentTable.SelectedItem = item;
                }
                else
                {
                    var items = ParentTable.SelectedItems;
                    if (!items.Contains(item))
                        items.Add(item);
                }
            }
            else
            {
                // Deselection clears SelectedItem in Single mode when it is this item; otherwise
                // the item is removed from SelectedItems if present.
                if (ParentTable.SelectionMode == SelectionMode.Single && ParentTable.SelectedItem == item)
                    ParentTable.SelectedItem = null;
                else
                {
                    var items = ParentTable.SelectedItems;
                    if (items.Contains(item))
                        items.Remove(item);
                }
            }
        }

        private bool FireBeforeSelected()
        {
            // Returns whether any handler marked BeforeSelected handled, which the IsSelected
            // coercion treats as a veto.
            var args = new RoutedEventArgs(BeforeSelectedEvent, this);
            OnBeforeSelected(args);
            return args.Handled;
        }

        private void ShowErrorMessageBox()
        {
            // Nothing is shown when there are no errors.
            if (ValidationErrors.Count == 0)
                return;

            var dialog = new DialogWindow { HasCancelButton = false, Style = ParentTable.ErrorNotificationDialogBoxStyle };
            // A styled dialog receives the whole error collection; the default dialog shows only
            // the first error.
            if (dialog.Style != null)
                dialog.Content = ValidationErrors;
            else
                dialog.Content = ValidationErrors[0];

            // The dialog is modal, centered over the row's window, and takes that window's icon
            // when it has none.
            dialog.Owner = Window.GetWindow(this);
            if (dialog.Icon == null && dialog.Owner != null)
                dialog.Icon = dialog.Owner.Icon;

            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.ShowDialog();
        }

        internal static bool ShouldBeVirtualized(AdvRowControl row)
        {
            // A row may be virtualized only when it has no keyboard focus, is not pinned, and
            // either the table is active or the row does not hold the active item, so the active
            // item's row is kept while the table is inactive.
            return row != null && !row.IsKeyboardFocusWithin && row.Pin == RowPin.NotPinned &&
                   (row.ParentTable.IsActive || !(row.ParentTable.ActiveItem == row.Item));
        }

        #endregion
        #region Selection State

        /// <summary>
        /// Member names double as visual state names, because GoToSelectionState passes ToString()
        /// to the VisualStateManager.
        /// </summary>
        protected internal enum RowSelectionState
        {
            Unselected,
            Selected,
            CellSelectedWithin,
            AllColumnsSelected,
            SelectedInactive,
            CellSelectedWithinInactive,
            AllColumnsSelectedInactive
        }

        /// <summary>
        /// Tracks one drag-extended selection at a time across all rows through the static pivot;
        /// it hooks the capturing element's mouse events and unhooks them when capture is lost.
        /// </summary>
        private static class SelectionExtenderHelper
        {
            #region Fields

            private static AdvRowControl _PivotRow;

            #endregion

            public static bool ExtendSelection(AdvRowControl pivotRow, UIElement captureElement)
            {
                // Returns false while another drag is in progress, for rows without a table and
                // for pinned rows.
                if (_PivotRow != null)
                    return false;
                if (pivotRow.ParentTable == null || pivotRow.Pin != RowPin.NotPinned)
                    return false;
                // An unselected pivot must first be selected through the table's ExtendSelection;
                // if the table refuses, the drag does not start.
                if (!pivotRow.IsSelected && !pivotRow.ParentTable.ExtendSelection(pivotRow))
                    return false;
                // When capture fails the method still returns true but no drag tracking is set up.
                if (captureElement.CaptureMouse())
                {
                    captureElement.MouseMove += pivotRow_MouseMove;
                    captureElement.MouseUp += pivotRow_MouseUp;
                    captureElement.LostMouseCapture += pivotRow_LostMouseCapture;
                    _PivotRow = pivotRow;
                }
                return true;
            }

            private static void pivotRow_MouseMove(object sender, MouseEventArgs e)
            {
                ExtendSelection(e);
            }

            private static void pivotRow_MouseUp(object sender, MouseEventArgs e)
            {
                ((UIElement)sender).ReleaseMouseCapture();
            }

            private static void pivotRow_LostMouseCapture(object sender, MouseEventArgs e)
            {
                var element = (UIElement)sender;
                element.MouseMove -= pivotRow_MouseMove;
                element.MouseUp -= pivotRow_MouseUp;
                element.LostMouseCapture -= pivotRow_LostMouseCapture;
                // Clearing the pivot lets the next drag begin.
                _PivotRow = null;
            }

            private static void ExtendSelection(MouseEventArgs e)
            {
                // Positions are taken relative to the scroll viewer when there is one, otherwise
                // relative to the table.
                var relativeElement = (UIElement)_PivotRow.ParentTable.ScrollViewer ?? _PivotRow.ParentTable;
                var mousePos = e.GetPosition(relativeElement);
                AutoScrollForExtendedSelection(mousePos);
                // The point is clamped into the viewport with a five-pixel inset at the top and
                // left, e.g. Y of -30 becomes 5, so a pointer above the table still finds the top
                // visible row.
                if (mousePos.Y < 5)
                    mousePos.Y = 5;
                else if (mousePos.Y > _PivotRow.ParentTable.ViewportHeight)
                    mousePos.Y = _PivotRow.ParentTable.ViewportHeight;
                if (mousePos.X < 5)
                    mousePos.X = 5;
                else if (mousePos.X > _PivotRow.ParentTable.ViewportWidth)
                    mousePos.X = _PivotRow.ParentTable.ViewportWidth;
                var row = new HitTestHelper<AdvRowControl>().FindOne(relativeElement, mousePos);
                // ReSharper disable PossibleUnintendedReferenceComparison
                if (row != null && row.Pin == RowPin.NotPinned)
                    _PivotRow.ParentTable.ExtendSelection(row);
                // ReSharper restore PossibleUnintendedReferenceComparison
                e.Handled = true;
            }

            private static void AutoScrollForExtendedSelection(Point pos)
            {
                var scrollViewer = _PivotRow.ParentTable.ScrollViewer;
                if (scrollViewer == null)
                    return;
                var result = 0d;
                // Scrolling starts when the pointer is within half a row of the top or bottom
                // edge, by the distance past that line; e.g. with a row of 20 and a viewport of
                // 200, Y 4 gives -6 and Y 197 gives 7.
                var halfRowHeight = _PivotRow.StackingHeight / 2;
                var viewportHeight = _PivotRow.ParentTable.ViewportHeight;

                if (pos.Y < halfRowHeight)
                    result = -halfRowHeight + pos.Y;
                else if ((viewportHeight - halfRowHeight) < pos.Y)
                    result = pos.Y - viewportHeight + halfRowHeight;

                if (result == 0)
                    return;

                // For logical scroll units the pixel amount is scaled by the viewer's viewport
                // over the pixel viewport, e.g. 10 items over 200 pixels turns -6 into -0.3.
                if (_PivotRow.ParentTable.VerticalScrollUnitsAreLogical)
                    result *= scrollViewer.ViewportHeight / viewportHeight;

                // The scroll is scheduled 40 milliseconds later with the target offset computed
                // now.
                _PivotRow.Dispatcher.ScheduleInvoke(TimeSpan.FromMilliseconds(40), new Action<double>(scrollViewer.ScrollToVerticalOffset), scrollViewer.VerticalOffset + result);
            }
        }

        #endregion
    }
}
