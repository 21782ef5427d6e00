/*
 * Provides the shared core of a tabular items control: it owns an Items collection, hands
 * container creation to an abstract ItemContainerManager through IItemsHost, and keeps row, cell
 * and column selection plus the active row and cell consistent. Every selection change runs inside
 * a SelectionChangeManager scope obtained from GetSelectionChangeManager. Only the outermost
 * caller gets a manager; nested notifications receive null and do nothing, and disposing the scope
 * raises SelectionChanged once if anything changed. ActiveItemHelperClass follows keyboard focus
 * to decide the active row and cell and writes ActiveItem, whose change callback in turn
 * synchronizes the helper and the current position of Items. Item removals and resets queue
 * selection verification at ContextIdle priority, after the collection change has finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Markup;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides a base class for tabular display controls such as AdvTree.
    /// </summary>
    [ContentProperty("Items")]
    [DesignTimeVisible(false)]
    public abstract partial class AdvTabularControl : Control, IItemsHost, IColumnsOwner
    {
        #region Fields

        #region Routed commands

        /// <summary>
        /// Routed commands handled by the command bindings added in the constructor. Each one is
        /// paired with an Executed and a CanExecute handler further down, and the column commands
        /// expect a ColumnDefinition as the command parameter; anything else leaves them disabled
        /// or makes them do nothing.
        /// </summary>
        public static RoutedUICommand DeleteSelectedCommand = new RoutedUICommand("Delete Selected Item", "DeleteSelected", typeof(AdvTabularControl));
        public static RoutedUICommand SortColumnAscendingCommand = new RoutedUICommand("Sort Ascending", "SortAscending", typeof(AdvTabularControl));
        public static RoutedUICommand SortColumnDescendingCommand = new RoutedUICommand("Sort Descending", "SortDescending", typeof(AdvTabularControl));
        public static RoutedUICommand ClearColumnSortCommand = new RoutedUICommand("Clear Sorting", "ClearColumnSort", typeof(AdvTabularControl));
        public static RoutedUICommand ClearAllSortCommand = new RoutedUICommand("Clear All Sorting", "ClearSort", typeof(AdvTabularControl));
        public static RoutedUICommand HideColumnCommand = new RoutedUICommand("Hide Column", "HideColumn", typeof(AdvTabularControl));
        public static RoutedUICommand GroupByColumnCommand = new RoutedUICommand("Group By This Column", "GroupByColumn", typeof(AdvTabularControl));
        public static RoutedUICommand ClearGroupByColumnCommand = new RoutedUICommand("Clear Group By Column", "ClearGroupByColumn", typeof(AdvTabularControl));

        #endregion

        #region Routed events

        // selection, user interface, and data events
        public static readonly RoutedEvent ActiveItemChangedEvent = EventManager.RegisterRoutedEvent("ActiveItemChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvTabularControl));
        /// <summary>
        /// Raised from HandleColumnSortChanging before the column collection applies a sort change;
        /// a handler that marks it handled cancels that sort change.
        /// </summary>
        public static readonly RoutedEvent SortByColumnRequestedEvent = EventManager.RegisterRoutedEvent("SortByColumnRequested", RoutingStrategy.Bubble, typeof(SortByColumnRequestedEventHandler), typeof(AdvTabularControl));
        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent("SelectionChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvTabularControl));
        /// <summary>
        /// Raised for every change of Items, wrapping the collection's
        /// NotifyCollectionChangedEventArgs; HandleItemsChanged schedules it through the dispatcher
        /// instead of raising it inside the collection notification.
        /// </summary>
        public static readonly RoutedEvent ItemsChangedEvent = EventManager.RegisterRoutedEvent("ItemsChanged", RoutingStrategy.Bubble, typeof(ItemsChangedRoutedEventHandler), typeof(AdvTabularControl));
        /// <summary>
        /// Raised by DeleteSelected before anything is removed; a handler that marks it handled
        /// stops the whole deletion.
        /// </summary>
        public static readonly RoutedEvent DeletingSelectedItemsEvent = EventManager.RegisterRoutedEvent("DeletingSelectedItems", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvTabularControl));

        // Items and ItemContainers events
        public static readonly RoutedEvent InitializingNewItemEvent = ItemsCollection.InitializingNewItemEvent.AddOwner(typeof(AdvTabularControl));
        /// <summary>
        /// Both item events are registered by ItemsCollection and shared here through AddOwner, so
        /// listeners can attach them on the table.
        /// </summary>
        public static readonly RoutedEvent NewItemAddedEvent = ItemsCollection.NewItemAddedEvent.AddOwner(typeof(AdvTabularControl));

        #endregion

        #region Dependency properties

        /// <summary>
        /// Whether ActiveItem is changed by the helper or from outside, the callback synchronizes
        /// the helper's active row and cell, moves the current position of Items and raises
        /// ActiveItemChanged.
        /// </summary>
        public static readonly DependencyProperty ActiveItemProperty = DependencyProperty.Register("ActiveItem", typeof(object), typeof(AdvTabularControl),
            new UIPropertyMetadata(null, (s, e) => ((AdvTabularControl)s).HandleActiveItemChanged(e.NewValue)));

        public static readonly DependencyProperty AlternationCountProperty = DependencyProperty.Register("AlternationCount", typeof(int), typeof(AdvTabularControl),
            new UIPropertyMetadata(0, (s, e) => ((AdvTabularControl)s).HandleAlternationCountChanged()));

        /// <summary>
        /// Maps the flag onto Items.NewItemPlaceholderPosition: true puts the new-item placeholder
        /// at the end of the items, false removes it.
        /// </summary>
        public static readonly DependencyProperty CanUserAddRowProperty = DependencyProperty.Register("CanUserAddRow", typeof(bool), typeof(AdvTabularControl),
            new UIPropertyMetadata(false, (s, e) =>
            {
                if ((bool)e.NewValue)
                    ((AdvTabularControl)s).Items.NewItemPlaceholderPosition = System.ComponentModel.NewItemPlaceholderPosition.AtEnd;
                else
                    ((AdvTabularControl)s).Items.NewItemPlaceholderPosition = System.ComponentModel.NewItemPlaceholderPosition.None;
            }));

        /// <summary>
        /// Adds or removes a Delete key binding for DeleteSelectedCommand. Property-changed
        /// callbacks run only when the value actually changes, so this path does not add the
        /// binding twice; removal looks for a binding with the same command and a Delete
        /// KeyGesture, leaving other bindings alone.
        /// </summary>
        public static readonly DependencyProperty CanUserDeleteItemProperty = DependencyProperty.Register("CanUserDeleteItem", typeof(bool), typeof(AdvTabularControl),
            new UIPropertyMetadata(false, (s, e) =>
            {
                AdvTabularControl table = (AdvTabularControl)s;
                if ((bool)e.NewValue)
                    table.InputBindings.Add(new InputBinding(DeleteSelectedCommand, new KeyGesture(Key.Delete)));
                else
                {
                    var binding = table.InputBindings.OfType<InputBinding>().FirstOrDefault(b => b.Command == DeleteSelectedCommand && b.Gesture is KeyGesture && ((KeyGesture)b.Gesture).Key == Key.Delete);
                    if (binding != null)
                        table.InputBindings.Remove(binding);
                }
            }));

        /// <summary>
        /// Changes go to HandleColumnDefinitionsChanged, which ignores them until the control is
        /// initialized; OnInitialized then prepares whatever collection was assigned before that
        /// point.
        /// </summary>
        public static readonly DependencyProperty ColumnDefinitionsProperty = DependencyProperty.Register("ColumnDefinitions", typeof(ColumnDefinitionCollection), typeof(AdvTabularControl),
            new PropertyMetadata((s, e) => ((AdvTabularControl)s).HandleColumnDefinitionsChanged((ColumnDefinitionCollection)e.OldValue, (ColumnDefinitionCollection)e.NewValue)));

        public static readonly DependencyProperty IsEmptyAlternateDisplayProperty = DependencyProperty.Register("IsEmptyAlternateDisplay", typeof(object), typeof(AdvTabularControl),
            new PropertyMetadata(null));

        public static readonly DependencyProperty IsEmptyAlternateDisplayTemplateProperty = DependencyProperty.Register("IsEmptyAlternateDisplayTemplate", typeof(DataTemplate), typeof(AdvTabularControl),
            new PropertyMetadata(null));

        /// <summary>
        /// ErrorNotification here, and the grid-line brush and height, IsByRowEditingEnabled and
        /// SelectOnHandledMouseEvent below, reuse AdvRowControl's registrations through AddOwner,
        /// so the table and its rows share one property definition and its metadata.
        /// </summary>
        public static readonly DependencyProperty ErrorNotificationProperty = AdvRowControl.ErrorNotificationProperty.AddOwner(typeof(AdvTabularControl));

        public static readonly DependencyProperty ErrorNotificationDialogBoxStyleProperty = DependencyProperty.Register("ErrorNotificationDialogBoxStyle", typeof(Style), typeof(AdvTabularControl),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Every new predicate, null included, is pushed straight into Items.Filter, so the filter
        /// lives in the items collection and this property only forwards it.
        /// </summary>
        public static readonly DependencyProperty FilterProperty = DependencyProperty.Register("Filter", typeof(Predicate<object>), typeof(AdvTabularControl),
            new UIPropertyMetadata(null, (s, e) => ((AdvTabularControl)s).Items.Filter = (Predicate<object>)e.NewValue));

        /// <summary>
        /// Read-only key kept private; HandleItemsChanged writes HasItems through the private
        /// setter, and the change callback runs OnHasItemsChanged and switches the HasItems or
        /// NoItems visual state.
        /// </summary>
        private static readonly DependencyPropertyKey _HasItemsPropertyKey = DependencyProperty.RegisterReadOnly("HasItems", typeof(bool), typeof(AdvTabularControl),
            new UIPropertyMetadata(false, (s, e) => ((AdvTabularControl)s).HandleHasItemsChanged()));

        public static readonly DependencyProperty HasItemsProperty = _HasItemsPropertyKey.DependencyProperty;

        public static readonly DependencyProperty HighlightSelectedCellColumnHeaderProperty = DependencyProperty.Register("HighlightSelectedCellColumnHeader", typeof(bool), typeof(AdvTabularControl),
            new UIPropertyMetadata(true));

        public static readonly DependencyProperty HorizontalGridLineBrushProperty = AdvRowControl.HorizontalGridLineBrushProperty.AddOwner(typeof(AdvTabularControl));

        public static readonly DependencyProperty HorizontalGridLineHeightProperty = AdvRowControl.HorizontalGridLineHeightProperty.AddOwner(typeof(AdvTabularControl));

        public static readonly DependencyProperty HotTrackProperty = DependencyProperty.Register("HotTrack", typeof(bool), typeof(AdvTabularControl),
            new UIPropertyMetadata(true));

        /// <summary>
        /// IsActive is read-only and computed by UpdateIsActive from keyboard focus; its change
        /// callback raises the CLR IsActiveChanged event, which ActiveItemHelperClass uses to give
        /// focus back to the active row or cell.
        /// </summary>
        private static readonly DependencyPropertyKey _IsActivePropertyKey = DependencyProperty.RegisterReadOnly("IsActive", typeof(bool), typeof(AdvTabularControl),
            new UIPropertyMetadata(false, (s, e) => ((AdvTabularControl)s).OnIsActiveChanged()));

        public static readonly DependencyProperty IsActiveProperty = _IsActivePropertyKey.DependencyProperty;

        public static readonly DependencyProperty IsByRowEditingEnabledProperty = AdvRowControl.IsByRowEditingEnabledProperty.AddOwner(typeof(AdvTabularControl));

        /// <summary>
        /// Turning drag and drop on or off sets AllowDrop together with the drag-source and
        /// drop-target flags from DragDrop, keeping all three equal to the new value.
        /// </summary>
        public static readonly DependencyProperty IsDragDropEnabledProperty = DependencyProperty.Register("IsDragDropEnabled", typeof(bool), typeof(AdvTabularControl),
            new UIPropertyMetadata(false, (s, e) =>
            {
                bool value = (bool)e.NewValue;
                ((AdvTabularControl)s).AllowDrop = value;
                DragDrop.SetIsDragSource((AdvTabularControl)s, value);
                DragDrop.SetIsDropTarget((AdvTabularControl)s, value);
            }));

        /// <summary>
        /// IsGrouping mirrors Items.IsGrouping; HandleItemsChanged writes it, and ExistingRows
        /// reads it to decide whether realized containers are rows or group items whose rows must
        /// be gathered.
        /// </summary>
        private static readonly DependencyPropertyKey _IsGroupingPropertyKey = DependencyProperty.RegisterReadOnly("IsGrouping", typeof(bool), typeof(AdvTabularControl), new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsGroupingProperty = _IsGroupingPropertyKey.DependencyProperty;

        public static readonly DependencyProperty IsSelectionFocusAwareProperty = DependencyProperty.Register("IsSelectionFocusAware", typeof(bool), typeof(AdvTabularControl),
            new PropertyMetadata(true));

        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(AdvTabularControl),
            new UIPropertyMetadata(null, (s, e) => ((AdvTabularControl)s).HandleItemsSourceChanged((IEnumerable)e.OldValue, (IEnumerable)e.NewValue)));

        public static readonly DependencyProperty ItemContainerStyleProperty = DependencyProperty.Register("ItemContainerStyle", typeof(Style), typeof(AdvTabularControl),
            new UIPropertyMetadata(null));

        public static readonly DependencyProperty ItemContainerStyleSelectorProperty = DependencyProperty.Register("ItemContainerStyleSelector", typeof(StyleSelector), typeof(AdvTabularControl),
            new UIPropertyMetadata(null));

        public static readonly DependencyProperty MouseSelectModeProperty = DependencyProperty.Register("MouseSelectMode", typeof(MouseSelectMode), typeof(AdvTabularControl),
            new UIPropertyMetadata(MouseSelectMode.Left));

        public static readonly DependencyProperty RowKeepsKeyboardFocusOnErrorProperty = DependencyProperty.Register("RowKeepsKeyboardFocusOnError", typeof(bool), typeof(AdvTabularControl),
            new UIPropertyMetadata(true));

        public static readonly DependencyProperty ScrollModeProperty = DependencyProperty.Register("ScrollMode", typeof(ScrollMode), typeof(AdvTabularControl),
            new UIPropertyMetadata(ScrollMode.Normal));

        /// <summary>
        /// SelectedCell changes go to HandleSelectedCellChanged, which syncs cell IsSelected flags
        /// and SelectedCells, cancels edits left behind and makes the cell's row active.
        /// </summary>
        public static readonly DependencyProperty SelectedCellProperty = DependencyProperty.Register("SelectedCell", typeof(AdvCellSelectionData), typeof(AdvTabularControl),
            new UIPropertyMetadata(null, (s, e) => ((AdvTabularControl)s).HandleSelectedCellChanged((AdvCellSelectionData)e.OldValue, (AdvCellSelectionData)e.NewValue)));

        public static readonly DependencyProperty SelectedCellsProperty = DependencyProperty.Register("SelectedCells", typeof(AdvCellSelectionDataCollection), typeof(AdvTabularControl),
            new UIPropertyMetadata(null, (s, e) => ((AdvTabularControl)s).HandleSelectedCellsChanged((AdvCellSelectionDataCollection)e.OldValue, (AdvCellSelectionDataCollection)e.NewValue)));

        /// <summary>
        /// SelectedItem changes go to HandleSelectedItemChanged, which keeps row IsSelected flags
        /// and SelectedItems consistent, scrolls the item into view and makes it active.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(AdvTabularControl),
            new UIPropertyMetadata(null, (s, e) => ((AdvTabularControl)s).HandleSelectedItemChanged(e.OldValue, e.NewValue)));

        /// <summary>
        /// SelectedItems and SelectedCells are created lazily by their CLR getters; code in this
        /// class reads them with GetValue instead wherever it must not create an empty collection
        /// only to inspect or clear it.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register("SelectedItems", typeof(ObservableCollection<object>), typeof(AdvTabularControl),
            new UIPropertyMetadata(null, (s, e) => ((AdvTabularControl)s).HandleSelectedItemsChanged((ObservableCollection<object>)e.OldValue, (ObservableCollection<object>)e.NewValue)));

        /// <summary>
        /// Changing the mode clears every selection and copies the new mode onto the column
        /// definitions, since existing selections may not fit the new mode.
        /// </summary>
        public static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register("SelectionMode", typeof(System.Windows.Controls.SelectionMode), typeof(AdvTabularControl),
            new UIPropertyMetadata(System.Windows.Controls.SelectionMode.Single, (s, e) => ((AdvTabularControl)s).HandleSelectionModeChanged((System.Windows.Controls.SelectionMode)e.NewValue)));

        public static readonly DependencyProperty SelectOnHandledMouseEventProperty = AdvRowControl.SelectOnHandledMouseEventProperty.AddOwner(typeof(AdvTabularControl));

        public static readonly DependencyProperty ShowHorizontalGridLinesProperty = DependencyProperty.Register("ShowHorizontalGridLines", typeof(bool), typeof(AdvTabularControl),
            new PropertyMetadata(false));

        public static readonly DependencyProperty ShowPinnedColumnOrRowSeparatorProperty = DependencyProperty.Register("ShowPinnedColumnOrRowSeparator", typeof(bool), typeof(AdvTabularControl),
            new UIPropertyMetadata(true));

        /// <summary>
        /// Recycling virtualization switches the ScrollViewer to content (logical) scrolling when
        /// it is not already; before the template supplies a ScrollViewer the callback has nothing
        /// to change.
        /// </summary>
        public static readonly DependencyProperty VirtualizingModeProperty = DependencyProperty.Register("VirtualizingMode", typeof(VirtualizingMode), typeof(AdvTabularControl),
            new UIPropertyMetadata(VirtualizingMode.None, (s, e) =>
            {
                var table = (AdvTabularControl)s;
                if ((VirtualizingMode)e.NewValue == VirtualizingMode.Recycling && table.ScrollViewer != null && !table.ScrollViewer.CanContentScroll)
                    table.ScrollViewer.CanContentScroll = true;
            }));

        /// <summary>
        /// The chosen style is handed to VisualStyleManager.SetVisualStyle on this control;
        /// UpdateVisualStyle re-measures when the manager reports a style change.
        /// </summary>
        public static readonly DependencyProperty VisualStyleProperty = DependencyProperty.Register("VisualStyle", typeof(VisualStyle), typeof(AdvTabularControl),
                new PropertyMetadata(VisualStyle.Default, (s, e) =>
                    VisualStyleManager.SetVisualStyle(s, (VisualStyle)e.NewValue)));

        #endregion

        /// <summary>
        /// Non-null only while a selection change scope is open; GetSelectionChangeManager uses it
        /// as the marker that a scope is already running.
        /// </summary>
        private SelectionChangeManager _SelectionChangeManager;
        /// <summary>
        /// Created once in the constructor and kept for the control's lifetime; it tracks the
        /// active row and cell and hooks focus events on the table.
        /// </summary>
        private readonly ActiveItemHelperClass _ActiveItemHelper;
        /// <summary>
        /// Created on first access to Items, which also wires HandleItemsChanged through
        /// SetupItemsCollection.
        /// </summary>
        private ItemsCollection _Items;
        /// <summary>
        /// Lazily created by RowValidationRules; any change to the collection switches on by-row
        /// editing.
        /// </summary>
        private ObservableCollection<ValidationRule> _RowValidationRules;
        /// <summary>
        /// Lazily created by GroupDescriptors; GetGroupItemDescriptor reads this field directly so
        /// that asking for a descriptor never creates an empty collection.
        /// </summary>
        private ObservableCollection<GroupItemDescriptor> _GroupDescriptors;

        #endregion

        #region Events and event triggers

        /// <summary>
        /// Raised by HandleColumnDefinitionsChanged after the new collection has been prepared, and
        /// only once the control is initialized.
        /// </summary>
        public event DependencyPropertyChangedEventHandler ColumnDefinitionsChanged;
        /// <summary>
        /// Plain CLR event raised from OnIsActiveChanged whenever IsActive flips.
        /// </summary>
        public event EventHandler IsActiveChanged;
        public event RoutedEventHandler ActiveItemChanged { add { AddHandler(ActiveItemChangedEvent, value); } remove { RemoveHandler(ActiveItemChangedEvent, value); } }
        public event SortByColumnRequestedEventHandler SortByColumnRequested { add { AddHandler(SortByColumnRequestedEvent, value); } remove { RemoveHandler(SortByColumnRequestedEvent, value); } }
        public event RoutedEventHandler SelectionChanged { add { AddHandler(SelectionChangedEvent, value); } remove { RemoveHandler(SelectionChangedEvent, value); } }
        public event ItemsChangedRoutedEventHandler ItemsChanged { add { AddHandler(ItemsChangedEvent, value); } remove { RemoveHandler(ItemsChangedEvent, value); } }
        public event RoutedEventHandler DeletingSelectedItems { add { AddHandler(DeletingSelectedItemsEvent, value); } remove { RemoveHandler(DeletingSelectedItemsEvent, value); } }

        public event InitializingNewItemEventHandler InitializingNewItem
        {
            add { AddHandler(InitializingNewItemEvent, value); }
            remove { RemoveHandler(InitializingNewItemEvent, value); }
        }
        public event NewItemAddedEventHandler NewItemAdded
        {
            add { AddHandler(NewItemAddedEvent, value); }
            remove { RemoveHandler(NewItemAddedEvent, value); }
        }
        #endregion

        #region Construction

        /// <summary>
        /// Protected constructor for subclasses: binds the eight routed commands to their handlers,
        /// creates the active item helper, which hooks focus and IsActive notifications, and
        /// listens for global visual style changes through a weak handler so the static event does
        /// not keep this control alive. Selected items are kept in table order unless a caller
        /// turns that off.
        /// </summary>
        protected AdvTabularControl()
        {
            // handle commmand bindings
            CommandBindings.Add(new CommandBinding(DeleteSelectedCommand, HandleDeleteCommandExecuted, HandleDeleteCommandCanExecute));
            CommandBindings.Add(new CommandBinding(SortColumnAscendingCommand, HandleSortColumnAscendingCommandExecuted, HandleSortColumnAscendingCommandCanExecute));
            CommandBindings.Add(new CommandBinding(SortColumnDescendingCommand, HandleSortColumnDescendingCommandExecuted, HandleSortColumnDescendingCommandCanExecute));
            CommandBindings.Add(new CommandBinding(ClearColumnSortCommand, HandleClearColumnSortCommandExecuted, HandleClearColumnSortCommandCanExecute));
            CommandBindings.Add(new CommandBinding(ClearAllSortCommand, HandleClearAllSortCommandExecuted, HandleClearAllSortCommandCanExecute));
            CommandBindings.Add(new CommandBinding(HideColumnCommand, HandleHideColumnCommandExecuted, HandleHideColumnCommandCanExecute));
            CommandBindings.Add(new CommandBinding(GroupByColumnCommand, HandleGroupByColumnCommandExecuted, HandleGroupByColumnCommandCanExecute));
            CommandBindings.Add(new CommandBinding(ClearGroupByColumnCommand, HandleClearGroupByColumnCommandExecuted, HandleClearGroupByColumnCommandCanExecute));

            _ActiveItemHelper = new ActiveItemHelperClass(this);
            VisualStyleManager.VisualStyleChanged.AddHandler(new WeakEventHandler<EventArgs>(VisualStyleManager_VisualStyleChanged));
            MaintainOrderOfSelectedItems = true;
        }

        #endregion

        #region Selection change management

        /// <summary>
        /// Hands out the selection change scope. If a scope is already open it returns null, so
        /// changes triggered by property callbacks inside the outer scope do nothing; a C# using
        /// statement accepts null and skips Dispose. Callers must therefore check for null, and
        /// must dispose what they get to clear the field and raise SelectionChanged.
        /// </summary>
        private SelectionChangeManager GetSelectionChangeManager()
        {
            if (_SelectionChangeManager != null)
                return null;
                
            return _SelectionChangeManager = new SelectionChangeManager(this);
        }

        /// <summary>
        /// Implements SelectionChangeManager. It manages item, cell and column selection, including
        /// items whose containers are not realized at the time of selection.
        /// It fires the SelectionChanged event when it is disposed if a change has occured.
        /// </summary>
        private sealed class SelectionChangeManager : IDisposable
        {
            private readonly AdvTabularControl _Table;
            /// <summary>
            /// Set by every operation that alters selection state and read in Dispose to decide
            /// whether SelectionChanged is raised; SelectAll also sets it from outside the manager.
            /// </summary>
            internal bool _SelectionChanged;

            public SelectionChangeManager(AdvTabularControl table)
            {
                _Table = table;
            }

            /// <summary>
            /// Notify the listeners that selection has changed.
            /// </summary>
            public void Dispose()
            {
                // The field is cleared before SelectionChanged is raised so that handlers of that
                // event can open a fresh scope instead of getting null.
                _Table._SelectionChangeManager = null;
                if (_SelectionChanged)
                    _Table.OnSelectionChanged();
            }

            /// <summary>
            /// Ensures that selection state is valid by making sure it conforms
            /// to SelectionMode.
            /// </summary>
            public void ValidateItemSelection()
            {
                // Reconciles realized rows with the recorded selection. In Single mode, rows
                // selected for any item other than SelectedItem are deselected and SelectedItem's
                // row is reselected; otherwise rows whose items are not in SelectedItems are
                // deselected and every recorded item is re-applied. Used when SelectedItems
                // reports a change other than a single add or remove.
                if (_Table.SelectionMode == System.Windows.Controls.SelectionMode.Single)
                {
                    var oldSelectedItem = _Table.SelectedItem;
                    foreach (var row in _Table.ExistingRows.Where(row => row.IsSelected && row.Item != oldSelectedItem))
                    {
                        row.IsSelected = false;
                        _SelectionChanged = true;
                    }

                    if (oldSelectedItem != null)
                        EnsureRowSelection(oldSelectedItem, true);
                }
                else
                {
                    var oldSelectedItems = _Table.SelectedItems;
                    foreach (var row in _Table.ExistingRows.Where(row => row.IsSelected && !oldSelectedItems.Contains(row.Item)))
                    {
                        row.IsSelected = false;
                        _SelectionChanged = true;
                    }

                    // EnsureSelection with true also clears cell and column selection, because row
                    // selection and cell or column selection are kept apart.
                    foreach (var item in oldSelectedItems)
                        EnsureSelection(item, true);
                }
            }

            public void ValidateCellSelection()
            {
                // Cell counterpart of ValidateItemSelection: in Single mode every realized
                // selected cell other than SelectedCell is deselected; otherwise cells not in
                // SelectedCells are deselected and each recorded cell is re-applied.
                if (_Table.SelectionMode == System.Windows.Controls.SelectionMode.Single)
                {
                    var oldSelectedCell = _Table.SelectedCell;
                    foreach (var cell in _Table.ExistingCells.Where(cell => cell.IsSelected && !oldSelectedCell.Equals(cell)))
                    {
                        cell.IsSelected = false;
                        _SelectionChanged = true;
                    }
                }
                else
                {
                    var oldSelectedCells = _Table.SelectedCells;
                    foreach (var cell in _Table.ExistingCells.Where(cell => cell.IsSelected && !oldSelectedCells.Contains(cell)))
                    {
                        cell.IsSelected = false;
                        _SelectionChanged = true;
                    }

                    foreach (var cell in oldSelectedCells)
                        EnsureSelection(cell, true);
                }
            }
            #region Cell and Row selection

            /// <summary>
            /// Each flag clears one kind of selection. The item and cell paths first deselect the
            /// realized container of the single selection, then empty the collection; column
            /// clearing deselects every selected column definition.
            /// </summary>
            public void ClearSelection(bool includeItems, bool includeCells, bool includeColumns)
            {
                if (includeItems)
                {
                    EnsureRowSelection(_Table.SelectedItem, false);
                    _Table.SelectedItem = null;
                    ClearSelectedItems();
                }

                if (includeCells)
                {
                    EnsureCellSelection(_Table.SelectedCell, false);
                    _Table.SelectedCell = null;
                    ClearSelectedCells();
                }

                if (includeColumns)
                    ClearSelectedColumns();
            }

            private void ClearSelectedColumns()
            {
                // ToList takes a snapshot first, because SelectedColumns is a live query that
                // changes as each column is deselected.
                foreach (var column in _Table.SelectedColumns.ToList())
                {
                    column.IsSelected = false;
                    _SelectionChanged = true;
                }
            }

            private void ClearSelectedCells(AdvCellSelectionData exceptFor = null)
            {
                // Reads the raw property value so that a SelectedCells collection that was never
                // created is not created just to be cleared.
                var selectedCells = (AdvCellSelectionDataCollection)_Table.GetValue(SelectedCellsProperty);
                if (selectedCells == null || selectedCells.Count == 0)
                    return;

                // Walks backwards so RemoveAt does not shift entries not yet visited. Example:
                // three entries with exceptFor at index 1 removes index 2 and then index 0,
                // leaving only exceptFor in the collection.
                for (int i = selectedCells.Count - 1; i >= 0; --i)
                {
                    var cellData = selectedCells[i];
                    if (cellData == exceptFor)
                        continue;

                    // remove it from SelectedCells and ensure the cell is deselected
                    selectedCells.RemoveAt(i);
                    var cell = _Table.FindExistingCell(cellData);
                    if (cell != null)
                        cell.IsSelected = false;

                    _SelectionChanged = true;
                }

                // Afterwards SelectedCell equals exceptFor, which is null when nothing was
                // exempted.
                if (_Table.SelectedCell != exceptFor)
                    _Table.SelectedCell = exceptFor;
            }

            private void ClearSelectedCells(AdvCellControl exceptFor)
            {
                ClearSelectedCells(new AdvCellSelectionData(exceptFor));
            }

            private void ClearSelectedItems(object exceptFor = null)
            {
                // Same pattern as ClearSelectedCells for items: the raw value is read so no
                // collection is created, entries are removed from the end, and the exempted item
                // survives.
                var selectedItems = (ObservableCollection<object>)_Table.GetValue(SelectedItemsProperty);
                if (selectedItems == null || selectedItems.Count == 0)
                    return;

                for (int i = selectedItems.Count - 1; i >= 0; --i)
                {
                    var item = selectedItems[i];
                    if (item == exceptFor)
                        continue;

                    // remove it from SelectedItems and ensure the row is deselected
                    selectedItems.RemoveAt(i);
                    // Only realized rows are deselected; ContainerFromItem is called with create
                    // false, so no row is built for an item that is off screen.
                    var row = _Table.ContainerFromItem(item, false);
                    if (row != null)
                        row.IsSelected = false;

                    _SelectionChanged = true;
                }

                // Afterwards SelectedItem equals exceptFor, so clearing with no exemption also
                // sets SelectedItem to null.
                if (_Table.SelectedItem != exceptFor)
                    _Table.SelectedItem = exceptFor;
            }

            /// <summary>
            /// Ensures the row is selcted consistent with its IsSelected property.
            /// </summary>
            /// <param name="row"></param>
            public void EnsureSelection(AdvRowControl row)
            {
                // Used when a row's IsSelected changes: the row's own flag is taken as the wanted
                // state, and passing the row skips the container lookup.
                EnsureSelection(row.Item, row.IsSelected, row);
            }

            /// <summary>
            /// Ensures the item is selected or not selected depending upon the value of the
            /// selected flag. If row is not null it is used directly instead of looking up the
            /// row that is bound to the item.
            /// </summary>
            /// <param name="item"></param>
            /// <param name="row"></param>
            /// <param name="selected"></param>
            public void EnsureSelection(object item, bool selected, AdvRowControl row = null)
            {
                // Selecting a row clears cell and column selection first, so a row selection never
                // coexists with selected cells or columns.
                if (selected)
                {
                    ClearSelection(false, true, true);
                    EnsureSelected(item, row);
                }
                else
                    EnsureUnselected(item, row);
            }

            /// <summary>
            /// Reacts to a SelectedItem change; equal values are ignored. A new item is added to
            /// the selection and, in Single mode, the previous item's row is deselected; a null new
            /// value unselects the previous item. SelectedItems is then trimmed to just the new
            /// item, or emptied when it is null.
            /// </summary>
            public void EnsureSelection(object oldSelectedItem, object newSelectedItem)
            {
                if (oldSelectedItem == newSelectedItem)
                    return;

                _SelectionChanged = true;
                if (newSelectedItem != null)
                {
                    ClearSelection(false, true, true);
                    EnsureSelected(newSelectedItem, null);
                    if (oldSelectedItem != null && _Table.SelectionMode == System.Windows.Controls.SelectionMode.Single)
                        EnsureRowSelection(oldSelectedItem, false);
                }
                else if (oldSelectedItem != null)
                    EnsureUnselected(oldSelectedItem, null);

                // ensure SelectedItem is the only item left in the SelectedItems collection
                ClearSelectedItems(newSelectedItem);
            }

            /// <summary>
            /// Matches realized rows to a replaced SelectedItems collection: a row is selected only
            /// when it is selectable and its item is in the collection, so a null collection
            /// deselects every realized row. Unrealized rows pick up their state when they are
            /// prepared.
            /// </summary>
            public void EnsureSelection(ICollection<object> selectedItems)
            {
                foreach (var row in _Table.ExistingRows)
                    row.IsSelected = row.IsSelectable && selectedItems != null && selectedItems.Contains(row.Item);
            }

            /// <summary>
            /// Updates the selection as a result of the right or left mouse button having been pressed
            /// when the mouse is over an item that is selectable.
            /// </summary>
            /// <param name="clickedRow"></param>
            /// <returns>True when the selection has changed.</returns>
            public bool UpdateSelectionClicked(AdvRowControl clickedRow, bool ctrlPressed, bool shiftPressed)
            {
                // Shift-click in Extended mode selects a range from SelectedItem instead of
                // toggling the clicked row.
                if (shiftPressed && _Table.SelectionMode == System.Windows.Controls.SelectionMode.Extended)
                    return ExtendSelection(clickedRow);

                var selectionOperation = _Table.SelectionMode;
                bool select;
                // Decides the clicked row's target state. Example: in Extended mode a ctrl-click
                // on a selected row gives false and a plain click gives true; in Multiple mode
                // each click flips the row; in Single mode a click always selects.
                switch (selectionOperation)
                {
                    case System.Windows.Controls.SelectionMode.Single:
                        // when table is in Single selection mode always select the item clicked
                        select = true;
                        break;
                    case System.Windows.Controls.SelectionMode.Multiple:
                        // toggling selection when a row is clicked, clicked rows are just added to the selection
                        select = !clickedRow.IsSelected;
                        break;
                    case System.Windows.Controls.SelectionMode.Extended:
                        // ctrl-click toggles selected state of the clicked row
                        if (ctrlPressed)
                            select = !clickedRow.IsSelected;
                        else
                            select = true;
                        break;
                    default:
                        // Any other SelectionMode value is rejected outright.
                        throw new InvalidOperationException(string.Format("SelectionMode {0} not handled", _Table.SelectionMode));
                }

                // clear the selection if the selected item will be changed...
                //      unless ctrl is pressed when selecting
                //              or SelectionMode is Multiple
                if (select && selectionOperation != System.Windows.Controls.SelectionMode.Single)
                {
                    // In Extended mode a plain click keeps only the clicked item; a row that
                    // CanAddtoCurrentSelection rejects also starts a new selection instead of
                    // joining the current one, in Multiple mode too.
                    if ((!ctrlPressed && selectionOperation == System.Windows.Controls.SelectionMode.Extended) || !_Table.CanAddtoCurrentSelection(clickedRow))
                        ClearSelectedItems(clickedRow.Item);
                }

                // if the row's IsSelected property will be changed...
                if (clickedRow.IsSelected != select)
                {
                    // The row flag is set directly and EnsureSelection then updates SelectedItem
                    // and SelectedItems from it; NotifyIsSelectedChanged calls made meanwhile find
                    // this scope open and do nothing.
                    _SelectionChanged = true;
                    clickedRow.IsSelected = select;
                    EnsureSelection(clickedRow);
                }

                return _SelectionChanged;
            }

            /// <summary>
            /// Selects all items between extendTo and the most recently selected row.
            /// </summary>
            /// <param name="extendTo"></param>
            /// <returns></returns>
            public bool ExtendSelection(AdvRowControl extendTo)
            {
                // A pinned target, or below a realized pinned anchor, ends the range selection
                // with no change, so ranges only span unpinned rows.
                if (extendTo.Pin != RowPin.NotPinned)
                    return false;

                if (!_Table.CanAddtoCurrentSelection(extendTo))
                    return false;

                // The anchor is SelectedItem; with no anchor the target itself becomes the anchor
                // and the range is that single row.
                if (_Table.SelectedItem == null)
                    _Table.SelectedItem = extendTo.Item;
                else
                {
                    var anchor = _Table.ContainerFromItem(_Table.SelectedItem);
                    if (anchor != null && anchor.Pin != RowPin.NotPinned)
                        return false;
                }

                // Example: anchor at index 7 and target at index 3 request the container sequence
                // from 3 to 7, and UpdateSelection makes exactly those rows the selection.
                var a = _Table.IndexFromContainer(extendTo);
                var b = _Table.IndexFromItem(_Table.SelectedItem);
                var rows = ((TabularControlItemContainerManager)_Table.ItemContainerManager).GetContainerSequence(Math.Min(a, b), Math.Max(a, b));

                UpdateSelection(rows.ToArray());

                return _SelectionChanged;
            }

            private void EnsureSelected(object item, AdvRowControl row)
            {
                // When the caller passes the row, it has already set the row's flag; otherwise the
                // realized row for the item, if any, is selected here.
                if (row == null)
                    EnsureRowSelection(item, true);

                switch (_Table.SelectionMode)
                {
                    // In Single mode the previous item's row is deselected, SelectedItem is
                    // replaced, and SelectedItems, if it already exists, is reset to hold only the
                    // new item; Multiple and Extended add to SelectedItems instead.
                    case System.Windows.Controls.SelectionMode.Single:
                        if (_Table.SelectedItem != item)
                        {
                            if (_Table.SelectedItem != null)
                                EnsureRowSelection(_Table.SelectedItem, false);
                            _Table.SelectedItem = item;
                            _SelectionChanged = true;

                            // robustness
                            var selectedItems = _Table.GetValue(AdvTabularControl.SelectedItemsProperty) as IList;
                            if (selectedItems != null)
                            {
                                selectedItems.Clear();
                                selectedItems.Add(item);
                            }
                        }
                        break;
                    case System.Windows.Controls.SelectionMode.Multiple:
                    case System.Windows.Controls.SelectionMode.Extended:
                        AddToSelectedItems(item);
                        break;
                }
            }

            /// <summary>
            /// Deselects the item's realized row unless the caller passed it, drops the item from
            /// SelectedItems, and clears SelectedItem if it was this item.
            /// </summary>
            private void EnsureUnselected(object item, AdvRowControl row)
            {
                if (row == null)
                    EnsureRowSelection(item, false);

                RemoveFromSelectedItems(item);

                if (_Table.SelectedItem == item)
                {
                    _Table.SelectedItem = null;
                    _SelectionChanged = true;
                }
            }

            /// <summary>
            /// Makes the given rows the whole selection. removed starts as a copy of SelectedItems;
            /// each row in range that is already recorded is struck from it, each new row that
            /// CanAddtoCurrentSelection accepts is collected in added. Leftovers in removed are
            /// deselected by item and dropped. Example: A and B selected with range B, C, D ends
            /// with A removed and C and D added.
            /// </summary>
            private void UpdateSelection(IList<AdvRowControl> selected)
            {
                // make sure the items that are selected have their corresponding AdvRowControl's selected
                // and make sure the items are in the SelectedItems collection
                var selectedItems = _Table.SelectedItems;
                var removed = selectedItems.ToList();
                var added = new List<object>();

                for (int index = selected.Count - 1; index >= 0; --index)
                {
                    var row = selected[index];
                    var removedIndex = removed.IndexOf(row.Item);
                    if (removedIndex >= 0)
                    {
                        removed.RemoveAt(removedIndex);
                        row.IsSelected = true;
                    }
                    else if (_Table.CanAddtoCurrentSelection(row))
                    {
                        row.IsSelected = true;
                        added.Add(row.Item);
                    }
                }

                // deselect any rows that are no longer selected. DO NOT use the row to deselect
                // since it is possible that the row is null (the row is not realized.)
                for (int index = removed.Count - 1; index >= 0; --index)
                {
                    var item = removed[index];
                    EnsureRowSelection(item, false);
                    selectedItems.Remove(item);
                }

                // Added items go through AddToSelectedItems, so they land in table order when
                // order is maintained even though the loop above collected them from the end.
                foreach (var item in added)
                    AddToSelectedItems(item);
            }

            /// <summary>
            /// Does nothing for a null item or an unrealized row; keeping the selection collections
            /// up to date is left to the caller.
            /// </summary>
            private void EnsureRowSelection(object item, bool isSelected)
            {
                if (item == null)
                    return;

                var row = _Table.ContainerFromItem(item, false);
                if (row != null)
                    row.IsSelected = isSelected;
            }

            /// <summary>
            /// Removes the item from SelectedItems making sure to update SelectedItem if necessary.
            /// </summary>
            /// <param name="item"></param>
            private void RemoveFromSelectedItems(object item)
            {
                // Returns without change when the collection was never created, is empty, or lacks
                // the item, so removing an unselected item is harmless.
                var selectedItems = (ObservableCollection<object>)_Table.GetValue(AdvTabularControl.SelectedItemsProperty);
                if (selectedItems == null || selectedItems.Count == 0)
                    return;

                var index = selectedItems.IndexOf(item);
                if (index < 0)
                    return;

                selectedItems.RemoveAt(index);
                // When the removed item was SelectedItem, its predecessor takes over. Example: A,
                // B, C selected with B as SelectedItem; removing B leaves A, C and SelectedItem
                // becomes A. Removing A at index 0 makes B, the new first entry, SelectedItem;
                // removing the last entry sets null.
                if (_Table.SelectedItem == item)
                    _Table.SelectedItem = selectedItems.Count > 0 ? selectedItems[Math.Max(index - 1, 0)] : null;

                _SelectionChanged = true;
            }

            /// <summary>
            /// Adds the item to SelectedItems making sure that SelectedItem is not changed and that the
            /// repeated entries are not created in SelectedItems.
            /// </summary>
            /// <param name="item"></param>
            private void AddToSelectedItems(object item)
            {
                var selectedItems = _Table.SelectedItems;
                // Duplicates are ignored, so repeated selection notifications for the same item do
                // not grow the collection.
                if (selectedItems.Contains(item))
                    return;

                // when the order is maintained, find the position of the item by a binary search
                // over the indexes of the items already selected
                if (_Table.MaintainOrderOfSelectedItems)
                {
                    // Binary search for the first selected item with a larger table index.
                    // Example: selected items at indexes 2, 5, 9 and a new item at 7: probe 2 (9)
                    // sets top 2 and insertIndex 0, probe 1 (5) sets bottom 2 and insertIndex 2,
                    // the loop ends and 7 is inserted at position 2, giving 2, 5, 7, 9. An empty
                    // collection skips the loop and inserts at 0.
                    var top = selectedItems.Count;
                    int bottom = 0;
                    int insertIndex = top;
                    int probe = selectedItems.Count - 1;

                    int itemIndex = _Table.IndexFromItem(item);

                    // top and bottom bound the search window, probe is the index compared next, and
                    // insertIndex holds the insert position found so far.
                    while (top > bottom)
                    {
                        if (itemIndex > _Table.IndexFromItem(selectedItems[probe]))
                        {
                            bottom = probe + 1;
                            insertIndex = top;
                        }
                        else
                        {
                            top = probe;
                            insertIndex = bottom;
                        }

                        // The integer division happens before the conversion to double, so the
                        // probe is the lower middle of the window between bottom and top.
                        probe = (int)Math.Floor((double)bottom + ((top - bottom) / 2));
                    }
                    selectedItems.Insert(insertIndex, item);
                }
                else
                    selectedItems.Add(item);

                // make sure SelectedItem is set if the item added is the first to appear in the collection
                if (selectedItems.Count == 1)
                    _Table.SelectedItem = item;

                // The first item added also becomes SelectedItem, so SelectedItem is set whenever
                // SelectedItems goes from empty to one entry.
                _SelectionChanged = true;
            }

            /// <summary>
            /// Cell counterpart of EnsureSelection for a row: selecting a cell clears row and
            /// column selection first. Returns whether this scope has recorded any change so far.
            /// </summary>
            public bool EnsureSelection(AdvCellControl cell)
            {
                var data = new AdvCellSelectionData(cell);
                if (cell.IsSelected)
                {
                    ClearSelection(true, false, true);
                    EnsureSelected(data, cell);
                }
                else
                    EnsureUnselected(data);

                return _SelectionChanged;
            }

            /// <summary>
            /// Used when SelectedCells reports a single add or remove; the realized cell, if any,
            /// is found from the data rather than passed in.
            /// </summary>
            public void EnsureSelection(AdvCellSelectionData cellData, bool selected)
            {
                if (selected)
                {
                    ClearSelection(true, false, true);
                    EnsureSelected(cellData, null);
                }
                else
                    EnsureUnselected(cellData);
            }

            /// <summary>
            /// Returns false without marking a change when both arguments are the same instance.
            /// For a new cell, row and column selection are cleared, ClearSelectedCells leaves only
            /// the new data in SelectedCells and makes it SelectedCell, then EnsureSelected marks
            /// its realized cell.
            /// </summary>
            public bool EnsureSelection(AdvCellSelectionData oldSelectedCellData, AdvCellSelectionData newSelectedCellData)
            {
                if (oldSelectedCellData == newSelectedCellData)
                    return false;

                _SelectionChanged = true;
                if (newSelectedCellData != null)
                {
                    ClearSelection(true, false, true);
                    ClearSelectedCells(newSelectedCellData);
                    EnsureSelected(newSelectedCellData, null);
                }
                else if (oldSelectedCellData != null)
                    EnsureUnselected(oldSelectedCellData);

                return true;
            }

            /// <summary>
            /// Matches cells by column definition and row item, so only the realized cells listed
            /// are selected. A null collection deselects every realized cell.
            /// </summary>
            public void EnsureSelection(AdvCellSelectionDataCollection newSelectedCells)
            {
                // Only realized cells are touched; a cell is selected when it is selectable and
                // listed, so a null collection deselects every realized cell.
                foreach (var cell in _Table.ExistingCells)
                    cell.IsSelected = cell.IsSelectableInternal && newSelectedCells != null && newSelectedCells.Contains(cell);
            }

            /// <summary>
            /// Updates the selection as a result of the right or left mouse button having been pressed
            /// when the mouse is over an cell that is selectable.
            /// </summary>
            /// <param name="clickedCell"></param>
            /// <returns>True when the selection has changed.</returns>
            public bool UpdateSelectionClicked(AdvCellControl clickedCell, bool ctrlPressed, bool shiftPressed)
            {
                // Shift-click in Extended mode selects a rectangle of cells from SelectedCell
                // instead of toggling.
                if (shiftPressed && _Table.SelectionMode == System.Windows.Controls.SelectionMode.Extended)
                    return ExtendSelection(clickedCell);

                var selectionOperation = _Table.SelectionMode;
                bool select;
                // Same decision table as for rows: Single always selects, Multiple toggles,
                // Extended toggles on ctrl-click and otherwise selects.
                switch (selectionOperation)
                {
                    case System.Windows.Controls.SelectionMode.Single:
                        // when table is in Single selection mode always select the item clicked
                        select = true;
                        break;
                    case System.Windows.Controls.SelectionMode.Multiple:
                        // toggling selection when a row is clicked, clicked cells are just added to the selection
                        select = !clickedCell.IsSelected;
                        break;
                    case System.Windows.Controls.SelectionMode.Extended:
                        // ctrl-click toggles selected state of the clicked row
                        if (ctrlPressed)
                            select = !clickedCell.IsSelected;
                        else
                            select = true;
                        break;
                    default:
                        throw new InvalidOperationException(string.Format("SelectionMode {0} not handled", _Table.SelectionMode));
                }

                // clear the selection if the selected item will be changed...
                //      unless ctrl is pressed when selecting
                //              or SelectionMode is Multiple
                if (select && selectionOperation != System.Windows.Controls.SelectionMode.Single)
                {
                    // A plain click in Extended mode, or a cell that CanAddtoCurrentSelection
                    // rejects, keeps only the clicked cell in SelectedCells.
                    if ((!ctrlPressed && selectionOperation == System.Windows.Controls.SelectionMode.Extended) || !_Table.CanAddtoCurrentSelection(clickedCell))
                        ClearSelectedCells(clickedCell);
                }

                // if the cell's IsSelected property will be changed...
                if (clickedCell.IsSelected != select)
                {
                    // The cell flag is set first and EnsureSelection then updates SelectedCell and
                    // SelectedCells to match it.
                    _SelectionChanged = true;
                    clickedCell.IsSelected = select;
                    EnsureSelection(clickedCell);
                }

                return _SelectionChanged;
            }

            /// <summary>
            /// Selects all cells between extendTo and the most recently selected cell.
            /// </summary>
            /// <param name="extendTo"></param>
            /// <returns></returns>
            public bool ExtendSelection(AdvCellControl extendTo)
            {
                // A cell in a pinned row ends the extension with no change; a realized anchor row
                // that is pinned does the same below.
                if (extendTo.ParentRow.Pin != RowPin.NotPinned)
                    return false;

                var newSelectedCells = new AdvCellSelectionDataCollection();
                var cellData = new AdvCellSelectionData(extendTo);

                // With no anchor, the target cell becomes SelectedCell and the rectangle shrinks
                // to that one cell.
                if (_Table.SelectedCell == null)
                    _Table.SelectedCell = cellData;
                else
                {
                    var anchor = _Table.ContainerFromItem(_Table.SelectedCell.RowItem);
                    if (anchor != null && anchor.Pin != RowPin.NotPinned)
                        return false;
                }

                // The anchor cell gives row index a and column index b, the target gives row x and
                // column y, and the selection becomes the rectangle between them. Example: anchor
                // at row 2, column 1 and target at row 4, column 3 select rows 2 to 4 in columns 1
                // to 3, nine cells if all are selectable.
                int a = _Table.IndexFromItem(_Table.SelectedCell.RowItem);
                int b = _Table.SelectedCell.Definition.IndexInParent;

                int x = _Table.IndexFromContainer(extendTo.ParentRow);
                int y = extendTo.IndexInRow;

                var manager = (TabularControlItemContainerManager)_Table.ItemContainerManager;
                var rows = a < x ? manager.GetContainerSequence(a, x) : manager.GetContainerSequence(x, a);
                foreach (var row in rows)
                {
                    foreach (var cell in row.Cells)
                    {
                        int z = cell.IndexInRow;
                        if (IsInbetween(z, b, y) && _Table.CanAddtoCurrentSelection(cell))
                        {
                            cell.IsSelected = true;
                            newSelectedCells.Add(new AdvCellSelectionData(cell));
                        }
                    }
                }

                //add the extraSelectedCell to the selection too
                if (!newSelectedCells.Contains(cellData))
                    newSelectedCells.Add(cellData);

                // UpdateSelection replaces SelectedCells with the rectangle; the target's data is
                // kept even if CanAddtoCurrentSelection rejected its cell.
                UpdateSelection(newSelectedCells);

                return _SelectionChanged;
            }

            /// <summary>
            /// Removes recorded cells that are outside the new set and deselects their realized
            /// cells, then appends the new entries in the order of the new set. It does not set
            /// IsSelected on added cells; ExtendSelection has already done that for the realized
            /// ones.
            /// </summary>
            private void UpdateSelection(AdvCellSelectionDataCollection newSelectedCells)
            {
                // make sure the items that are selected have their corresponding AdvCellControl's selected
                // and make sure the items are in the SelectedCells collection
                var realSelectedCells = _Table.SelectedCells;

                for (int index = realSelectedCells.Count - 1; index >= 0; --index)
                {
                    var cellData = realSelectedCells[index];
                    if (!newSelectedCells.Contains(cellData))
                    {
                        var cell = _Table.FindExistingCell(cellData);
                        if (cell != null)
                            cell.IsSelected = false;

                        // removes the cell
                        realSelectedCells.RemoveAt(index);
                        _SelectionChanged = true;
                    }
                }

                foreach (var cellData in newSelectedCells.Where(cell => !realSelectedCells.Contains(cell)))
                {
                    _SelectionChanged = true;
                    realSelectedCells.Add(cellData);
                }
            }

            /// <summary>
            /// Does nothing for null data or a cell whose row is not realized.
            /// </summary>
            private void EnsureCellSelection(AdvCellSelectionData cellData, bool isSelected)
            {
                if (cellData == null)
                    return;

                var cell = _Table.FindExistingCell(cellData);
                if (cell != null)
                    cell.IsSelected = isSelected;
            }

            /// <summary>
            /// Marks the cell, by lookup when none is passed. In Single mode the previous cell is
            /// deselected, SelectedCell is replaced and SelectedCells, if it exists, is reset to
            /// hold only this cell; the other modes add to SelectedCells.
            /// </summary>
            private void EnsureSelected(AdvCellSelectionData cellData, AdvCellControl cell)
            {
                if (cell == null)
                    EnsureCellSelection(cellData, true);
                else
                    cell.IsSelected = true;

                switch (_Table.SelectionMode)
                {
                    case System.Windows.Controls.SelectionMode.Single:
                        if (_Table.SelectedCell != cellData)
                        {
                            EnsureCellSelection(_Table.SelectedCell, false);
                            _Table.SelectedCell = cellData;
                            _SelectionChanged = true;

                            // robustness
                            var selectedCells = _Table.GetValue(SelectedCellsProperty) as AdvCellSelectionDataCollection;
                            if (selectedCells != null)
                            {
                                selectedCells.Clear();
                                selectedCells.Add(cellData);
                            }
                        }
                        break;
                    case System.Windows.Controls.SelectionMode.Multiple:
                    case System.Windows.Controls.SelectionMode.Extended:
                        AddToSelectedCells(cellData);
                        break;
                }
            }

            /// <summary>
            /// SelectedCell is cleared here only in Single mode; in the other modes
            /// RemoveFromSelectedCells moves it to a neighbour instead.
            /// </summary>
            private void EnsureUnselected(AdvCellSelectionData cellData)
            {
                if (_Table.SelectionMode == System.Windows.Controls.SelectionMode.Single && _Table.SelectedCell == cellData)
                {
                    _Table.SelectedCell = null;
                    _SelectionChanged = true;
                }

                RemoveFromSelectedCells(cellData);
            }

            /// <summary>
            /// Duplicates are ignored, and the first cell added also becomes SelectedCell, keeping
            /// SelectedCell set whenever SelectedCells is non-empty after an add.
            /// </summary>
            private void AddToSelectedCells(AdvCellSelectionData cellData)
            {
                var selectedCells = _Table.SelectedCells;
                if (selectedCells.Contains(cellData))
                    return;

                selectedCells.Add(cellData);
                if (selectedCells.Count == 1 && _Table.SelectedCell != cellData)
                    _Table.SelectedCell = cellData;

                _SelectionChanged = true;
            }

            /// <summary>
            /// Mirrors RemoveFromSelectedItems: when the removed cell was SelectedCell, the entry
            /// before it takes over, the new first entry if it was first, or null when none is
            /// left.
            /// </summary>
            private void RemoveFromSelectedCells(AdvCellSelectionData cellData)
            {
                var selectedCells = (AdvCellSelectionDataCollection)_Table.GetValue(SelectedCellsProperty);
                if (selectedCells == null || selectedCells.Count == 0)
                    return;

                var index = selectedCells.IndexOf(cellData);
                if (index < 0)
                    return;

                selectedCells.RemoveAt(index);
                if (_Table.SelectedCell == cellData)
                    _Table.SelectedCell = selectedCells.Count > 0 ? selectedCells[Math.Max(0, index - 1)] : null;

                _SelectionChanged = true;
            }

            #endregion

            #region Column selection

            /// <summary>
            /// Selecting a column clears item and cell selection, so column selection never
            /// coexists with the other kinds. A change is recorded even when the column was
            /// deselected.
            /// </summary>
            public void EnsureSelection(ColumnPresenter column)
            {
                // ensure we never have a selected cell if a column is selected
                if (column.IsSelected)
                    ClearSelection(true, true, false);

                _SelectionChanged = true;
            }

            /// <summary>
            /// Selects the columns between the collection's FocusedColumn and the target, both
            /// inclusive, and deselects all others. Example: focused column 1 and target 3 select
            /// columns 1, 2 and 3, while target 0 selects 0 and 1. With no focused column the
            /// target becomes the anchor.
            /// </summary>
            public bool ExtendSelection(ColumnPresenter extendTo)
            {
                if (extendTo.ColumnDefinition.ParentCollection.FocusedColumn == null)
                    extendTo.ColumnDefinition.ParentCollection.FocusedColumn = extendTo.ColumnDefinition;

                var sought = extendTo.ColumnDefinition.IndexInParent;
                var anchor = extendTo.ColumnDefinition.ParentCollection.FocusedColumn.IndexInParent;
                foreach (var column in extendTo.ColumnDefinition.ParentCollection)
                {
                    var selected = sought >= anchor
                                   ? column.IndexInParent <= sought && column.IndexInParent >= anchor
                                   : column.IndexInParent <= anchor && column.IndexInParent >= sought;

                    if (column.IsSelected != selected)
                    {
                        column.IsSelected = selected;
                        _SelectionChanged = true;
                    }
                }

                return _SelectionChanged;
            }

            #endregion
        }

        #endregion

        #region Active item helper

        /// <summary>
        /// Keeps track of the row and cell that are active and keeps them in step with
        /// the keyboard focus and the ActiveItem property.
        /// </summary>
        private class ActiveItemHelperClass
        {
            private readonly AdvTabularControl _Table;
            /// <summary>
            /// The active row and cell are kept in these fields; the setters below also maintain
            /// the Unloaded subscription and ActiveItem.
            /// </summary>
            private AdvRowControl _ActiveRow;
            private AdvCellControl _ActiveCell;
            /// <summary>
            /// While true, keyboard focus changes do not move the active row or cell; turning it
            /// back off re-reads the focused element.
            /// </summary>
            private bool _ActiveItemShouldNotFollowFocus;

            /// <summary>
            /// The preview focus handler sees focus moving to any descendant before it lands, and
            /// becoming active again restores focus to the remembered row or cell.
            /// </summary>
            public ActiveItemHelperClass(AdvTabularControl table)
            {
                _Table = table;
                _Table.AddHandler(Keyboard.PreviewGotKeyboardFocusEvent, new KeyboardFocusChangedEventHandler(HandleGotKeyboardFocus));
                _Table.IsActiveChanged += (s, e) =>
                {
                    if (_Table.IsActive)
                        RestoreFocusToActiveRow();
                };
            }

            public AdvRowControl ActiveRow
            {
                get { return _ActiveRow; }
                // Moves the Unloaded subscription to the new row and writes ActiveItem. The field
                // is assigned first, so the ActiveItem change callback, which calls
                // SynchronizeWithActiveItem, finds this row already active and returns early
                // instead of recursing.
                private set
                {
                    if (value == _ActiveRow)
                        return;

                    if (_ActiveRow != null)
                        _ActiveRow.Unloaded -= ActiveRow_Unloaded;

                    _ActiveRow = value;
                    if (_ActiveRow != null)
                    {
                        _ActiveRow.Unloaded += ActiveRow_Unloaded;
                        _Table.ActiveItem = _ActiveRow.Item;
                    }
                    else
                        _Table.ActiveItem = null;
                }
            }

            public AdvCellControl ActiveCell
            {
                get { return _ActiveCell; }
                // Setting a cell also makes its parent row active; setting null clears only the
                // cell and leaves the active row in place.
                private set
                {
                    _ActiveCell = value;
                    if (_ActiveCell != null)
                        ActiveRow = _ActiveCell.ParentRow;
                }
            }

            public bool ActiveItemShouldNotFollowFocus
            {
                get { return _ActiveItemShouldNotFollowFocus; }
                // When switched on while a mouse button is down, a MouseUp handler is added with
                // handledEventsToo set to true, so focus is restored on release even if a child
                // handled the event. When switched off, the active item is taken again from
                // whatever has keyboard focus.
                set
                {
                    if (_ActiveItemShouldNotFollowFocus == value)
                        return;

                    _ActiveItemShouldNotFollowFocus = value;
                    if (_ActiveItemShouldNotFollowFocus)
                    {
                        // restore the focus once the mouse button is released
                        if (Mouse.LeftButton == MouseButtonState.Pressed || Mouse.RightButton == MouseButtonState.Pressed)
                            _Table.AddHandler(UIElement.MouseUpEvent, new MouseButtonEventHandler(HandleMouseUp), true);
                    }
                    else
                        SetActiveItemFromFocusedElement(Keyboard.FocusedElement as UIElement);
                }
            }

            /// <summary>
            /// Makes the row for activeItem the active one. It waits for the template, skips the
            /// item already active, and clears both row and cell for null. The row is created if
            /// needed, so an item that is scrolled away can still become active.
            /// </summary>
            public void SynchronizeWithActiveItem(object activeItem, AdvRowControl activeRow = null)
            {
                if (!_Table.IsTemplateApplied)
                    return;

                if (ActiveRow != null && ActiveRow.Item == activeItem)
                    return;

                if (activeItem == null)
                {
                    ActiveRow = null;
                    ActiveCell = null;
                    return;
                }

                if (activeRow == null)
                    activeRow = _Table.ContainerFromItem(activeItem, true);

                // If the row has cells and its column collection has a focused column, the cell in
                // that column becomes active; focus only moves while the table is active, so
                // setting ActiveItem from code does not pull focus into an inactive table.
                if (activeRow != null && activeRow.HasCells && activeRow.CellDefinitions.FocusedColumn != null)
                {
                    ActiveCell = activeRow.GetCell(activeRow.CellDefinitions.FocusedColumn);
                    if (ActiveCell != null && _Table.IsActive && !ActiveCell.IsKeyboardFocusWithin)
                        ActiveCell.Focus();
                }
                else
                {
                    ActiveRow = activeRow;
                    if (activeRow != null && _Table.IsActive && !activeRow.IsKeyboardFocusWithin)
                        activeRow.Focus();
                }
            }

            /// <summary>
            /// Focuses the active cell, or else the active row, when neither already holds focus,
            /// then clears ActiveItemShouldNotFollowFocus so later focus changes move the active
            /// item again.
            /// </summary>
            private void RestoreFocusToActiveRow()
            {
                if (_ActiveCell != null && !_ActiveCell.IsKeyboardFocusWithin)
                    _ActiveCell.FocusInternal();
                else if (_ActiveRow != null && !_ActiveRow.IsKeyboardFocusWithin)
                    _ActiveRow.Focus();

                ActiveItemShouldNotFollowFocus = false;
            }

            /// <summary>
            /// Runs once: it removes itself, then restores focus at ContextIdle priority so other
            /// handlers of the same click finish first.
            /// </summary>
            private void HandleMouseUp(object sender, MouseButtonEventArgs e)
            {
                _Table.RemoveHandler(UIElement.MouseUpEvent, new MouseButtonEventHandler(HandleMouseUp));

                // if the mouse was released within a popup wait until the popup closes
                var popup = ((DependencyObject)e.OriginalSource).GetVisualParent<Popup>();
                // Focus is not restored while a popup opened by the click is still showing;
                // HandlePopupClosed does it after the popup closes.
                if (popup != null)
                {
                    popup.Closed += HandlePopupClosed;
                    return;
                }

                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(RestoreFocusToActiveRow), DispatcherPriority.ContextIdle);
            }

            private void HandlePopupClosed(object sender, EventArgs e)
            {
                var popup = (Popup)sender;
                popup.Closed -= HandlePopupClosed;
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(RestoreFocusToActiveRow), DispatcherPriority.ContextIdle);
            }

            /// <summary>
            /// Focus landing on the table itself does not change the active item;
            /// OnGotKeyboardFocus passes that focus on to the active row.
            /// </summary>
            private void HandleGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
            {
                if (ActiveItemShouldNotFollowFocus || e.NewFocus == _Table)
                    return;

                // While the table is inactive, focus arriving from outside keeps the existing
                // active row as long as it is still connected; otherwise, or when the table is
                // active, the active item follows the new focus.
                if (_Table.IsActive || ActiveRow == null || !ActiveRow.IsConnected)
                    SetActiveItemFromFocusedElement(e.NewFocus as UIElement);
            }

            /// <summary>
            /// Does nothing for a null element. With columns it looks for the focused cell first,
            /// and only when no cell qualifies does it fall back to the enclosing row.
            /// </summary>
            private void SetActiveItemFromFocusedElement(UIElement focusedElement)
            {
                if (focusedElement == null)
                    return;

                var hasColumns = _Table.ColumnDefinitions != null;
                AdvCellControl cell = null;
                if (hasColumns)
                {
                    cell = focusedElement as AdvCellControl ?? focusedElement.GetVisualParent<AdvCellControl>();
                    // The cell must be connected and belong to this table rather than to a nested
                    // one; its column is then recorded as the focused column so later row changes
                    // land on the same column.
                    if (cell != null && cell.IsConnected && cell.ParentRow.ParentTable == _Table)
                    {
                        ActiveCell = cell;
                        cell.CellDefinition.ParentCollection.FocusedColumn = cell.CellDefinition;
                    }
                    else
                        ActiveCell = null;
                }

                if (cell != null)
                    return;

                var row = focusedElement as AdvRowControl ?? focusedElement.GetVisualParent<AdvRowControl>();
                if (row != null && row.IsConnected && row.ParentTable == _Table)
                    ActiveRow = row;
                else
                    ActiveRow = null;
            }

            /// <summary>
            /// An active row that unloads without focus inside it hands the active item to whatever
            /// now has focus. If it still holds focus, only the fields are cleared, without the
            /// setters, so ActiveItem keeps its value.
            /// </summary>
            private void ActiveRow_Unloaded(object sender, RoutedEventArgs e)
            {
                _ActiveRow.Unloaded -= ActiveRow_Unloaded;
                if (!_ActiveRow.IsKeyboardFocusWithin)
                {
                    SetActiveItemFromFocusedElement(Keyboard.FocusedElement as UIElement);
                    return;
                }

                _ActiveRow = null;
                _ActiveCell = null;
            }
        }

        #endregion

        #region Internal members

        /// <summary>
        /// Inclusive range test that accepts the bounds in either order. Example: IsInbetween(2, 3,
        /// 1) and IsInbetween(2, 1, 3) are both true, and IsInbetween(4, 1, 3) is false.
        /// </summary>
        private static bool IsInbetween(int value, int a, int b)
        {
            return a < b ? (value <= b && value >= a) : (value <= a && value >= b);
        }

        /// <summary>
        /// Runs at ContextIdle after items were removed from Items: drops the removed items from
        /// SelectedItems, drops selected cells in removed rows, and clears SelectedItem if it was
        /// removed.
        /// </summary>
        private void VerifySelection(IList removedItems)
        {
            // remove any items from SelectedItems
            var selectedItems = GetValue(SelectedItemsProperty) as IList;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                int index;
                foreach (var removedItem in removedItems)
                {
                    index = selectedItems.IndexOf(removedItem);
                    if (index >= 0)
                        selectedItems.RemoveAt(index);
                }
            }

            var selectedCells = GetValue(SelectedCellsProperty) as AdvCellSelectionDataCollection;
            if (selectedCells != null && selectedCells.Count > 0)
            {
                foreach (var removedItem in removedItems)
                {
                    var cellData = selectedCells.FirstOrDefault(c => c.RowItem == removedItem);
                    if (cellData != null)
                        selectedCells.Remove(cellData);
                }
            }

            // clear SelectedItem if it was removed
            var selectedItem = SelectedItem;
            if (selectedItem != null && removedItems.Contains(selectedItem))
                SelectedItem = null;
        }

        // ensures that the selected items and cells are still in the table
        protected virtual void VerifySelection()
        {
            // In the multiple modes every entry of SelectedItems and SelectedCells is checked,
            // from the end so RemoveAt is not disturbed; an entry whose item is no longer in the
            // table is removed, clearing SelectedItem or SelectedCell when it matches.
            if (SelectionMode != System.Windows.Controls.SelectionMode.Single)
            {
                // make sure all items in SelectedItems are still in the tree
                var selectedItems = GetValue(SelectedItemsProperty) as IList;
                if (selectedItems != null && selectedItems.Count > 0)
                {
                    for (int index = selectedItems.Count - 1; index >= 0; --index)
                    {
                        var item = selectedItems[index];
                        if (!ContainsItem(item))
                        {
                            selectedItems.RemoveAt(index);
                            if (SelectedItem == item)
                                SelectedItem = null;
                        }
                    }
                }

                // make sure all cells in SelectedCells are still in the tree
                var selectedCells = GetValue(SelectedCellsProperty) as IList;
                if (selectedCells != null && selectedCells.Count > 0)
                {
                    for (int index = selectedCells.Count - 1; index >= 0; --index)
                    {
                        var cellData = (AdvCellSelectionData)selectedCells[index];
                        if (!ContainsItem(cellData.RowItem))
                        {
                            selectedCells.RemoveAt(index);
                            if (SelectedCell == cellData)
                                SelectedCell = null;
                        }
                    }
                }
            }

            // make sure the selected item and the selected cell are still in the tree
            if (SelectedItem != null && !ContainsItem(SelectedItem))
                SelectedItem = null;

            // In every mode the single SelectedItem and SelectedCell are checked against the table
            // as well.
            if (SelectedCell != null && !ContainsItem(SelectedCell.RowItem))
                SelectedCell = null;
        }

        /// <summary>
        /// Returns the realized cell for selection data, or null when the data is null, its row has
        /// no container, or the row has no cell for that column.
        /// </summary>
        private AdvCellControl FindExistingCell(AdvCellSelectionData cellData)
        {
            if (cellData == null)
                return null;

            var row = ItemContainerManager.ContainerFromItem(cellData.RowItem) as AdvRowControl;
            if (row == null)
                return null;

            return row.GetCell(cellData.Definition);
        }

        #endregion

        #region Protected

        /// <summary>
        /// An item counts as contained when the table reports a non-negative index for it.
        /// </summary>
        protected virtual bool ContainsItem(object item)
        {
            return IndexFromItem(item) >= 0;
        }

        /// <summary>
        /// Detaches the old collection (logical child, inherited DataContext, sort hook) and
        /// attaches the new one: it becomes a logical child when it has no parent, its sort changes
        /// are routed through SortByColumnRequested, and it takes the table's SelectionMode. The
        /// columns presenter is then shown or hidden.
        /// </summary>
        protected virtual void PrepareColumnDefinitions(ColumnDefinitionCollection oldCollection, ColumnDefinitionCollection newCollection)
        {
            if (oldCollection != null)
            {
                RemoveLogicalChild(oldCollection);
                oldCollection.ClearValue(FrameworkContentElement.DataContextProperty);
                oldCollection.ColumnSortChanging -= HandleColumnSortChanging;
            }

            if (newCollection != null)
            {
                if (newCollection.Parent == null)
                    AddLogicalChild(newCollection);

                newCollection.ColumnSortChanging += HandleColumnSortChanging;
                newCollection.SelectionMode = SelectionMode;
                // The table's DataContext flows to the column collection through a one-way
                // binding, unless a DataContext value has already been set on the collection.
                if (DependencyExtensions.IsUnsetValue(FrameworkContentElement.DataContextProperty, newCollection))
                    newCollection.Bind(FrameworkContentElement.DataContextProperty, this, FrameworkElement.DataContextProperty, BindingMode.OneWay);
            }

            EnsureColumnsPresenter(newCollection != null);
        }

        /// <summary>
        /// The presenter is fetched from the template on first use and connected to this table as
        /// its columns owner. Before the template is applied the lookup fails and the method
        /// returns; OnApplyTemplate calls it again.
        /// </summary>
        private void EnsureColumnsPresenter(bool hasColumns)
        {
            if (hasColumns)
            {
                if (ColumnsPresenter == null)
                {
                    ColumnsPresenter = GetTemplateChild("ColumnsPresenter") as ColumnsPresenter;
                    if (ColumnsPresenter == null)
                        return;

                    ColumnsPresenter.ColumnsOwner = this;
                }

                ColumnsPresenter.Visibility = Visibility.Visible;
            }
            else
            {
                if (ColumnsPresenter != null)
                    ColumnsPresenter.Visibility = Visibility.Collapsed;
            }
        }
        
        #endregion

        #region Can-do methods

        /// <summary>
        /// Deletes the selected items, raising the DeletingSelectedItems event before the Remove method is called.
        /// Set e.Handled to true to prevent this method from attempting to delete the selected item(s).
        /// </summary>
        public bool DeleteSelected()
        {
            // Nothing is deleted when SelectedItem is null, in every selection mode.
            if (SelectedItem == null)
                return false;

            var deletingArgs = new RoutedEventArgs(DeletingSelectedItemsEvent, this);
            OnDeletingSelectedItems(deletingArgs);
            if (deletingArgs.Handled)
                return false;

            if (SelectionMode == System.Windows.Controls.SelectionMode.Single && SelectedItem != null)
                Remove(SelectedItem);
            else if (SelectedItems.Count > 0)
            {
                // Walks SelectedItems backwards, taking each item out of the selection before
                // removing it from Items, so the selection handlers deselect it while it is still
                // in the table.
                for (int index = SelectedItems.Count - 1; index >= 0; --index)
                {
                    var selectedItem = SelectedItems[index];
                    SelectedItems.RemoveAt(index);
                    Remove(selectedItem);
                }
            }

            return true;
        }

        /// <summary>
        /// Removes an item from the tree.
        /// </summary>
        public virtual void Remove(object item)
        {
            // Null items, the new-item placeholder, items not in Items, and collections that do
            // not allow removal are ignored.
            if (item == null || !Items.CanRemove || !Items.Contains(item) || item == CollectionView.NewItemPlaceholder)
                return;

            // Before the active item is removed, the active row moves up one row, or down when it
            // cannot move up, so the active position lands on a neighbour; in Single mode that
            // move also selects it.
            if (ActiveItem == item)
            {
                var navigateRow = GetActiveRow();
                if (navigateRow != null && !navigateRow.NavigateUp(KeyboardNavigationMode.Once, SelectionMode == System.Windows.Controls.SelectionMode.Single))
                    navigateRow.NavigateDown(KeyboardNavigationMode.Once, SelectionMode == System.Windows.Controls.SelectionMode.Single);
            }

            Items.Remove(item);
        }
        /// <summary>
        /// Editing starts on the active row; false when there is none or the row refuses.
        /// </summary>
        public bool BeginEdit()
        {
            var row = GetActiveRow();
            return row != null && row.BeginEdit();
        }

        /// <summary>
        /// With no active row there is nothing pending, so the commit counts as successful;
        /// otherwise the row's own result is returned.
        /// </summary>
        public bool CommitEdit(bool exitEditingMode)
        {
            var row = GetActiveRow();
            return row == null || row.CommitEdit(exitEditingMode);
        }

        public bool CommitEdit(DataGridEditingUnit editingUnit, bool exitEditingMode)
        {
            var row = GetActiveRow();
            return row == null || row.CommitEdit(editingUnit, exitEditingMode);
        }

        public void CancelEdit()
        {
            var row = GetActiveRow();
            if (row != null)
                row.CancelEdit();
        }

        public void CancelEdit(DataGridEditingUnit editingUnit)
        {
            var row = GetActiveRow();
            if (row != null)
                row.CancelEdit(editingUnit);
        }

        /// <summary>
        /// The Move methods navigate from the active row using the table's KeyboardNavigation
        /// directional mode, selecting the row reached; each returns false when there is no active
        /// row.
        /// </summary>
        public bool MoveUp() 
        { 
            var row = GetActiveRow(); 
            return row != null && row.NavigateUp(KeyboardNavigation.GetDirectionalNavigation(this), true);
        }

        public bool MoveDown() 
        {
            var row = GetActiveRow(); 
            return row != null && row.NavigateDown(KeyboardNavigation.GetDirectionalNavigation(this), true);
        }

        public bool MoveLeft() 
        {
            var row = GetActiveRow(); 
            return row != null && row.NavigateLeft(KeyboardNavigation.GetDirectionalNavigation(this), true);
        }

        public bool MoveRight() 
        { 
            var row = GetActiveRow(); 
            return row != null && row.NavigateRight(KeyboardNavigation.GetDirectionalNavigation(this), true);
        }

        public AdvRowControl GetActiveRow()
        {
            return _ActiveItemHelper.ActiveRow;
        }

        /// <summary>
        /// Passing the row skips the container lookup in SynchronizeWithActiveItem; it still
        /// returns early before the template is applied.
        /// </summary>
        public void SetActiveRow(AdvRowControl row)
        {
            _ActiveItemHelper.SynchronizeWithActiveItem(row.Item, row);
        }

        public AdvCellControl GetActiveCell()
        {
            return _ActiveItemHelper.ActiveCell;
        }

        #endregion

        #region Information methods

        /// <summary>
        /// Gets the index of the item in the tree.
        /// </summary>
        public virtual int IndexFromItem(object item)
        {
            return ItemContainerManager.IndexFromItem(item);
        }

        public virtual int IndexFromContainer(AdvRowControl row)
        {
            return ItemContainerManager.IndexFromContainer(row);
        }

        /// <summary>
        /// Gets the row for the item at the specified index.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="create"></param>
        /// <returns></returns>
        public virtual AdvRowControl ContainerFromIndex(int index, bool create = false)
        {
            return ItemContainerManager.ContainerFromIndex(index, create) as AdvRowControl;
        }

        /// <summary>
        /// Gets the row for the specified item.
        /// </summary>
        public virtual AdvRowControl ContainerFromItem(object item, bool create = false)
        {
            return ItemContainerManager.ContainerFromItem(item, create) as AdvRowControl;
        }

        /// <summary>
        /// Returns the panel's result, or 0 when the items host is not an AdvTabularControlPanel.
        /// </summary>
        public double BringIntoView(int index)
        {
            return ItemsHost is AdvTabularControlPanel ? ((AdvTabularControlPanel)ItemsHost).BringIntoView(index) : 0;
        }

        public double BringIntoView(object item)
        {
            // Returns 0 before the template is applied and for the item currently being added,
            // without asking the panel to scroll.
            return !IsTemplateApplied || item == Items.CurrentAddItem ? 0 : BringIntoView(IndexFromItem(item));
        }

        public double BringIntoView(AdvRowControl container)
        {
            return BringIntoView(IndexFromContainer(container));
        }

        public double BringIntoView(ColumnDefinition column)
        {
            return ItemsHost is AdvTabularControlPanel ? ((AdvTabularControlPanel)ItemsHost).BringIntoView(column) : 0;
        }

        #endregion

        #region Methods

        #region Row pinning

        /// <summary>
        /// Before the template provides ItemsHost the call reposts itself at ContextIdle priority
        /// and tries again. Afterwards the row is created if needed, so the pin reaches an item
        /// that is not on screen.
        /// </summary>
        public void PinItem(object item, RowPin pin)
        {
            if (ItemsHost == null)
                Dispatcher.BeginInvoke(new Action<object, RowPin>(PinItem), DispatcherPriority.ContextIdle, item, pin);
            else
            {
                var row = (AdvRowControl)ItemContainerManager.ContainerFromItem(item, true);
                if (row != null)
                    row.Pin = pin;
            }
        }

        #endregion

        #region Column sorting and grouping methods

        /// <summary>
        /// Throws when there are no column definitions, ignores unsortable columns, and leaves the
        /// sort bookkeeping to the column collection.
        /// </summary>
        public virtual void SortByColumn(ColumnDefinition column, ListSortDirection direction, bool clear = false)
        {
            if (ColumnDefinitions == null)
                throw new InvalidOperationException("Cannot sort by column because ColumnDefinitions is null");

            if (column.ColumnSort == ColumnSort.Unsortable)
                return;

            ColumnDefinitions.UpdateColumnSort(column, direction, clear);
        }

        /// <summary>
        /// With columns, the column collection's sort descriptions are cleared; without them, those
        /// of Items are.
        /// </summary>
        public void ClearAllSorting()
        {
            if (ColumnDefinitions != null)
                ColumnDefinitions.SortDescriptions.Clear();
            else
            {
                if (Items.SortDescriptions != null && Items.SortDescriptions.Count > 0)
                    Items.SortDescriptions.Clear();
            }
        }

        /// <summary>
        /// New grouping goes one level below the deepest existing one. Example: with levels 0, 1
        /// and 0 in the collection the column gets level 2. Level 0 means not grouped, as
        /// ClearGroupByColumn and the command guards use it. Nothing happens when CanGroup is
        /// false.
        /// </summary>
        public void GroupByColumn(ColumnDefinition col)
        {
            if (CanGroup)
            {
                col.GroupByLevel = col.ParentCollection.Select(c => c.GroupByLevel).Max() + 1;
            }
        }

        public void ClearGroupByColumn(ColumnDefinition col)
        {
            col.GroupByLevel = 0;
        }

        #endregion

        #region Selection methods
        /// <summary>
        /// Clears any selection within the table.
        /// </summary>
        public void ClearSelection()
        {
            // Clears items, cells and columns in one scope; when called from inside an open scope
            // it does nothing.
            using (var manager = GetSelectionChangeManager())
            {
                if (manager != null)
                    manager.ClearSelection(true, true, true);
            }
        }

        /// <summary>
        /// Selects every selectable column, not rows or cells, after clearing all other selection;
        /// it returns early when there are no columns or all are already selected.
        /// </summary>
        public void SelectAll()
        {
            var columns = ColumnDefinitions;
            if (columns == null || columns.Count == 0 || AllSelected)
                return;

            using (var manager = GetSelectionChangeManager())
            {
                if (manager == null)
                    return;

                // ensure we have a clean slate and nothing else happens to mess us up
                manager.ClearSelection(true, true, true);
                // The columns' own notifications find this manager live and do nothing, so the
                // change is recorded here.
                foreach (var column in ColumnDefinitions.Where(column => column.IsSelectable))
                {
                    column.IsSelected = true;
                    manager._SelectionChanged = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Called once, from the Items getter, when the collection is created; overrides should
        /// call the base so HasItems, IsGrouping, ItemsChanged and selection checks keep working.
        /// </summary>
        protected virtual void SetupItemsCollection(ItemsCollection items)
        {
            ((INotifyCollectionChanged)items).CollectionChanged += HandleItemsChanged;
        }

        /// <summary>
        /// Called after the template is applied and whenever the global visual style changes; it
        /// re-measures the table and the column header panel so new style metrics take effect.
        /// </summary>
        protected virtual void UpdateVisualStyle()
        {
            InvalidateMeasure();
            if (ColumnsPresenter != null && ColumnsPresenter.ItemsHost != null)
                ColumnsPresenter.ItemsHost.InvalidateMeasure();
        }

        /// <summary>
        /// Hooks for subclasses to refuse joining the current selection; the default only checks
        /// whether the cell or row is selectable, and a refusal makes a click start a new
        /// selection.
        /// </summary>
        protected virtual bool CanAddtoCurrentSelection(AdvCellControl selectedCell)
        {
            return selectedCell.IsSelectableInternal;
        }

        protected virtual bool CanAddtoCurrentSelection(AdvRowControl selectedRow)
        {
            return selectedRow.IsSelectableInternal;
        }

        #endregion

        #region Notification methods

        #region Notify events
        /// <summary>
        /// Raised from SelectionChangeManager.Dispose, once per scope that changed anything.
        /// </summary>
        protected virtual void OnSelectionChanged()
        {
            RaiseEvent(new RoutedEventArgs(SelectionChangedEvent, this));
        }

        /// <summary>
        /// Invoked through the dispatcher from HandleItemsChanged with the prepared routed
        /// arguments.
        /// </summary>
        protected virtual void OnItemsChanged(ItemsChangedRoutedEventArgs args)
        {
            RaiseEvent(args);
        }

        /// <summary>
        /// Notification that SelectedItem has changed. It is only called once the template
        /// has been applied. oldSelectedItem can be null as can newSelectedItem.
        /// </summary>
        /// <param name="oldSelectedItem"></param>
        /// <param name="newSelectedItem"></param>
        protected virtual void OnSelectedItemChanged(object oldSelectedItem, object newSelectedItem, AdvRowControl selectedRow)
        {
        }

        /// <summary>
        /// Hook called after SelectedCell changes, with the realized cell of the new value or null
        /// when the value is null or its cell is not realized.
        /// </summary>
        protected virtual void OnSelectedCellChanged(AdvCellSelectionData oldSelectedCellData, AdvCellSelectionData newSelectedCellData, AdvCellControl selectedCell)
        {
        }

        protected virtual void OnDeletingSelectedItems(RoutedEventArgs args)
        {
            RaiseEvent(args);
        }
        protected virtual void OnActiveItemChanged()
        {
            RaiseEvent(new RoutedEventArgs(ActiveItemChangedEvent, this));
        }

        protected virtual void OnSortByColumnRequested(SortByColumnRequestedEventArgs args)
        {
            RaiseEvent(args);
        }

        /// <summary>
        /// Raised from the IsActive change callback; the handler is copied first so a concurrent
        /// unsubscribe cannot null it between test and call.
        /// </summary>
        protected virtual void OnIsActiveChanged()
        {
            var handler = IsActiveChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected virtual void OnHasItemsChanged()
        {
        }
        #endregion

        #endregion

        #region Event Handlers

        #region Command handlers

        /// <summary>
        /// A parameter names the item to delete directly and always marks the command handled;
        /// without one the current selection is deleted and the command counts as handled only if
        /// DeleteSelected went ahead.
        /// </summary>
        private void HandleDeleteCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (!Items.CanRemove)
                return;

            if (e.Parameter != null)
            {
                Remove(e.Parameter);
                e.Handled = true;
            }
            else
                e.Handled = DeleteSelected();
        }

        /// <summary>
        /// Enabled only when Items allows removal, and then when the parameter item is in Items,
        /// or, without a parameter, when there is a selection to delete.
        /// </summary>
        private void HandleDeleteCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = Items.CanRemove;
            if (!e.CanExecute)
                return;

            if (e.Parameter != null)
                e.CanExecute = Items.Contains(e.Parameter);
            else if (SelectionMode == System.Windows.Controls.SelectionMode.Single)
                e.CanExecute = SelectedItem != null;
            else
                e.CanExecute = SelectedItems.Count > 0;

            // A query that finds deletion possible is marked handled so it stops routing further
            // up the tree.
            e.Handled = e.CanExecute;
        }

        private void HandleSortColumnAscendingCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var col = e.Parameter as ColumnDefinition;
            if (col != null)
                SortByColumn(col, ListSortDirection.Ascending);
        }

        private void HandleSortColumnAscendingCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var col = e.Parameter as ColumnDefinition;
            // Offered when the column is sortable and not already sorted ascending at the top
            // priority; a column already ascending but with priority level above 1 can still be
            // sorted ascending again. Example: ascending at level 1 disables the command,
            // ascending at level 2 enables it.
            e.CanExecute = col != null && col.ColumnSort != ColumnSort.Unsortable && (col.ColumnSort != ColumnSort.Ascending || col.SortPriorityLevel > 1);
        }

        private void HandleSortColumnDescendingCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var col = e.Parameter as ColumnDefinition;
            if (col != null)
                SortByColumn(col, ListSortDirection.Descending);
        }

        private void HandleSortColumnDescendingCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var col = e.Parameter as ColumnDefinition;
            // Mirror of the ascending check for the descending direction.
            e.CanExecute = col != null && col.ColumnSort != ColumnSort.Unsortable && (col.ColumnSort != ColumnSort.Descending || col.SortPriorityLevel > 1);
        }

        private void HandleClearColumnSortCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var col = e.Parameter as ColumnDefinition;
            // The clear flag makes SortByColumn remove this column's sort through the column
            // collection.
            if (col != null)
                SortByColumn(col, ListSortDirection.Descending, true);
        }

        private void HandleClearColumnSortCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var col = e.Parameter as ColumnDefinition;
            // Enabled only for sortable columns that currently have a sort.
            e.CanExecute = col != null && col.ColumnSort != ColumnSort.Unsortable && col.ColumnSort != ColumnSort.None;
        }

        private void HandleClearAllSortCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ClearAllSorting();
        }

        private void HandleClearAllSortCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enabled only when Items currently has sort descriptions.
            e.CanExecute = Items.SortDescriptions != null && Items.SortDescriptions.Count > 0;
        }

        private void HandleHideColumnCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var col = e.Parameter as ColumnDefinition;
            if (col != null)
                col.Visibility = Visibility.Collapsed;
        }

        private void HandleHideColumnCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var col = e.Parameter as ColumnDefinition;
            // Only a visible column can be hidden; hiding sets Collapsed, which this check then
            // treats as already hidden.
            e.CanExecute = col != null && col.Visibility == Visibility.Visible;
        }

        private void HandleGroupByColumnCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var col = e.Parameter as ColumnDefinition;
            if (col != null)
                GroupByColumn(col);
        }

        private void HandleGroupByColumnCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanGroup;
            if (!e.CanExecute)
                return;

            var col = e.Parameter as ColumnDefinition;
            // A column can be grouped when the table supports grouping, the column allows it, and
            // it is not grouped already (level 0).
            e.CanExecute = col != null && col.CanGroupBy && col.GroupByLevel == 0;
        }

        private void HandleClearGroupByColumnCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var col = e.Parameter as ColumnDefinition;
            if (col != null)
                ClearGroupByColumn(col);
        }

        private void HandleClearGroupByColumnCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanGroup;
            if (!e.CanExecute)
                return;

            var col = e.Parameter as ColumnDefinition;
            // Ungrouping is offered only for columns that have a group level above 0.
            e.CanExecute = col != null && col.GroupByLevel > 0;
        }
        #endregion 

        /// <summary>
        /// Runs the subclass hook before switching between the HasItems and NoItems visual states.
        /// </summary>
        private void HandleHasItemsChanged()
        {
            OnHasItemsChanged();
            GoToHasItemsState();
        }

        private void HandleColumnDefinitionsChanged(ColumnDefinitionCollection oldCollection, ColumnDefinitionCollection newCollection)
        {
            // Changes made before initialization are left to OnInitialized, which prepares the
            // collection once; the event is not raised for them.
            if (!IsInitialized)
                return;

            PrepareColumnDefinitions(oldCollection, newCollection);

            if (ColumnDefinitionsChanged != null)
                ColumnDefinitionsChanged(this, new DependencyPropertyChangedEventArgs(ColumnDefinitionsProperty, oldCollection, newCollection));
        }

        /// <summary>
        /// Translates a pending column sort into SortByColumnRequested. The current direction is
        /// Descending only for a descending column and Ascending otherwise; toggle is true for
        /// unsorted or unsortable columns. Example: an unsorted column reports Ascending with
        /// toggle true. A handled event cancels the change.
        /// </summary>
        private void HandleColumnSortChanging(object sender, ColumnSortChangingEventArgs e)
        {
            var currentSortDirection = e.Column.ColumnSort == ColumnSort.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            var toggleValue = e.Column.ColumnSort == ColumnSort.None || e.Column.ColumnSort == ColumnSort.Unsortable;

            var args = new SortByColumnRequestedEventArgs(SortByColumnRequestedEvent, e.Column, e.Column.GetPropertyNameForSortDescription(), currentSortDirection, toggleValue, this);
            OnSortByColumnRequested(args);
            e.Cancel = args.Handled;
        }

        /// <summary>
        /// The first IsInitializing notification from the virtualizing collection ends data
        /// initialization: the flag is cleared, the handler is removed so it runs once, and the
        /// DataInitialized state is shown.
        /// </summary>
        private void HandleVirtualizingCollectionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "IsInitializing")
                return;

            IsDataInitializing = false;
            var collection = (VirtualizingCollection)sender;
            collection.PropertyChanged -= HandleVirtualizingCollectionPropertyChanged;
            VisualStateManager.GoToState(this, "DataInitialized", true);
        }

        /// <summary>
        /// Keeps table state in step with Items after each change: element children are adopted
        /// logically, HasItems and IsGrouping are refreshed, ItemsChanged is raised through the
        /// dispatcher, and selection checks are queued.
        /// </summary>
        private void HandleItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // elements added directly to Items become logical children of the table
            if (Items.UsingInternalCollection && e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var element in e.NewItems.OfType<FrameworkElement>())
                {
                    if (element.Parent == null)
                        AddLogicalChild(element);
                }
            }

            // HasItems and IsGrouping are copied from Items on every change so their dependency
            // properties, and the HasItems visual state, track the collection.
            HasItems = Items.HasItems;
            IsGrouping = Items.IsGrouping;
            Dispatcher.ScheduleInvoke(new Action<ItemsChangedRoutedEventArgs>(OnItemsChanged), DispatcherPriority.Send, new ItemsChangedRoutedEventArgs(ItemsChangedEvent, e, this));

            // Selection is checked later, at ContextIdle priority. A removal passes only the
            // removed items; a reset that did not come from updating sort or group descriptions
            // checks every selected entry against the table.
            if (e.Action == NotifyCollectionChangedAction.Remove)
                Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action<IList>(VerifySelection), e.OldItems);
            else if (e.Action == NotifyCollectionChangedAction.Reset && !Items.UpdatingSortDescriptions && !Items.UpdatingGroupDescriptions)
                Dispatcher.BeginInvoke(new Action(VerifySelection), DispatcherPriority.ContextIdle);
        }

        private void VisualStyleManager_VisualStyleChanged(object sender, EventArgs e)
        {
            UpdateVisualStyle();
        }

        #endregion

        #region Items

        /// <summary>
        /// An AdvRowControl placed directly in Items serves as its own row; every other item gets a
        /// new AdvRowControl from GetContainerForItemOverride.
        /// </summary>
        protected virtual bool IsItemItsOwnContainerOverride(object item)
        {
            return item is AdvRowControl;
        }

        protected virtual AdvRowControl GetContainerForItemOverride()
        {
            return new AdvRowControl();
        }

        /// <summary>
        /// Disconnects a row from its item when the container is released, before it is recycled or
        /// discarded.
        /// </summary>
        protected virtual void ClearContainerForItemOverride(FrameworkElement container)
        {
            var row = container as AdvRowControl;
            if (row != null)
                row.Disconnect(false);
        }

        /// <summary>
        /// Connects the row to this table and its item; if the item is the active item, the row
        /// becomes the active row, so a row realized or recycled for that item carries the active
        /// state.
        /// </summary>
        protected virtual void PrepareContainerForItemOverride(FrameworkElement container, object item)
        {
            var row = container as AdvRowControl;
            if (row == null)
                return;

            row.ConnectInternal(this, item);
            if (item == ActiveItem)
                _ActiveItemHelper.SynchronizeWithActiveItem(item, row);
        }

        /// <summary>
        /// An element added to Items was made a logical child of the table in HandleItemsChanged;
        /// that link is removed before the element is used as its own row container.
        /// </summary>
        bool IItemsHost.IsItemItsOwnContainer(object item)
        {
            if (!IsItemItsOwnContainerOverride(item))
                return false;

            var d = item as DependencyObject;
            if (d != null && LogicalTreeHelper.GetParent(d) == this)
                RemoveLogicalChild(d);

            return true;
        }

        FrameworkElement IItemsHost.GetContainerForItem(object item)
        {
            // Group wrappers get an AdvGroupItem only when the table can group; otherwise they get
            // an ordinary row like any other item.
            return item is CollectionViewGroupWrapper && CanGroup ? GetContainerForGroup() : GetContainerForItemOverride();
        }

        protected virtual FrameworkElement GetContainerForGroup()
        {
            return new AdvGroupItem();
        }

        void IItemsHost.ClearContainer(FrameworkElement container)
        {
            ClearContainerForItemOverride(container);
        }

        void IItemsHost.PrepareContainer(FrameworkElement container, object item)
        {
            PrepareContainerForItemOverride(container, item);
        }

        /// <summary>
        /// Points Items at the new source. A VirtualizingCollection that is still initializing puts
        /// the table into the DataInitializing state until
        /// HandleVirtualizingCollectionPropertyChanged ends it.
        /// </summary>
        protected virtual void HandleItemsSourceChanged(IEnumerable oldList, IEnumerable newList)
        {
            Items.SetSourceCollection(newList);
            var col = newList as VirtualizingCollection;
            if (col != null && col.IsInitializing)
            {
                col.PropertyChanged += HandleVirtualizingCollectionPropertyChanged;
                IsDataInitializing = true;
                VisualStateManager.GoToState(this, "DataInitializing", true);
            }

            // if there are columns and the ItemsSource is being set after loading, then we should adjust
            // the horizontal scrollbar as soon as possible (DataInitializing animation might take a while)
            if (ColumnDefinitions == null || ColumnDefinitions.Where(c => c.HasUserSetPixelWidth).HasItems())
                return;
            // With columns and no user-set pixel width, the panel recomputes its horizontal scroll
            // data at ContextIdle so the scrollbar matches the new data soon after loading.
            var panel = ItemsHost as AdvTabularControlPanel;
            if (panel != null)
                Dispatcher.BeginInvoke(new Action<bool>(panel.InvalidateHorizontalScrollData), DispatcherPriority.ContextIdle, true);
        }

        #endregion

        #region Keyboard navigation

        /// <summary>
        /// Finds the row that keyboard navigation should move to. None keeps the current row; Once
        /// moves focus out of the table and returns null. Other modes step by index, possibly
        /// wrapping, and return null when focus left the table.
        /// </summary>
        protected internal virtual AdvRowControl GetNextRowForKeyboardNavigation(AdvRowControl currentRow, NavigationDirection direction, KeyboardNavigationMode navigationMode)
        {
            if (navigationMode == KeyboardNavigationMode.None)
                return currentRow;

            if (navigationMode == KeyboardNavigationMode.Once)
            {
                MoveFocus(direction);
                return null;
            }

            var extent = LogicalExtent;
            var nextIndex = GetNextIndex(IndexFromContainer(currentRow), extent, direction, navigationMode);
            if (nextIndex < 0)
                return null;

            var nextRow = ContainerFromIndex(nextIndex, true);
            // Collapsed rows are skipped by continuing in the same direction; each step may wrap
            // or hand focus out of the table.
            while (nextRow.Visibility == Visibility.Collapsed)
            {
                nextIndex = GetNextIndex(nextIndex, extent, direction, navigationMode);
                if (nextIndex < 0)
                    return null;

                nextRow = ContainerFromIndex(nextIndex, true);
            }

            // When the current row is on screen and bringing the next index into view returns a
            // non-zero value, DispatcherHelper.WaitForPriority runs to ContextIdle so the scrolled
            // layout is in place before the row is returned.
            if (IsRowVisible(currentRow) && BringIntoView(nextIndex) != 0)
                DispatcherHelper.WaitForPriority(DispatcherPriority.ContextIdle);

            return nextRow;
        }

        /// <summary>
        /// Steps one index down for Down and one up for any other direction. Out of range,
        /// Contained and Cycle wrap to the other end; other modes move focus out and return -1.
        /// Example: index 9 of 10 going Down under Cycle gives 0; going Up from 0 gives 9.
        /// </summary>
        private int GetNextIndex(int currentIndex, int extent, NavigationDirection direction, KeyboardNavigationMode navigationMode)
        {
            var newIndex = currentIndex + (direction == NavigationDirection.Down ? 1 : -1);
            if (newIndex >= 0 && newIndex < LogicalExtent)
                return newIndex;

            if (navigationMode == KeyboardNavigationMode.Contained || navigationMode == KeyboardNavigationMode.Cycle)
                return direction == NavigationDirection.Down ? 0 : extent - 1;

            MoveFocus(direction);
            return -1;
        }

        /// <summary>
        /// Down and Right pass focus from the focused element to the next focusable element; any
        /// other direction moves focus from the table itself to the previous one.
        /// </summary>
        private void MoveFocus(NavigationDirection direction)
        {
            if (direction == NavigationDirection.Down || direction == NavigationDirection.Right)
            {
                var focused = Keyboard.FocusedElement as UIElement;
                if (focused != null)
                    focused.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
            else
                MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
        }
        #endregion

        #region Internal

        /// <summary>
        /// The grouped column's own descriptor wins; otherwise GroupDescriptors is indexed by
        /// level, and a single descriptor serves every level. Example: with three descriptors level
        /// 1 gets the second and level 5 gets null; with one descriptor every level gets it.
        /// </summary>
        internal GroupItemDescriptor GetGroupItemDescriptor(int level, ColumnDefinition groupedColumn)
        {
            if (groupedColumn.GroupItemDescriptor != null)
                return groupedColumn.GroupItemDescriptor;

            if (_GroupDescriptors == null)
                return null;

            if (_GroupDescriptors.Count > level)
                return _GroupDescriptors[level];

            // a single descriptor is used for every level
            return _GroupDescriptors.Count == 1 ? _GroupDescriptors[0] : null;
        }

        /// <summary>
        /// Expose the protected logical-child methods to other classes in the assembly.
        /// </summary>
        internal void AddLogicalChildInternal(object child)
        {
            AddLogicalChild(child);
        }

        internal void RemoveLogicalChildInternal(object child)
        {
            RemoveLogicalChild(child);
        }

        /// <summary>
        /// Translates the row's top-left corner into ScrollViewer coordinates and checks that point
        /// with IsPointWithin.
        /// </summary>
        internal bool IsRowVisible(AdvRowControl row)
        {
            var point = row.TranslatePoint(new Point(0, 0), ScrollViewer);
            return this.IsPointWithin(point, null);
        }

        /// <summary>
        /// Decides from the recorded selection, not from any container, whether a cell being
        /// connected should show as selected; false when the table is not in cell selection mode.
        /// </summary>
        internal bool ShouldConnectingCellBeSelected(AdvCellControl connectingCell)
        {
            if (!CellSelectInternal)
                return false;

            if (SelectionMode == System.Windows.Controls.SelectionMode.Single)
                return SelectedCell != null && SelectedCell.IsEqual(connectingCell);

            var selectedCells = (AdvCellSelectionDataCollection)GetValue(SelectedCellsProperty);
            return selectedCells != null && selectedCells.Contains(connectingCell);
        }

        /// <summary>
        /// In Single mode a row is selected only for SelectedItem; otherwise its item must be in
        /// SelectedItems, read without creating the collection.
        /// </summary>
        internal bool ShouldRowBeSelected(AdvRowControl row)
        {
            if (SelectionMode == System.Windows.Controls.SelectionMode.Single)
                return row.Item == SelectedItem;

            var selectedItems = (ObservableCollection<object>)GetValue(SelectedItemsProperty);
            return selectedItems != null && selectedItems.Count > 0 && selectedItems.Any(item => row.Item == item);
        }

        /// <summary>
        /// The NotifyIsSelectedChanged methods pass a container's own IsSelected change into a new
        /// scope; while another scope is open they do nothing, since that scope is the one making
        /// the change.
        /// </summary>
        internal void NotifyIsSelectedChanged(AdvCellControl cell)
        {
            using (var manager = GetSelectionChangeManager())
            {
                if (manager != null)
                    manager.EnsureSelection(cell);
            }
        }

        internal void NotifyIsSelectedChanged(AdvRowControl row)
        {
            using (var manager = GetSelectionChangeManager())
            {
                if (manager != null)
                    manager.EnsureSelection(row);
            }
        }

        internal void NotifyIsSelectedChanged(ColumnPresenter column)
        {
            using (var manager = GetSelectionChangeManager())
            {
                if (manager != null)
                    manager.EnsureSelection(column);
            }
        }

        /// <summary>
        /// Click handling for rows and cells runs in its own scope and returns whether the
        /// selection changed; a click during an open scope returns false.
        /// </summary>
        internal bool ProcessClickForSelection(AdvRowControl clickedRow, bool ctrlPressed, bool shiftPressed)
        {
            using (var manager = GetSelectionChangeManager())
            {
                if (manager != null)
                    return manager.UpdateSelectionClicked(clickedRow, ctrlPressed, shiftPressed);
            }

            return false;
        }

        internal bool ProcessClickForSelection(AdvCellControl clickedCell, bool ctrlPressed, bool shiftPressed)
        {
            using (var manager = GetSelectionChangeManager())
            {
                if (manager != null)
                    return manager.UpdateSelectionClicked(clickedCell, ctrlPressed, shiftPressed);
            }

            return false;
        }

        internal bool ExtendSelection(AdvRowControl extendTo)
        {
            using (var manager = GetSelectionChangeManager())
            {
                if (manager != null)
                    return manager.ExtendSelection(extendTo);
            }

            return false;
        }

        /// <summary>
        /// Extended mode with extendSelection selects a rectangle; otherwise the cell is marked
        /// selected and Multiple mode adds it to SelectedCells, while Single and plain Extended
        /// replace SelectedCell with it.
        /// </summary>
        internal bool Select(AdvCellControl cellToSelect, bool extendSelection)
        {
            using (var manager = GetSelectionChangeManager())
            {
                if (manager == null)
                    return false;

                if (extendSelection && SelectionMode == System.Windows.Controls.SelectionMode.Extended)
                    return manager.ExtendSelection(cellToSelect);

                cellToSelect.IsSelected = true;
                if (SelectionMode == System.Windows.Controls.SelectionMode.Multiple)
                    return manager.EnsureSelection(cellToSelect);

                return manager.EnsureSelection(SelectedCell, new AdvCellSelectionData(cellToSelect));
            }
        }

        internal bool ExtendSelection(AdvCellControl extendTo)
        {
            return Select(extendTo, true);
        }

        /// <summary>
        /// Column range selection in its own scope; false when a scope is already open.
        /// </summary>
        internal bool ExtendSelection(ColumnPresenter extendTo)
        {
            using (var manager = GetSelectionChangeManager())
            {
                if (manager != null)
                    return manager.ExtendSelection(extendTo);
            }

            return false;
        }
        #endregion

        #region Keyboard and mouse methods

        /// <summary>
        /// Only when the table itself has focus and has items: Right, Down or an unmodified Tab
        /// moves focus to the first row. ContainerFromIndex(0) does not create a row, so nothing
        /// happens if the first row is not realized.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.OriginalSource != this || !HasItems)
                return;

            if (e.Key == Key.Right || e.Key == Key.Down)
            {
                var first = ContainerFromIndex(0);
                if (first == null)
                    return;

                first.NavigateTo(NavigationDirection.Right, true);
                e.Handled = true;
            }
            else if (e.Key == Key.Tab && Keyboard.Modifiers == 0)
            {
                var first = ContainerFromIndex(0);
                if (first == null)
                    return;

                first.NavigateTo(NavigationDirection.Right, true);
                e.Handled = true;
            }
        }

        /// <summary>
        /// When focus comes from outside to the table itself, it is handed on to the active row.
        /// </summary>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            // if the entire tree just got the keyboard focus then set focus to the row or cell that is going to be active
            var oldFocus = e.OldFocus as UIElement;
            if (e.NewFocus == this && (oldFocus == null || !oldFocus.IsVisualDescendentOf(this)))
            {
                var row = GetActiveRow();
                if (row != null)
                    row.Focus();
            }
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            // update IsActive as early as we possibly can in the event handling process
            // to handle the case where a context menu is open and then the mouse is clicked
            // which hides the context menu and highlights the head row
            if (!IsActive)
                Focus();
        }

        /// <summary>
        /// Keyboard focus entering or leaving the table recomputes IsActive.
        /// </summary>
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            UpdateIsActive();
        }

        #endregion

        #region Selection

        /// <summary>
        /// Syncs row state and SelectedItems inside a scope; the notification to subclasses waits
        /// until the template is applied.
        /// </summary>
        private void HandleSelectedItemChanged(object oldSelectedItem, object newSelectedItem)
        {
            using (var manager = GetSelectionChangeManager())
            {
                if (manager != null)
                    manager.EnsureSelection(oldSelectedItem, newSelectedItem);
            }

            // A new non-null selection that differs from ActiveItem is scrolled into view and made
            // active; clearing the selection leaves ActiveItem as it is.
            if (newSelectedItem != ActiveItem && newSelectedItem != null)
            {
                BringIntoView(newSelectedItem);
                ActiveItem = newSelectedItem;
            }

            if (!IsTemplateApplied)
                return;

            OnSelectedItemChanged(oldSelectedItem, newSelectedItem, ContainerFromItem(newSelectedItem));
        }

        /// <summary>
        /// Moves the collection-change handler from the old collection to the new one; in the
        /// multiple modes realized rows are then matched to the new collection.
        /// </summary>
        private void HandleSelectedItemsChanged(ObservableCollection<object> oldSelectedItems, ObservableCollection<object> newSelectedItems)
        {
            if (oldSelectedItems != null)
                oldSelectedItems.CollectionChanged -= HandleSelectedItemsCollectionChanged;
            if (newSelectedItems != null)
                newSelectedItems.CollectionChanged += HandleSelectedItemsCollectionChanged;

            if (SelectionMode == System.Windows.Controls.SelectionMode.Single)
                return;

            using (var manager = GetSelectionChangeManager())
            {
                if (manager != null)
                    manager.EnsureSelection(newSelectedItems);
            }
        }

        private void HandleSelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (SelectionMode == System.Windows.Controls.SelectionMode.Single)
                return;

            using (var manager = GetSelectionChangeManager())
            {
                if (manager == null)
                    return;

                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        // Only the first item of an Add or Remove is applied; other actions such
                        // as Reset, Replace and Move rebuild row state through
                        // ValidateItemSelection.
                        manager.EnsureSelection(e.NewItems[0], true);
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        manager.EnsureSelection(e.OldItems[0], false);
                        break;
                    default:
                        manager.ValidateItemSelection();
                        break;
                }
            }
        }

        /// <summary>
        /// Syncs cell flags and SelectedCells, then ends edits left on another cell and moves the
        /// focused column, scroll position and ActiveItem to the new cell's row.
        /// </summary>
        private void HandleSelectedCellChanged(AdvCellSelectionData oldSelectedCellData, AdvCellSelectionData newSelectedCellData)
        {
            // this event can be skipped if value hasn't changed
            if (oldSelectedCellData == newSelectedCellData)
                return;

            using (var manager = GetSelectionChangeManager())
            {
                if (manager != null)
                    manager.EnsureSelection(oldSelectedCellData, newSelectedCellData);
            }

            if (newSelectedCellData != null)
            {
                var activeCell = GetActiveCell();
                // Except on the new-item placeholder row, an edit on the previously active cell is
                // cancelled: the whole row edit when the new cell is in another row, otherwise
                // just the cell's own edit.
                if (activeCell != null && activeCell != newSelectedCellData && !activeCell.ParentRow.IsNewItemPlaceholderRow)
                {
                    if (activeCell.ParentRow.IsEditing && activeCell.ParentRow.Item != newSelectedCellData.RowItem)
                        GetActiveRow().CancelEdit();
                    else if (activeCell.IsEditing)
                        activeCell.CancelEdit();
                }

                newSelectedCellData.Definition.ParentCollection.FocusedColumn = newSelectedCellData.Definition;
                // Scrolling happens only when the row changes, so moving between cells of one row
                // does not scroll vertically.
                if (oldSelectedCellData == null || oldSelectedCellData.RowItem != newSelectedCellData.RowItem)
                    BringIntoView(newSelectedCellData.RowItem);
                ActiveItem = newSelectedCellData.RowItem;
            }

            OnSelectedCellChanged(oldSelectedCellData, newSelectedCellData, newSelectedCellData != null ? FindExistingCell(newSelectedCellData) : null);
        }

        /// <summary>
        /// Same rewiring as for SelectedItems: the handler moves to the new collection, and in the
        /// multiple modes realized cells are matched to it.
        /// </summary>
        private void HandleSelectedCellsChanged(AdvCellSelectionDataCollection oldSelectedCells, AdvCellSelectionDataCollection newSelectedCells)
        {
            if (oldSelectedCells != null)
                oldSelectedCells.CollectionChanged -= HandleSelectedCellsCollectionChanged;
            if (newSelectedCells != null)
                newSelectedCells.CollectionChanged += HandleSelectedCellsCollectionChanged;

            if (SelectionMode == System.Windows.Controls.SelectionMode.Single)
                return;

            using (var manager = GetSelectionChangeManager())
            {
                if (manager != null)
                    manager.EnsureSelection(newSelectedCells);
            }
        }

        private void HandleSelectedCellsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (SelectionMode == System.Windows.Controls.SelectionMode.Single)
                return;

            using (var manager = GetSelectionChangeManager())
            {
                if (manager == null)
                    return;

                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        // Only the first entry of an Add or Remove is applied; other actions
                        // rebuild cell state through ValidateCellSelection.
                        manager.EnsureSelection((AdvCellSelectionData)e.NewItems[0], true);
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        manager.EnsureSelection((AdvCellSelectionData)e.OldItems[0], false);
                        break;
                    default:
                        manager.ValidateCellSelection();
                        break;
                }
            }
        }

        /// <summary>
        /// Existing selections may not fit the new mode, so all are cleared before the columns
        /// receive it.
        /// </summary>
        private void HandleSelectionModeChanged(System.Windows.Controls.SelectionMode newSelectionMode)
        {
            ClearSelection();
            if (ColumnDefinitions != null)
                ColumnDefinitions.SelectionMode = newSelectionMode;
        }
        #endregion

        #region AlternationCount

        /// <summary>
        /// Relayout is asked of the container manager, passing 0, so realized rows can pick up the
        /// new alternation; nothing happens before the template is applied.
        /// </summary>
        private void HandleAlternationCountChanged()
        {
            if (!IsTemplateApplied)
                return;

            var manager = ItemContainerManager as TabularControlItemContainerManager;
            if (manager == null)
                return;

            manager.UpdateLayout(0);
        }

        #endregion

        #region ActiveItem-related stuff

        /// <summary>
        /// Handles set-active-item semantics.
        /// </summary>
        /// <param name="newActiveItem"></param>
        private void HandleActiveItemChanged(object newActiveItem)
        {
            // Besides syncing the active row and cell, the item becomes the current item of Items
            // when Items contains it.
            _ActiveItemHelper.SynchronizeWithActiveItem(newActiveItem);
            if (newActiveItem != null && Items.Contains(newActiveItem))
                Items.MoveCurrentTo(newActiveItem);

            OnActiveItemChanged();
        }
        #endregion

        #region Visual State

        /// <summary>
        /// Updates the current state of the control.
        /// </summary>
        private void GoToHasItemsState()
        {
            // Switches without transitions, since this state follows the data rather than user
            // interaction.
            VisualStateManager.GoToState(this, HasItems ? "HasItems" : "NoItems", false);
        }

        /// <summary>
        /// Keeps IsActive synchronized with the tree's state.
        /// </summary>
        private void UpdateIsActive()
        {
            // Focus inside the table makes it active; so does an open context menu holding focus,
            // or a focused element whose nearest enclosing AdvTabularControl is this one.
            var active = IsKeyboardFocusWithin;

            // if context menu is open consider the tree active
            // if the new focus isn't the tree but its an element within the tree, consider the tree active
            if (!active)
            {
                var focus = Keyboard.FocusedElement as UIElement;
                if (focus != null && (focus is ContextMenu || focus.GetVisualParent<AdvTabularControl>() == this))
                    active = true;
            }
            IsActive = active;
        }
        #endregion

        #region IItemsHost Members

        /// <summary>
        /// Explicit implementation of IItemsHost.IsLoaded that reports the control's own IsLoaded.
        /// </summary>
        bool IItemsHost.IsLoaded
        {
            get { return IsLoaded; }
        }
        #endregion
    }
}
