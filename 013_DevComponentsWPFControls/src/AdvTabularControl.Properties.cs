using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    partial class AdvTabularControl
    {
        #region Protected members

        protected bool IsTemplateApplied { get; private set; }

        #endregion

        #region Public members

        /// <summary>
        /// True by default, set in the constructor. Order applies only to items added after it is
        /// set.
        /// </summary>
        public bool MaintainOrderOfSelectedItems { get; set; }

        /// <summary>
        /// Gets the collection of items shown by the table.
        /// </summary>
        public ItemsCollection Items
        {
            // Created on first access, which also wires the change handler through
            // SetupItemsCollection.
            get
            {
                if (_Items == null)
                    SetupItemsCollection(_Items = new ItemsCollection(this));

                return _Items;
            }
        }

        /// <summary>
        /// Gets a value indicating whether VirtualizingMode is Recycling.
        /// </summary>
        public bool IsVirtualizing
        {
            get { return VirtualizingMode == VirtualizingMode.Recycling; }
        }

        #endregion

        #region Internal members

        [Browsable(false)]
        public ScrollViewer ScrollViewer { get; private set; }

        [Browsable(false)]
        public ColumnsPresenter ColumnsPresenter { get; private set; }

        [Browsable(false)]
        public Panel ItemsHost { get; private set; }

        /// <summary>
        /// True when for subclasses if Items can be grouped. If false this causes
        /// AdvTabularControl to ignore requests to group. Specify false in subclasses that
        /// do not support grouping by design and those that support it by configuration 
        /// in cases where grouping has not been configured.
        /// </summary>
        public abstract bool CanGroup { get; }

        /// <summary>
        /// Gets the selected columns.
        /// </summary>
        [Browsable(false)]
        public IEnumerable<ColumnDefinition> SelectedColumns
        {
            // Empty when there are no column definitions.
            get { return ColumnDefinitions == null ? Enumerable.Empty<ColumnDefinition>() : ColumnDefinitions.Where(c => c.IsSelected); }
        }

        [Browsable(false)]
        public ColumnDefinition SelectedColumn { get; set; }

        /// <summary>
        /// Gets a value that indicates whether all columns are selected or not. This property
        /// returns false when there are no column definitions.
        /// </summary>
        [Browsable(false)]
        public bool AllSelected
        {
            // Returns false without column definitions. A collection with no columns counts as all
            // selected.
            get { return ColumnDefinitions == null ? false : ColumnDefinitions.Where(c => !c.IsSelected).HasItems() == false; }
        }

        /// <summary>
        /// Gets the amount of scrollable space available in the logical dimension. When the items
        /// host scrolls vertically by logical units this is its extent height, otherwise it is the
        /// number of items.
        /// </summary>
        [Browsable(false)]
        public virtual int LogicalExtent
        {
            // Logical scrolling reports extent height in items. Otherwise this falls back to
            // Items.Count.
            get
            {
                var panel = ItemsHost as AdvTabularControlPanel;
                return (panel != null && panel.VerticalScrollDataUnit == LayoutUnit.Logical) ? (int)panel.ExtentHeight : Items.Count;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether virtualization of cells is suppressed.
        /// </summary>
        /// <value>
        /// The default value is false.
        /// </value>
        [Category("Behavior")]
        [Description("When true, cells are never virtualized even if virtualization is enabled.")]
        [Browsable(true)]
        public bool SuppressCellVirtualization { get; set; }

        /// <summary>
        /// Gets an enumeration of the realized rows.
        /// </summary>
        [Browsable(false)]
        public virtual IEnumerable<AdvRowControl> ExistingRows
        {
            // Only realized containers are returned. When grouping, rows are gathered from the
            // realized group items.
            get
            {
                if (!Items.HasItems || ItemContainerManager == null)
                    return Enumerable.Empty<AdvRowControl>();

                return !IsGrouping
                           ? ItemContainerManager.RealizedContainers.OfType<AdvRowControl>()
                           : ItemContainerManager.RealizedContainers.OfType<AdvGroupItem>().SelectMany(g => g.Rows);
            }
        }

        /// <summary>
        /// Gets an enumeration of the cells of the realized rows.
        /// </summary>
        [Browsable(false)]
        public virtual IEnumerable<AdvCellControl> ExistingCells
        {
            get { return ExistingRows.SelectMany(r => r.Cells); }
        }

        /// <summary>
        /// Gets a reference to the collection of validation rules that are evaluated when a row is refreshed at the
        /// end of an edit or commit operation. Adding rules enables by-row editing.
        /// </summary>
        public ObservableCollection<ValidationRule> RowValidationRules
        {
            get
            {
                if (_RowValidationRules == null)
                {
                    _RowValidationRules = new ObservableCollection<ValidationRule>();
                    // Any change to the rules, removal included, sets IsByRowEditingEnabled to
                    // true. Nothing here sets it back to false.
                    _RowValidationRules.CollectionChanged += (a, b) => IsByRowEditingEnabled = true;
                }

                return _RowValidationRules;
            }
        }

        /// <summary>
        /// An active cell decides on its own. Without one, the active row counts when it or any of
        /// its cells is editing.
        /// </summary>
        public bool IsEditingWithin { get { return _ActiveItemHelper.ActiveCell != null ? _ActiveItemHelper.ActiveCell.IsEditing : (_ActiveItemHelper.ActiveRow != null && (_ActiveItemHelper.ActiveRow.IsEditing || _ActiveItemHelper.ActiveRow.IsCellEditingWithin)); } }

        /// <summary>
        /// Gets a collection of GroupItemDescriptors that define how grouping is to be done. This
        /// collection is used when the grouped column definition does not have its grouping descriptor
        /// set.
        /// </summary>
        /// <example>
        /// <para>
        /// When this collection exists the descriptors are selected by level. This allows grouping
        /// definitions to be set generically on the owning tabular control rather than on each
        /// individual column. When there is only one GroupDescriptor that condition implies grouping
        /// by the same descriptor for every level.
        /// </para>
        /// </example>
        public ObservableCollection<GroupItemDescriptor> GroupDescriptors
        {
            get
            {
                // Created on first access. GetGroupItemDescriptor reads the field directly, so it
                // never creates it.
                return _GroupDescriptors ?? (_GroupDescriptors = new ObservableCollection<GroupItemDescriptor>());
            }
        }
        #endregion

        #region Times/sizes

        internal bool IsDataInitializing { get; private set; }
        /// <summary>
        /// Falls back to the control's own size when the items host is not an
        /// AdvTabularControlPanel.
        /// </summary>
        internal double ViewportHeight
        {
            get
            {
                var panel = ItemsHost as AdvTabularControlPanel;
                return panel == null ? ActualHeight : panel.AvailableHeight;
            }
        }
        internal double ViewportWidth
        {
            get
            {
                var panel = ItemsHost as AdvTabularControlPanel;
                return panel == null ? ActualWidth : panel.AvailableWidth;
            }
        }
        internal double AdjustedViewportWidth
        {
            get
            {
                var panel = ItemsHost as AdvTabularControlPanel;
                return panel == null ? ActualWidth : panel.AdjustedAvailableWidth;
            }
        }

        #endregion

        #region Flags
        /// <summary>
        /// Gets a value indicating whether vertical scrolling is by logical units.
        /// </summary>
        internal bool VerticalScrollUnitsAreLogical
        {
            get
            {
                var panel = ItemsHost as AdvTabularControlPanel;
                return panel != null && panel.VerticalScrollDataUnit == LayoutUnit.Logical;
            }
        }

        internal bool ActiveItemShouldNotFollowFocus
        {
            get { return _ActiveItemHelper.ActiveItemShouldNotFollowFocus; }
            set { _ActiveItemHelper.ActiveItemShouldNotFollowFocus = value; }
        }

        #endregion

        #region Dependency property definitions

        #region ActiveItem

        [Browsable(false)]
        public object ActiveItem { get { return GetValue(ActiveItemProperty); } set { SetCurrentValue(ActiveItemProperty, value); } }

        #endregion
        #region AlternationCount

        [Description("Determines repeating count for setting AlternationIndex on nodes.")]
        [Category("View")]
        [Browsable(true)]
        public int AlternationCount { get { return (int)GetValue(AlternationCountProperty); } set { SetValue(AlternationCountProperty, value); } }
        #endregion

        #region CanUserAddRow

        public bool CanUserAddRow { get { return (bool)GetValue(CanUserAddRowProperty); } set { SetCurrentValue(CanUserAddRowProperty, value); } }

        #endregion

        #region CanUserDeleteItem

        /// <summary>
        /// Gets or sets a value indicating whether users can delete a row with DELETE.
        /// </summary>
        [Category("Behavior")]
        [Description("Determines whether the user can delete a row with the delete key.")]
        [Browsable(true)]
        public bool CanUserDeleteItem { get { return (bool)GetValue(CanUserDeleteItemProperty); } set { SetCurrentValue(CanUserDeleteItemProperty, value); } }

        #endregion

        #region ColumnDefinitions

        /// <summary>
        /// Gets or sets the column definitions which define whether and how columns are presented.
        /// </summary>
        [Browsable(true)]
        [Category("View")]
        [Description("Get or Set the column definitions which define whether and how columns are presented.")]
        public ColumnDefinitionCollection ColumnDefinitions { get { return (ColumnDefinitionCollection)GetValue(ColumnDefinitionsProperty); } set { SetValue(ColumnDefinitionsProperty, value); } }

        #endregion
        #region IsEmptyAlternateDisplay

        /// <summary>
        /// Gets or sets the object that is displayed when the number of items in the items collection is zero.
        /// </summary>
        [Browsable(true)]
        [Description("Optional object that is displayed when the table has zero items.")]
        [Category("View")]
        public object IsEmptyAlternateDisplay { get { return GetValue(IsEmptyAlternateDisplayProperty); } set { SetValue(IsEmptyAlternateDisplayProperty, value); } }

        #endregion
        #region IsEmptyAlternateDisplayTemplate

        /// <summary>
        /// Gets or sets the data template used to display the content of the
        /// IsEmptyAlternateDisplay object.
        /// </summary>
        [Description("Shows how to render the object that is displayed when the table has zero items.")]
        [Browsable(true)]
        [Category("View")]
        public DataTemplate IsEmptyAlternateDisplayTemplate { get { return (DataTemplate)GetValue(IsEmptyAlternateDisplayTemplateProperty); } set { SetValue(IsEmptyAlternateDisplayTemplateProperty, value); } }

        #endregion

        #region ErrorNotification

        [Browsable(true)]
        [Description("Determines what happens when there is a validation error.")]
        [Category("Behavior")]
        public ValidationErrorNotificationType ErrorNotification { get { return (ValidationErrorNotificationType)GetValue(ErrorNotificationProperty); } set { SetCurrentValue(ErrorNotificationProperty, value); } }

        #endregion
        #region ErrorNotificationDialogBoxStyle

        [Description("Enables customization of the message box that is displayed when a validation error ocures and ErrorNotification is MessageBox")]
        [Browsable(true)]
        [Category("View")]
        public Style ErrorNotificationDialogBoxStyle { get { return (Style)GetValue(ErrorNotificationDialogBoxStyleProperty); } set { SetCurrentValue(ErrorNotificationDialogBoxStyleProperty, value); } }
        #endregion

        #region Filter

        [Description("A callback method for filtering the items.")]
        [Browsable(true)]
        [Category("Behavior")]
        public Predicate<object> Filter { get { return (Predicate<object>)GetValue(FilterProperty); } set { SetCurrentValue(FilterProperty, value); } }
        #endregion

        #region HasItems

        [Browsable(false)]
        public bool HasItems { get { return (bool)GetValue(HasItemsProperty); } private set { SetValue(_HasItemsPropertyKey, value); } }
        #endregion

        #region HighlightSelectedCellColumnHeader

        [Category("View")]
        [Description("Determines whether the column headers of selected cells are highlighted.")]
        [Browsable(true)]
        public bool HighlightSelectedCellColumnHeader { get { return (bool)GetValue(HighlightSelectedCellColumnHeaderProperty); } set { SetCurrentValue(HighlightSelectedCellColumnHeaderProperty, value); } }
        #endregion

        #region HorizontalGridLineBrush
        [Browsable(true)]
        [Category("View")]
        [Description("The brush used for horizontal grid line.")]
        public Brush HorizontalGridLineBrush { get { return (Brush)GetValue(HorizontalGridLineBrushProperty); } set { SetValue(HorizontalGridLineBrushProperty, value);  } }
        #endregion

        #region HorizontalGridLineHeight

        [Description("The height of the horizontal grid line.")]
        [Browsable(true)]
        [Category("View")]
        public double HorizontalGridLineHeight { get { return (double)GetValue(HorizontalGridLineHeightProperty); } set { SetValue(HorizontalGridLineHeightProperty, value); } }

        #endregion
        #region HotTrack

        /// <summary>
        /// Gets or sets a value indicating whether the row under the mouse is highlighted.
        /// </summary>
        [Description("Determines whether the Row with mouse over is highlighted.")]
        [Browsable(true)]
        [Category("Behavior")]
        public bool HotTrack { get { return (bool)GetValue(HotTrackProperty); } set { SetValue(HotTrackProperty, value); } }
        #endregion

        #region IsActive

        [Browsable(false)]
        public bool IsActive { get { return (bool)GetValue(IsActiveProperty); } private set { SetValue(_IsActivePropertyKey, value); } }
        #endregion

        #region IsByRowEditingEnabled

        [Browsable(true)]
        [Category("Behavior")]
        [Description("Determines whether edit commits and validation are performed at row level.")]
        public bool IsByRowEditingEnabled { get { return (bool)GetValue(IsByRowEditingEnabledProperty); } set { SetCurrentValue(IsByRowEditingEnabledProperty, value); } }
        #endregion

        #region IsDragDropEnabled

        [Browsable(true)]
        [Category("Behavior")]
        [Description("When true, the tree supports drag and drop.")]
        public bool IsDragDropEnabled { get { return (bool)GetValue(IsDragDropEnabledProperty); } set { SetCurrentValue(IsDragDropEnabledProperty, value); } }
        #endregion

        #region IsGrouping

        [Browsable(false)]
        public bool IsGrouping { get { return (bool)GetValue(IsGroupingProperty); } internal set { SetValue(_IsGroupingPropertyKey, value); } }

        #endregion
        #region IsSelectionFocusAware

        [Browsable(true)]
        [Description("Determines whether highlighted item is grayed when the AdvTree control does not have input focus.")]
        [Category("Behavior")]
        public bool IsSelectionFocusAware { get { return (bool)GetValue(IsSelectionFocusAwareProperty); } set { SetValue(IsSelectionFocusAwareProperty, value); } }
        #endregion

        #region ItemsSource

        [Description("The source for the items which populate the Items collection.")]
        [Browsable(true)]
        [Category("Behavior")]
        public IEnumerable ItemsSource { get { return (IEnumerable)GetValue(ItemsSourceProperty); } set { SetCurrentValue(ItemsSourceProperty, value); } }

        #endregion

        #region ItemContainerStyle

        [Description("The Style for item containers.")]
        [Category("View")]
        [Browsable(true)]
        public Style ItemContainerStyle { get { return (Style)GetValue(ItemContainerStyleProperty); } set { SetCurrentValue(ItemContainerStyleProperty, value); } }
        #endregion
        #region ItemContainerStyleSelector

        [Browsable(false)]
        public StyleSelector ItemContainerStyleSelector { get { return (StyleSelector)GetValue(ItemContainerStyleSelectorProperty); } set { SetCurrentValue(ItemContainerStyleSelectorProperty, value); } }
        #endregion

        #region MouseSelectMode

        [Category("Behavior")]
        [Description("Determines whether left click, right click, or both cause an item to be selected.")]
        [Browsable(true)]
        public MouseSelectMode MouseSelectMode { get { return (MouseSelectMode)GetValue(MouseSelectModeProperty); } set { SetCurrentValue(MouseSelectModeProperty, value); } }
        #endregion

        #region RowKeepsKeyboardFocusOnError

        [Browsable(true)]
        [Category("Behavior")]
        [Description("Determines whether rows prevent keyboard focus from leaving their boundary when there is a validation error (HasError is true.)")]
        public bool RowKeepsKeyboardFocusOnError { get { return (bool)GetValue(RowKeepsKeyboardFocusOnErrorProperty); } set { SetCurrentValue(RowKeepsKeyboardFocusOnErrorProperty, value); } }
        #endregion

        #region ScrollMode

        [Category("Behavior")]
        [Browsable(true)]
        [Description("Determines whether scroll-by-item is enabled.")]
        public ScrollMode ScrollMode { get { return (ScrollMode)GetValue(ScrollModeProperty); } set { SetCurrentValue(ScrollModeProperty, value); } }
        #endregion

        #region SelectedCell
        [Browsable(false)]
        public AdvCellSelectionData SelectedCell { get { return (AdvCellSelectionData)GetValue(SelectedCellProperty); } set { SetValue(SelectedCellProperty, value); } }
        #endregion

        #region SelectedCells
        [Browsable(false)]
        public AdvCellSelectionDataCollection SelectedCells
        {
            get
            {
                // Creates and stores an empty collection on first read, so callers always get a
                // non-null value. Internal code reads the raw value with GetValue to avoid
                // creating one.
                var selectedCells = (AdvCellSelectionDataCollection)GetValue(SelectedCellsProperty);
                if (selectedCells == null)
                {
                    selectedCells = new AdvCellSelectionDataCollection();
                    SetValue(SelectedCellsProperty, selectedCells);
                }
                return selectedCells;
            }
            set { SetValue(SelectedCellsProperty, value); }
        }
        #endregion

        #region SelectedItem
        [Browsable(false)]
        public object SelectedItem { get { return GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }
        #endregion

        #region SelectedItems
        [Browsable(false)]
        public ObservableCollection<object> SelectedItems
        {
            get
            {
                // Same lazy creation as SelectedCells. Storing it through SetValue runs
                // HandleSelectedItemsChanged, which subscribes to the new collection.
                var selectedItems = (ObservableCollection<object>)GetValue(SelectedItemsProperty);
                if (selectedItems == null)
                {
                    selectedItems = new ObservableCollection<object>();
                    SetValue(SelectedItemsProperty, selectedItems);
                }
                return selectedItems;
            }
            set { SetValue(SelectedItemsProperty, value); }
        }
        #endregion

        #region SelectionMode

        [Category("Behavior")]
        [Browsable(true)]
        [Description("Determines whether multiple items can be selected.")]
        public System.Windows.Controls.SelectionMode SelectionMode { get { return (System.Windows.Controls.SelectionMode)GetValue(SelectionModeProperty); } set { SetValue(SelectionModeProperty, value); } }
        #endregion

        #region SelectOnHandledMouseEvent

        [Browsable(true)]
        [Category("Behavior")]
        [Description("Determines whether selection should occure in the case where the mouse event is marked as Handled at the time it is recieved by the item to be selected.")]
        public bool SelectOnHandledMouseEvent { get { return (bool)GetValue(SelectOnHandledMouseEventProperty); } set { SetValue(SelectOnHandledMouseEventProperty, value); } }
        #endregion

        #region ShowHorizontalGridLines

        /// <summary>
        /// Gets or sets a value indicating whether horizontal grid lines are drawn between rows.
        /// The default value is false.
        /// </summary>
        [Browsable(true)]
        [Description("Determines whether horizontal grid lines are shown.")]
        [Category("View")]
        public bool ShowHorizontalGridLines {  get { return (bool)GetValue(ShowHorizontalGridLinesProperty); } set  {  SetValue(ShowHorizontalGridLinesProperty, value);  } }
        #endregion

        #region ShowPinnedColumnOrRowSeparator

        [Browsable(true)]
        [Category("View")]
        [Description("Determines whether there is a separator between pinned rows and non-pinned rows, or pinned columns and non-pinned columns.")]
        public bool ShowPinnedColumnOrRowSeparator { get { return (bool)GetValue(ShowPinnedColumnOrRowSeparatorProperty); } set { SetCurrentValue(ShowPinnedColumnOrRowSeparatorProperty, value); } }
        #endregion

        #region VirtualizingMode

        [Browsable(true)]
        [Description("Determines whether virtualization is enabled.")]
        [Category("Performance")]
        public VirtualizingMode VirtualizingMode { get { return (VirtualizingMode)GetValue(VirtualizingModeProperty); } set { SetValue(VirtualizingModeProperty, value); } }

        #endregion

        #region VisualStyle

        [Browsable(true)]
        [Category("View")]
        [Description("Sets one of the built-in visual styles.")]
        public VisualStyle VisualStyle
        {
            get { return (VisualStyle)GetValue(VisualStyleProperty); }
            set { SetValue(VisualStyleProperty, value); }
        }
        #endregion

        #endregion

        #region Overrides
        
        /// <summary>
        /// ColumnDefinitions set before initialization skipped the change callback, so they are
        /// prepared here.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // prepare column definitions that were set before initialization
            if (ColumnDefinitions == null)
                return;

            PrepareColumnDefinitions(null, ColumnDefinitions);
        }

        /// <summary>
        /// Looks up the items host and the scroll viewer from the template and prepares the columns
        /// presenter and the item container manager.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Set first, so selection and active-item code that checks IsTemplateApplied works
            // while the rest of this method runs.
            IsTemplateApplied = true;

            // Falls back to the first matching descendant when the template has no named part.
            ItemsHost = GetTemplateChild("ItemsHost") as AdvTabularControlPanel ?? this.GetFirstDescendent<AdvTabularControlPanel>();
            ScrollViewer = GetTemplateChild("ScrollViewer") as ScrollViewer ?? this.GetFirstDescendent<ScrollViewer>();

            if (ColumnDefinitions != null)
                EnsureColumnsPresenter(true);

            UpdateVisualStyle();

            var containerManager = ItemContainerManager as TabularControlItemContainerManager;
            if (containerManager != null)
                containerManager.Initialize(this);

            // The initial SelectedItem is scrolled into view at ContextIdle, after layout. It is
            // checked again because selection may have cleared by then.
            if (SelectedItem != null)
                Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() => { if (SelectedItem != null) BringIntoView(SelectedItem); }));
        }
        #endregion

        #region Protected members

        #region ItemContainerManager
        
        [Browsable(false)]
        public abstract ItemContainerManager ItemContainerManager { get; }
        #endregion

        #endregion

        #region Internal members

        #region CellSelectInternal

        /// <summary>
        /// When false, connecting cells never show as selected.
        /// </summary>
        protected internal abstract bool CellSelectInternal { get; }

        #endregion

        #endregion

    }
}
