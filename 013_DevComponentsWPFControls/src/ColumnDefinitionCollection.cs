/*
 * Keeps the ordered, editable list of column definitions for a grid-like control and turns each
 * change into notifications that a view can redraw from. Columns edited through Items are merged
 * with the optional FixedColumns list into InternalColumns, where fixed columns come first and the
 * rest follow by ColumnIndex, and every column placed there is hooked so its property changes
 * reach one handler. That handler keeps column indexes, pinning, sort priorities, group levels and
 * filters consistent, then raises RenderDataInvalidated with a reason, and those raises can be
 * batched while a suspend scope is open. Nested helpers keep per-column sort and group settings in
 * step with SortDescriptions, GroupedColumns and GroupDescriptions, and share available width
 * among star-sized columns in pixels. Collection-level styling properties are bound one-way onto
 * connected columns that have no value of their own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
   /// <summary>
   /// Child elements written inside this element in XAML are added to Items, so columns can be
   /// listed directly as its content.
   /// </summary>
   [ContentProperty("Items")]
   public class ColumnDefinitionCollection : FrameworkContentElement, INotifyCollectionChanged, IList<ColumnDefinition>
   {
      #region Private Fields

      /// <summary>
      /// The list callers edit. Every IList member of this class forwards to it, and its
      /// CollectionChanged handler drives renumbering, the rebuild of InternalColumns and the
      /// outgoing notifications.
      /// </summary>
      private readonly ObservableCollection<ColumnDefinition> _Items = new ObservableCollection<ColumnDefinition>();
      /// <summary>
      /// Created on the first read of FixedColumns and null until then; HasFixedColumns checks this
      /// field so that asking does not create the list.
      /// </summary>
      private ObservableCollection<ColumnDefinition> _FixedColumns;

      /// <summary>
      /// The composed order that rendering and most queries use: fixed columns first, then the
      /// Items columns sorted by ColumnIndex. A column is connected (handler hooked, logical child
      /// added) only while it sits here, and SyncInternalColumns rebuilds it after each change.
      /// </summary>
      internal readonly ObservableCollection<ColumnDefinition> InternalColumns = new ObservableCollection<ColumnDefinition>();

      /// <summary>
      /// Non-null only while a scope from SuspendRenderDataInvalidated is open; the helper's
      /// Dispose sets it back to null.
      /// </summary>
      private RenderDataInvalidatedSuspendHelper _RenderDataInvalidatedSuspendHelper;
      /// <summary>
      /// Shared by UpdateStarredColumnWidths and the visibility handling, so a width correction
      /// made when a column is hidden can be taken back when it is shown or the viewport changes.
      /// </summary>
      private readonly AvailableWidthAdjustment _AvailableWidthAdjustment = new AvailableWidthAdjustment();
      /// <summary>
      /// Holds either null or a delegate to ColumnFilterMethod, as chosen by
      /// EnsureColumnFilterInternal.
      /// </summary>
      private Predicate<object> _ColumnFilterInternal;
      /// <summary>
      /// Set while EnsureColumnIndexes rewrites ColumnIndex values; those writes re-enter the
      /// property handler, and MoveColumn returns at once while this is set instead of renumbering
      /// again.
      /// </summary>
      private bool _UpdatingColumnIndexes;

      #endregion

      #region Constructor

      public ColumnDefinitionCollection()
      {
         // With the default of 3, AdjustSortPriorities sets any priority above 3 back to 0, so at
         // most three columns take part in sorting.
         MaximumSortPriorityLevel = 3;
         _Items.CollectionChanged += (s, e) =>
         {
            // Any change to Items empties the TargetTypes list.
            if (_TargetTypes != null)
               _TargetTypes.Clear();

            // Only an Add passes its first new item as the changed column, so that column keeps
            // its ColumnIndex and the others shift around it; for Remove, Replace, Move and Reset
            // the columns are renumbered purely by their current order.
            var col = e.Action == NotifyCollectionChangedAction.Add ? (ColumnDefinition)e.NewItems[0] : null;
            // Renumbering comes before the rebuild because SyncInternalColumns orders Items by
            // ColumnIndex; notifying last lets listeners see InternalColumns already updated.
            EnsureColumnIndexes(col);

            SyncInternalColumns();

            OnCollectionChanged(e);
         };
      }

      #endregion

      #region Public Events

      public event NotifyCollectionChangedEventHandler CollectionChanged;
      /// <summary>
      /// Raised for every property change of every connected column, with the column as sender
      /// rather than the collection.
      /// </summary>
      public event DependencyPropertyChangedEventHandler ColumnPropertyChanged;
      /// <summary>
      /// Raised for each dependency property change on the collection itself, after the new value
      /// has been pushed to the columns that follow it.
      /// </summary>
      public event DependencyPropertyChangedEventHandler PropertyChanged;
      /// <summary>
      /// Carries a reason for each change that affects rendering; while a suspend scope is open the
      /// raises are collected and at most one is sent when the scope ends.
      /// </summary>
      public event ColumnRenderDataInvidatedEventHandler RenderDataInvalidated;
      /// <summary>
      /// Raised with Add or Remove and the single column whose IsSelected changed.
      /// </summary>
      public event NotifyCollectionChangedEventHandler SelectedColumnsChanged;

      #endregion

      #region Internal Events

      /// <summary>
      /// Handlers can set Cancel on the arguments to stop UpdateColumnSort before anything changes.
      /// </summary>
      internal event ColumnSortChangingEventHandler ColumnSortChanging;
      /// <summary>
      /// Raised only when ColumnFilterInternal is set to a different delegate reference, carrying
      /// the old and new values.
      /// </summary>
      internal event EventHandler<PropertyValueChangedEventArgs<Predicate<object>>> ColumnFilterChanged;
      /// <summary>
      /// Forwarded from the sort description collection, which is passed as the sender.
      /// </summary>
      internal event NotifyCollectionChangedEventHandler ColumnSortChanged;
      /// <summary>
      /// Forwarded from the group description collection, which is passed as the sender.
      /// </summary>
      internal event NotifyCollectionChangedEventHandler ColumnGroupingChanged;

      #endregion

      #region Public Properties

      /// <summary>
      /// The same collection the indexer and IList members use; editing it renumbers columns and
      /// rebuilds InternalColumns.
      /// </summary>
      public System.Collections.ObjectModel.ObservableCollection<ColumnDefinition> Items
      {
         get { return _Items; }
      }

      public PinnedColumnSeparatorVisiblityOption PinnedColumnSeparatorVisiblityOption { get; set; }

      public int MaximumSortPriorityLevel { get; set; }

      /// <summary>
      /// A lazy query over InternalColumns, so fixed columns are included and the result is
      /// re-evaluated on each enumeration.
      /// </summary>
      public IEnumerable<ColumnDefinition> SelectedColumns
      {
         get { return InternalColumns.Where(c => c.IsSelected); }
      }

      /// <summary>
      /// Uses the pin order, so a visible left-pinned column wins over an unpinned column with a
      /// lower ColumnIndex; null when no column is Visible.
      /// </summary>
      public ColumnDefinition FirstVisibleColumn
      {
         get { return PinOrderedColumns.FirstOrDefault(col => col.Visibility == System.Windows.Visibility.Visible); }
      }

      /// <summary>
      /// Computed on first read and kept until ResetPinOrderedColumns clears it, which happens on
      /// every rebuild and every Pin change. When nothing is pinned the stored value is
      /// InternalColumns itself.
      /// </summary>
      public IList<ColumnDefinition> PinOrderedColumns
      {
         get { return _PinOrderedColumns ?? (_PinOrderedColumns = GetPinOrderedColumns()); }
      }

      public bool HasSelectedColumns
      {
         get { return SelectedColumns.HasItems(); }
      }

      public bool HasPinnedColumns
      {
         // Counts left and right pins alike, fixed columns included.
         get { return InternalColumns.Any(c => c.Pin != ColumnPin.NotPinned); }
      }

      public SortDescriptionCollection SortDescriptions
      {
         // Reading this creates the sorting helper on first use.
         get { return SortingHelper.SortDescriptions; }
      }

      public ObservableCollection<GroupDescription> GroupDescriptions
      {
         get { return GroupingHelper.GroupDescriptions; }
      }

      public ObservableCollection<ColumnDefinition> GroupedColumns
      {
         // Adding, moving or removing columns here reassigns their GroupByLevel values, though
         // that work is queued on the dispatcher rather than done at once.
         get { return GroupingHelper.GroupedColumns; }
      }

      public ObservableCollection<ColumnDefinition> FixedColumns
      {
         // Reading this creates the list on first use, so HasFixedColumns should be used to test
         // for fixed columns without creating one.
         get
         {
            if (_FixedColumns != null)
               return _FixedColumns;

            _FixedColumns = new ObservableCollection<ColumnDefinition>();

            _FixedColumns.CollectionChanged += (s, e) =>
            {
               // ObservableCollection raises one Add event per added item, so NewItems[0] is the
               // column just added; it is locked, made unselectable, unsortable and ungroupable,
               // with no context menu and no resizing.
               if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null && e.NewItems.Count > 0)
               {
                  var col = (ColumnDefinition)e.NewItems[0];

                  col.IsLocked = true;
                  col.IsSelectable = false;
                  col.ContextMenuOptions = ColumnHeaderContextMenuOptions.None;
                  col.AllowColumnResize = false;
                  col.ColumnSort = ColumnSort.Unsortable;
                  col.CanGroupBy = false;
                  col.CellIsSelectable = false;
               }

               // The rebuild puts the fixed columns at the front of InternalColumns and connects
               // any new one.
               SyncInternalColumns();

               OnCollectionChanged(e);
            };

            return _FixedColumns;
         }
      }

      /// <summary>
      /// The property handler clears this when the focused column's visibility changes.
      /// </summary>
      public ColumnDefinition FocusedColumn { get; internal set; }

      #endregion

      #region Internal Properties



      internal bool HasFilter
      {
         // True when the collection filter is set or any Items column has a filter, whatever that
         // column's visibility; ColumnFilterMethod does the per-column visibility checks when
         // filtering.
         get { return ColumnFilter != null || this.Where(c => c.ColumnFilter != null).HasItems(); }
      }

      internal Predicate<object> ColumnFilterInternal
      {
         get { return _ColumnFilterInternal; }
         // Each call to EnsureColumnFilterInternal converts the ColumnFilterMethod method group
         // into a new delegate instance, so while any filter exists every re-evaluation passes
         // this reference check and raises ColumnFilterChanged again, telling listeners to filter
         // anew.
         private set
         {
            if (ReferenceEquals(_ColumnFilterInternal, value))
               return;

            var oldValue = _ColumnFilterInternal;
            _ColumnFilterInternal = value;

            if (ColumnFilterChanged != null)
               ColumnFilterChanged(this, new PropertyValueChangedEventArgs<Predicate<object>>(oldValue, value));
         }
      }

      internal bool IsGrouping
      {
         // Tests the backing field so that asking does not create the grouping helper.
         get { return _GroupingHelper != null && _GroupingHelper.IsGrouping; }
      }

      internal bool IsSorting
      {
         get { return _SortingHelper != null && _SortingHelper.IsSorting; }
      }

      /// <summary>
      /// Collapsed columns are left out but Hidden ones stay; the result is ordered by ColumnIndex,
      /// not by position in InternalColumns.
      /// </summary>
      internal IEnumerable<ColumnDefinition> LeftPinColumns
      {
         get
         {
            return InternalColumns
                .Where(c => c.Pin == ColumnPin.Left && c.Visibility != System.Windows.Visibility.Collapsed)
                .OrderBy(c => c.ColumnIndex);
         }
      }

      internal IEnumerable<ColumnDefinition> RightPinColumns
      {
         get
         {
            return InternalColumns
                .Where(c => c.Pin == ColumnPin.Right && c.Visibility != System.Windows.Visibility.Collapsed)
                .OrderBy(c => c.ColumnIndex);
         }
      }

      internal bool HasSorted
      {
         // Becomes true once the sort descriptions have changed at least once and stays true.
         get { return _SortingHelper != null && _SortingHelper.HasSorted; }
      }

      internal bool HasGrouped
      {
         // Becomes true once GroupedColumns has changed at least once and stays true.
         get { return _GroupingHelper != null && _GroupingHelper.HasGrouped; }
      }

      internal bool HasFixedColumns
      {
         get { return _FixedColumns != null && _FixedColumns.Count > 0; }
      }

      internal bool HasStarredColumns
      {
         get { return InternalColumns.Any(c => c.Width.IsStar); }
      }

      /// <summary>
      /// Set by UpdateStarredColumnWidths to the sum of pixel widths just given to starred columns;
      /// 0 when none received a width.
      /// </summary>
      internal double TotalStarredPixelWidth { get; private set; }

      internal SelectionMode SelectionMode { get; set; }

      internal double EffectiveVirtualizingOffset { get; set; }

      /// <summary>
      /// Created on first read and emptied on every Items change.
      /// </summary>
      internal List<Type> TargetTypes
      {
         get { return _TargetTypes ?? (_TargetTypes = new List<Type>()); }
      }

      #endregion

      #region IList<ColumnDefinition>

      /// <summary>
      /// Indexes Items, not InternalColumns, so index 0 is the first Items column even when fixed
      /// columns precede it on screen; setting an entry raises a Replace, which renumbers all
      /// columns by order.
      /// </summary>
      public ColumnDefinition this[int index]
      {
         get { return _Items[index]; }
         set { _Items[index] = value; }
      }

      public void Add(ColumnDefinition item)
      {
         _Items.Add(item);
      }

      public int IndexOf(ColumnDefinition item)
      {
         return _Items.IndexOf(item);
      }

      public int Count
      {
         get { return _Items.Count; }
      }

      public IEnumerator<ColumnDefinition> GetEnumerator()
      {
         return _Items.GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return _Items.GetEnumerator();
      }

      public void Insert(int index, ColumnDefinition item)
      {
         _Items.Insert(index, item);
      }

      public void RemoveAt(int index)
      {
         _Items.RemoveAt(index);
      }

      public void Clear()
      {
         _Items.Clear();
      }

      public bool Contains(ColumnDefinition item)
      {
         return _Items.Contains(item);
      }

      public void CopyTo(ColumnDefinition[] array, int arrayIndex)
      {
         _Items.CopyTo(array, arrayIndex);
      }

      public bool IsReadOnly
      {
         get { return false; }
      }

      /// <summary>
      /// The removal rebuilds InternalColumns, which also unhooks and disconnects the removed
      /// column.
      /// </summary>
      public bool Remove(ColumnDefinition item)
      {
         return _Items.Remove(item);
      }

      #endregion

      #region Dependency Properties

      /// <summary>
      /// Defaults to false.
      /// </summary>
      public static readonly DependencyProperty AllowColumnReorderProperty =
          DependencyProperty.Register("AllowColumnReorder", typeof(bool), typeof(ColumnDefinitionCollection), new UIPropertyMetadata(false));

      public bool AllowColumnReorder
      {
         get { return (bool)GetValue(AllowColumnReorderProperty); }
         set { SetValue(AllowColumnReorderProperty, value); }
      }

      /// <summary>
      /// AddOwner shares the property identity with ColumnDefinition, which lets
      /// EnsureInheritedProperty bind a column's property to the collection's value of the same
      /// property.
      /// </summary>
      public static readonly DependencyProperty AllowColumnResizeProperty =
          ColumnDefinition.AllowColumnResizeProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public bool AllowColumnResize
      {
         get { return (bool)GetValue(AllowColumnResizeProperty); }
         set { SetValue(AllowColumnResizeProperty, value); }
      }

      public static readonly DependencyProperty AlternationCountProperty =
          DependencyProperty.Register("AlternationCount", typeof(int), typeof(ColumnDefinitionCollection), new UIPropertyMetadata(0));

      public int AlternationCount
      {
         get { return (int)GetValue(AlternationCountProperty); }
         // SetCurrentValue changes the value without replacing a binding or style setter on it,
         // unlike the SetValue setters used by most other properties here.
         set { SetCurrentValue(AlternationCountProperty, value); }
      }

      public static readonly DependencyProperty BorderBrushProperty =
          Control.BorderBrushProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public Brush BorderBrush
      {
         get { return (Brush)GetValue(BorderBrushProperty); }
         set { SetValue(BorderBrushProperty, value); }
      }

      public static readonly DependencyProperty BorderThicknessProperty =
          Control.BorderThicknessProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public Thickness BorderThickness
      {
         get { return (Thickness)GetValue(BorderThicknessProperty); }
         set { SetValue(BorderThicknessProperty, value); }
      }

      public static readonly DependencyProperty CellPaddingProperty =
          ColumnDefinition.CellPaddingProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public Thickness CellPadding
      {
         get { return (Thickness)GetValue(CellPaddingProperty); }
         set { SetCurrentValue(CellPaddingProperty, value); }
      }

      public static readonly DependencyProperty CellStyleProperty =
          ColumnDefinition.CellStyleProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public Style CellStyle
      {
         get { return (Style)GetValue(CellStyleProperty); }
         set { SetValue(CellStyleProperty, value); }
      }

      /// <summary>
      /// Changing the collection-wide filter re-evaluates ColumnFilterInternal, which may raise
      /// ColumnFilterChanged.
      /// </summary>
      public static readonly DependencyProperty ColumnFilterProperty =
          ColumnDefinition.ColumnFilterProperty.AddOwner(
              typeof(ColumnDefinitionCollection),
              new PropertyMetadata(null, (s, e) => ((ColumnDefinitionCollection)s).EnsureColumnFilterInternal()));

      public Predicate<object> ColumnFilter
      {
         get { return (Predicate<object>)GetValue(ColumnFilterProperty); }
         set { SetCurrentValue(ColumnFilterProperty, value); }
      }

      public static readonly DependencyProperty ColumnStyleProperty =
          DependencyProperty.Register("ColumnStyle", typeof(Style), typeof(ColumnDefinitionCollection));

      public Style ColumnStyle
      {
         get { return (Style)GetValue(ColumnStyleProperty); }
         set { SetValue(ColumnStyleProperty, value); }
      }

      public static readonly DependencyProperty ColumnsPresenterStyleProperty =
          DependencyProperty.Register("ColumnsPresenterStyle", typeof(Style), typeof(ColumnDefinitionCollection));

      public Style ColumnsPresenterStyle
      {
         get { return (Style)GetValue(ColumnsPresenterStyleProperty); }
         set { SetValue(ColumnsPresenterStyleProperty, value); }
      }

      public static readonly DependencyProperty ContextMenuOptionsProperty =
          ColumnDefinition.ContextMenuOptionsProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public ColumnHeaderContextMenuOptions ContextMenuOptions
      {
         get { return (ColumnHeaderContextMenuOptions)GetValue(ContextMenuOptionsProperty); }
         set { SetCurrentValue(ContextMenuOptionsProperty, value); }
      }

      public static readonly DependencyProperty DoubleClickHeaderGridlineSizesToContentProperty =
          ColumnDefinition.DoubleClickHeaderGridlineSizesToContentProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public bool DoubleClickHeaderGridlineSizesToContent
      {
         get { return (bool)GetValue(DoubleClickHeaderGridlineSizesToContentProperty); }
         set { SetValue(DoubleClickHeaderGridlineSizesToContentProperty, value); }
      }

      public static readonly DependencyProperty GridLineBrushProperty =
          ColumnDefinition.GridLineBrushProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public Brush GridLineBrush
      {
         get { return (Brush)GetValue(GridLineBrushProperty); }
         set { SetValue(GridLineBrushProperty, value); }
      }

      public static readonly DependencyProperty GridLineWidthProperty =
          ColumnDefinition.GridLineWidthProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public double GridLineWidth
      {
         get { return (double)GetValue(GridLineWidthProperty); }
         set { SetValue(GridLineWidthProperty, value); }
      }

      public static readonly DependencyProperty HeaderBackgroundProperty =
          ColumnDefinition.HeaderBackgroundProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public Brush HeaderBackground
      {
         get { return (Brush)GetValue(HeaderBackgroundProperty); }
         set { SetValue(HeaderBackgroundProperty, value); }
      }

      public static readonly DependencyProperty HeaderBorderThicknessProperty =
          ColumnDefinition.HeaderBorderThicknessProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public Thickness HeaderBorderThickness
      {
         get { return (Thickness)GetValue(HeaderBorderThicknessProperty); }
         set { SetCurrentValue(HeaderBorderThicknessProperty, value); }
      }

      public static readonly DependencyProperty HeaderClickBehaviorProperty =
          ColumnDefinition.HeaderClickBehaviorProperty.AddOwner(
              typeof(ColumnDefinitionCollection),
              new UIPropertyMetadata((s, e) =>
              {
                 // Keeps the obsolete IsUserSortByColumnEnabled in step: true for either sort
                 // behavior, false for every other behavior.
                 ColumnHeaderClickBehavior newValue = (ColumnHeaderClickBehavior)e.NewValue;
                 if (newValue == ColumnHeaderClickBehavior.SortByColumn || newValue == ColumnHeaderClickBehavior.SortByColumnWithClear)
                    s.SetValue(IsUserSortByColumnEnabledProperty, true);
                 else
                    s.SetValue(IsUserSortByColumnEnabledProperty, false);
              }));

      public ColumnHeaderClickBehavior HeaderClickBehavior
      {
         get { return (ColumnHeaderClickBehavior)GetValue(HeaderClickBehaviorProperty); }
         set { SetCurrentValue(HeaderClickBehaviorProperty, value); }
      }

      public static readonly DependencyProperty HeaderClickModeProperty =
          ColumnDefinition.HeaderClickModeProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public ClickMode HeaderClickMode
      {
         get { return (ClickMode)GetValue(HeaderClickModeProperty); }
         set { SetCurrentValue(HeaderClickModeProperty, value); }
      }

      public static readonly DependencyProperty HorizontalAlignmentProperty =
          FrameworkElement.HorizontalAlignmentProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public System.Windows.HorizontalAlignment HorizontalAlignment
      {
         get { return (System.Windows.HorizontalAlignment)GetValue(HorizontalAlignmentProperty); }
         set { SetValue(HorizontalAlignmentProperty, value); }
      }

      public static readonly DependencyProperty HorizontalContentAlignmentProperty =
          Control.HorizontalContentAlignmentProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public System.Windows.HorizontalAlignment HorizontalContentAlignment
      {
         get { return (System.Windows.HorizontalAlignment)GetValue(HorizontalContentAlignmentProperty); }
         set { SetValue(HorizontalContentAlignmentProperty, value); }
      }

      public static readonly DependencyProperty IsContextMenuEnabledProperty =
          DependencyProperty.Register("IsContextMenuEnabled", typeof(bool), typeof(ColumnDefinitionCollection));

      public bool IsContextMenuEnabled
      {
         get { return (bool)GetValue(IsContextMenuEnabledProperty); }
         set { SetValue(IsContextMenuEnabledProperty, value); }
      }

      public static readonly DependencyProperty IsUserSortByColumnEnabledProperty =
          DependencyProperty.Register("IsUserSortByColumnEnabled", typeof(bool), typeof(ColumnDefinitionCollection),
              new UIPropertyMetadata(false, (s, e) =>
              {
                 // The reverse mapping: enabling turns Nothing (or any non-sort behavior) into
                 // SortByColumn but keeps SortByColumnWithClear; disabling turns either sort
                 // behavior into Nothing. The two callbacks stop each other because WPF raises no
                 // change when the value written equals the current one.
                 ColumnDefinitionCollection col = (ColumnDefinitionCollection)s;
                 if ((bool)e.NewValue)
                 {
                    if (col.HeaderClickBehavior != ColumnHeaderClickBehavior.SortByColumnWithClear)
                       col.HeaderClickBehavior = ColumnHeaderClickBehavior.SortByColumn;
                 }
                 else if (col.HeaderClickBehavior == ColumnHeaderClickBehavior.SortByColumn
                          || col.HeaderClickBehavior == ColumnHeaderClickBehavior.SortByColumnWithClear)
                 {
                    col.HeaderClickBehavior = ColumnHeaderClickBehavior.Nothing;
                 }
              }));

      /// <summary>
      /// Kept for callers that still use it; HeaderClickBehavior carries the same information.
      /// </summary>
      [Obsolete]
      public bool IsUserSortByColumnEnabled
      {
         get { return (bool)GetValue(IsUserSortByColumnEnabledProperty); }
         set { SetValue(IsUserSortByColumnEnabledProperty, value); }
      }

      public static readonly DependencyProperty MarginProperty =
          FrameworkElement.MarginProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public Thickness Margin
      {
         get { return (Thickness)GetValue(MarginProperty); }
         set { SetValue(MarginProperty, value); }
      }

      public static readonly DependencyProperty PaddingProperty =
          Control.PaddingProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public Thickness Padding
      {
         get { return (Thickness)GetValue(PaddingProperty); }
         set { SetValue(PaddingProperty, value); }
      }

      public static readonly DependencyProperty ShowGridLinesProperty =
          DependencyProperty.Register("ShowGridLines", typeof(bool), typeof(ColumnDefinitionCollection),
              new PropertyMetadata(true));

      /// <summary>
      /// Defaults to true; each connected column's GridLineVisibility is bound to it through a
      /// bool-to-visibility converter.
      /// </summary>
      public bool ShowGridLines
      {
         get { return (bool)GetValue(ShowGridLinesProperty); }
         set { SetValue(ShowGridLinesProperty, value); }
      }

      public static readonly DependencyProperty ShowHeaderProperty =
          ColumnDefinition.ShowHeaderProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public bool ShowHeader
      {
         get { return (bool)GetValue(ShowHeaderProperty); }
         set { SetValue(ShowHeaderProperty, value); }
      }

      public static readonly DependencyProperty VerticalContentAlignmentProperty =
          ColumnDefinition.VerticalContentAlignmentProperty.AddOwner(typeof(ColumnDefinitionCollection));

      public VerticalAlignment VerticalContentAlignment
      {
         get { return (VerticalAlignment)GetValue(VerticalContentAlignmentProperty); }
         set { SetValue(VerticalContentAlignmentProperty, value); }
      }

      #endregion

      #region Protected Methods

      protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
      {
         base.OnPropertyChanged(e);

         // Pushes a newly set collection value to the Items columns that lack their own value
         // before PropertyChanged listeners are told.
         EnsureInheritedProperties(e.Property);

         var propertyChanged = PropertyChanged;
         if (propertyChanged != null)
            propertyChanged(this, e);
      }

      protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
      {
         var collectionChanged = CollectionChanged;
         if (collectionChanged != null)
            collectionChanged(this, e);

         // Each collection change, including moves caused by ColumnIndex edits, also becomes a
         // render invalidation with no column.
         OnRenderDataInvalidated(null, ColumnRenderDataInvlidatedReason.CollectionChanged, e);
      }

      protected virtual void OnColumnPropertyChanged(ColumnDefinition column, DependencyPropertyChangedEventArgs e)
      {
         var columnPropertyChanged = ColumnPropertyChanged;
         if (columnPropertyChanged != null)
            columnPropertyChanged(column, e);
      }

      /// <summary>
      /// While suspended only the column and reason are recorded for the batched raise;
      /// originalEventArgs is not kept.
      /// </summary>
      protected virtual void OnRenderDataInvalidated(ColumnDefinition column, ColumnRenderDataInvlidatedReason reason, object originalEventArgs)
      {
         if (_RenderDataInvalidatedSuspendHelper != null)
            _RenderDataInvalidatedSuspendHelper.OnRenderDataInvalidated(column, reason);
         else
         {
            var renderDataInvalidated = RenderDataInvalidated;
            if (renderDataInvalidated != null)
               renderDataInvalidated(this, new ColumnRenderDataInvidatedEventArgs(column, reason, originalEventArgs));
         }
      }

      protected virtual void OnColumnSortChanging(ColumnSortChangingEventArgs args)
      {
         if (ColumnSortChanging != null)
            ColumnSortChanging(this, args);
      }

      protected virtual void OnSelectedColumnsChanged(NotifyCollectionChangedEventArgs args)
      {
         var selectedColumnsChanged = SelectedColumnsChanged;
         if (selectedColumnsChanged != null)
            selectedColumnsChanged(this, args);
      }

      #endregion

      #region Protected Methods

      protected virtual void EnsureInheritedProperties(ColumnDefinition columnDefinition)
      {
         // Columns are not in the visual tree, so the collection's DataContext is bound to each
         // column one-way.
         columnDefinition.Bind(DataContextProperty, this, DataContextProperty, BindingMode.OneWay);

         EnsureInheritedProperty(CellStyleProperty, ColumnDefinition.CellStyleProperty, columnDefinition);
         EnsureInheritedProperty(HeaderClickBehaviorProperty, ColumnDefinition.HeaderClickBehaviorProperty, columnDefinition);
         EnsureInheritedProperty(HeaderClickModeProperty, ColumnDefinition.HeaderClickModeProperty, columnDefinition);
         EnsureInheritedProperty(CellPaddingProperty, ColumnDefinition.CellPaddingProperty, columnDefinition);
         EnsureInheritedProperty(GridLineBrushProperty, ColumnDefinition.GridLineBrushProperty, columnDefinition);
         EnsureInheritedProperty(GridLineWidthProperty, ColumnDefinition.GridLineWidthProperty, columnDefinition);
         EnsureInheritedProperty(ShowHeaderProperty, ColumnDefinition.ShowHeaderProperty, columnDefinition);
         EnsureInheritedProperty(HorizontalContentAlignmentProperty, ColumnDefinition.HorizontalContentAlignmentProperty, columnDefinition);
         // The collection has one horizontal and one vertical content alignment, and each feeds
         // both the header alignment and the cell alignment of a column.
         EnsureInheritedProperty(HorizontalContentAlignmentProperty, ColumnDefinition.CellHorizontalContentAlignmentProperty, columnDefinition);
         EnsureInheritedProperty(VerticalContentAlignmentProperty, ColumnDefinition.VerticalContentAlignmentProperty, columnDefinition);
         EnsureInheritedProperty(VerticalContentAlignmentProperty, ColumnDefinition.CellVerticalContentAlignmentProperty, columnDefinition);
         EnsureInheritedProperty(AllowColumnResizeProperty, ColumnDefinition.AllowColumnResizeProperty, columnDefinition);
         EnsureInheritedProperty(ContextMenuOptionsProperty, ColumnDefinition.ContextMenuOptionsProperty, columnDefinition);
         EnsureInheritedProperty(DoubleClickHeaderGridlineSizesToContentProperty, ColumnDefinition.DoubleClickHeaderGridlineSizesToContentProperty, columnDefinition);

         // The error template is copied as a value, not bound, and only when the column has none
         // and the collection has one.
         if (Validation.ErrorTemplateProperty.IsUnsetValue(columnDefinition, true) && !Validation.ErrorTemplateProperty.IsUnsetValue(this, true))
            Validation.SetErrorTemplate(columnDefinition, Validation.GetErrorTemplate(this));

         // Runs at connect time for each column placed in InternalColumns.
         EnsureColumnGridLineVisibility(columnDefinition);
      }

      /// <summary>
      /// Unlike the other inherited properties, this binding is made without first checking whether
      /// the column already has a value.
      /// </summary>
      internal void EnsureColumnGridLineVisibility(ColumnDefinition columnDefinition)
      {
         columnDefinition.Bind(ColumnDefinition.GridLineVisibilityProperty, 
             this, 
             ShowGridLinesProperty,
             BindingMode.OneWay, ValueConverterBase<BooleanToVisibilityConverter>.Default);
      }

      #endregion

      #region Internal Methods

      /// <summary>
      /// Called with the space for the columns; the viewport change is applied against a pending
      /// adjustment, e.g. a pending 40 with a viewport that grows by 15 becomes 25. Returns whether
      /// any starred column received a width.
      /// </summary>
      internal bool UpdateStarredColumnWidths(double availableWidth, double availableWidthChange, double viewportWidth, double viewportWidthChange, bool reset)
      {
         _AvailableWidthAdjustment.AvailableWidth = viewportWidth;
         if (_AvailableWidthAdjustment.Adjustment.HasValue)
            _AvailableWidthAdjustment.UpdateAdjustment(-viewportWidthChange);

         double totalStarredWidth;
         var result = StarredColumnPixelWidthHelper.UpdateStarredWidths(this, availableWidth, availableWidthChange, reset, out totalStarredWidth);

         TotalStarredPixelWidth = totalStarredWidth;

         return result;
      }

      /// <summary>
      /// Searches Items only and returns the first column whose BindingMemberPath, or failing that
      /// Binding.Path, equals the given path; null when none matches.
      /// </summary>
      internal ColumnDefinition FindColumnFromBindingPath(string path)
      {
         foreach (var col in this)
         {
            if (GetColumnBindingPath(col) == path)
               return col;
         }
         return null;
      }

      internal ColumnDefinition GetGroupedColumn(int level)
      {
         // level is a zero-based position in GroupedColumns, so level 0 is the outermost grouping
         // column; null past the end.
         return GroupedColumns.Count <= level ? null : GroupedColumns[level];
      }

      internal void UpdateColumnSort(ColumnDefinition changingColumn, ColumnSort sort)
      {
         // Contains checks Items, so a column that sits only in FixedColumns fails here.
         if (!Contains(changingColumn))
            throw new InvalidOperationException("The column is not a member of the collection.");

         var changingEventArgs = new ColumnSortChangingEventArgs(changingColumn);
         // Listeners get the chance to cancel before any column or sort description changes.
         OnColumnSortChanging(changingEventArgs);
         if (changingEventArgs.Cancel)
            return;

         SortingHelper.UpdateColumnSort(changingColumn, sort);
      }

      internal void UpdateColumnSort(ColumnDefinition changingColumn, ListSortDirection direction, bool clear)
      {
         if (!Contains(changingColumn))
            throw new InvalidOperationException("The column is not a member of the collection.");

         ColumnSort sort;
         // With clear set the column is unsorted whatever direction was passed.
         if (clear)
            sort = ColumnSort.None;
         else
            sort = direction == ListSortDirection.Ascending ? ColumnSort.Ascending : ColumnSort.Descending;

         UpdateColumnSort(changingColumn, sort);
      }

      internal IDisposable SuspendRenderDataInvalidated(bool surpress = false)
      {
         // Only the outermost call creates a scope; nested calls return null, which a using
         // statement accepts, so the batched raise happens once when the outer scope is disposed.
         // Passing true discards everything collected.
         return _RenderDataInvalidatedSuspendHelper == null
                   ? (_RenderDataInvalidatedSuspendHelper = new RenderDataInvalidatedSuspendHelper(this, surpress))
                   : null;
      }

      #endregion

      #region Event Handling

      /// <summary>
      /// Cache behind PinOrderedColumns; null means it is rebuilt on next read.
      /// </summary>
      private IList<ColumnDefinition> _PinOrderedColumns;

      private void ResetPinOrderedColumns()
      {
         _PinOrderedColumns = null;
      }

      private void HandleColumnDefinitionPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         // Each branch picks a render reason; IsSelected only raises SelectedColumnsChanged and
         // causes no render invalidation.
         var col = (ColumnDefinition)sender;

         var reason = ColumnRenderDataInvlidatedReason.None;
         if (e.Property == ColumnDefinition.IsSelectedProperty)
            OnSelectedColumnsChanged(new NotifyCollectionChangedEventArgs(col.IsSelected ? NotifyCollectionChangedAction.Add : NotifyCollectionChangedAction.Remove, col));
         else if (e.Property == ColumnDefinition.PixelWidthProperty)
            reason = ColumnRenderDataInvlidatedReason.ColumnPixelWidthChanged;
         else if (e.Property == ColumnDefinition.SortPriorityLevelProperty)
         {
            // The sorting helper returns false when the change came from its own update pass,
            // which avoids a second invalidation for one user action.
            if (SortingHelper.OnColumnSortPriorityLevelChanged(col))
               reason = ColumnRenderDataInvlidatedReason.ColumnSortPriorityLevel;
         }
         else if (e.Property == ColumnDefinition.ColumnSortProperty)
         {
            if (SortingHelper.OnColumnSortChanged(col))
               reason = ColumnRenderDataInvlidatedReason.ColumnSort;
         }
         else if (e.Property == ColumnDefinition.PinProperty)
         {
            // Fixed columns follow the left pinning of the Items columns; setting their Pin
            // re-enters this handler, but the second pass writes the same values and so stops.
            EnsureFixedColumnPinning();
            ResetPinOrderedColumns();
            reason = ColumnRenderDataInvlidatedReason.ColumnPinChanged;
         }
         else if (e.Property == ColumnDefinition.GroupByLevelProperty)
         {
            GroupingHelper.OnColumnGroupByLevelChanged(col);
            reason = ColumnRenderDataInvlidatedReason.ColumnGroupByLevel;
         }
         else if (e.Property == ColumnDefinition.ColumnFilterProperty)
         {
            EnsureColumnFilterInternal();
            reason = ColumnRenderDataInvlidatedReason.ColumnFilter;
         }
         else if (e.Property == ColumnDefinition.ColumnIndexProperty)
         {
            // The old and new indexes come from the change itself, which MoveColumn ignores while
            // a renumbering pass is running.
            MoveColumn(col, (int)e.OldValue, (int)e.NewValue);
            reason = ColumnRenderDataInvlidatedReason.ColumnIndex;
         }
         else if (e.Property == ColumnDefinition.VisibilityProperty)
         {
            // Focus is dropped whenever the focused column is shown or hidden.
            if (FocusedColumn == col)
               FocusedColumn = null;
            
            // Starred columns absorb or give up width so the row keeps its overall size.
            StarredColumnPixelWidthHelper.HandleColumnVisibilityChanged(this, col, _AvailableWidthAdjustment);
            reason = ColumnRenderDataInvlidatedReason.ColumnVisibility;
         }
         else if (e.Property == ColumnDefinition.IsColumnVirtualizedProperty)
            reason = ColumnRenderDataInvlidatedReason.ColumnIsVirtualizedChanged;

         if (reason != ColumnRenderDataInvlidatedReason.None)
            OnRenderDataInvalidated(col, reason, e);

         // Raised for every column property, including those that picked no render reason.
         OnColumnPropertyChanged(col, e);
      }

      #endregion

      #region Private Methods

      /// <summary>
      /// Builds left pins, then unpinned, then right pins, each group keeping InternalColumns
      /// order. For [A Left, B None, C Right, D Left, E None]: A at 0, B at 1, C appended, D at 1
      /// pushing B, E at 3, giving [A, D, B, E, C]. leftIndex counts left pins and
      /// fixedPinnedColumnCount counts unpinned columns placed so far.
      /// </summary>
      private IList<ColumnDefinition> GetPinOrderedColumns()
      {
         // Without pins the stored list is InternalColumns itself, so later changes to it show
         // through.
         if (!HasPinnedColumns)
            return InternalColumns;

         var pinOrderedColumns = new List<ColumnDefinition>(InternalColumns.Count);
         var leftIndex = 0;
         var fixedPinnedColumnCount = 0;

         foreach (var col in InternalColumns)
         {
            if (col.Pin == ColumnPin.NotPinned)
               pinOrderedColumns.Insert(leftIndex + fixedPinnedColumnCount++, col);
            else if (col.Pin == ColumnPin.Left)
               pinOrderedColumns.Insert(leftIndex++, col);
            else
               pinOrderedColumns.Add(col);
         }

         return pinOrderedColumns;
      }

      private ColumnGroupingHelper GroupingHelper
      {
         // Created on first use; IsGrouping and HasGrouped read the field so that asking does not
         // create it.
         get { return _GroupingHelper ?? (_GroupingHelper = new ColumnGroupingHelper(this)); }
      }

      private ColumnSortingHelper SortingHelper
      {
         // Created on first use; IsSorting and HasSorted read the field so that asking does not
         // create it.
         get { return _SortingHelper ?? (_SortingHelper = new ColumnSortingHelper(this)); }
      }

      /// <summary>
      /// Undoes EnsureConnected; called for columns dropped from InternalColumns and for columns
      /// taken over by another collection.
      /// </summary>
      private void DisconnectColumnDefinition(ColumnDefinition column)
      {
         column.PropertyChanged -= HandleColumnDefinitionPropertyChanged;
         RemoveLogicalChild(column);
      }

      /// <summary>
      /// A column is connected to one collection at a time; if its ParentCollection is another
      /// collection, that one unhooks it first, and nothing is done when it already points here.
      /// </summary>
      private void EnsureConnected(ColumnDefinition column)
      {
         if (column.ParentCollection == this)
            return;

         if (column.ParentCollection != null)
            column.ParentCollection.DisconnectColumnDefinition(column);

         column.PropertyChanged += HandleColumnDefinitionPropertyChanged;
         AddLogicalChild(column);

         // Inherited values are bound as part of connecting, so a column picks up the collection's
         // styling as soon as it is placed.
         EnsureInheritedProperties(column);
      }

      private void EnsureColumnFilterInternal()
      {
         // The delegate is installed only while some filter exists, so with no filters
         // ColumnFilterInternal is null.
         ColumnFilterInternal = HasFilter ? ColumnFilterMethod : (Predicate<object>)null;
      }

      private bool ColumnFilterMethod(object item)
      {
         // An item passes only if the collection filter accepts it and every applicable column
         // filter accepts that column's value for it.
         if (ColumnFilter != null && !ColumnFilter(item))
            return false;

         foreach (var col in InternalColumns)
         {
            // Columns without a binding, virtualized columns and columns that are not Visible do
            // not filter; InternalColumns is walked, so fixed columns count too.
            if (col.Binding == null || col.IsColumnVirtualized || col.Visibility != System.Windows.Visibility.Visible)
               continue;

            var filter = col.ColumnFilter;
            if (filter == null)
               continue;

            // The value tested is read from the item through BindingMemberPath, or the binding's
            // path when that is empty; a column with neither is skipped.
            var propertyPath = col.BindingMemberPath;
            if (string.IsNullOrEmpty(propertyPath) && col.Binding.Path != null)
               propertyPath = col.Binding.Path.Path;

            if (string.IsNullOrEmpty(propertyPath))
               continue;

            if (!filter(item.GetPropertyValue(propertyPath)))
               return false;
         }

         return true;
      }

      private void EnsureFixedColumnPinning()
      {
         if (!HasFixedColumns)
            return;

         // Any Items column pinned left makes the fixed columns pin left as well, so they stay at
         // the far left; otherwise they are unpinned.
         var pinLeft = _Items.Where(c => c.Pin == ColumnPin.Left).HasItems();

         foreach (var col in FixedColumns)
            col.Pin = (pinLeft ? ColumnPin.Left : ColumnPin.NotPinned);
      }

      /// <summary>
      /// BindingMemberPath wins; the binding's path is the fallback, and the result can be null or
      /// empty when neither is set.
      /// </summary>
      private static string GetColumnBindingPath(ColumnDefinition column)
      {
         var binding = column.BindingMemberPath;
         if (string.IsNullOrEmpty(binding) && column.Binding != null && column.Binding.Path != null)
            binding = column.Binding.Path.Path;

         return binding;
      }

      private void SyncInternalColumns()
      {
         // Pin order depends on InternalColumns, so the cache is dropped before it changes.
         ResetPinOrderedColumns();

         // Rebuilds InternalColumns in place by moving, inserting and trimming, so unchanged
         // columns are not removed and re-added. With FixedColumns [F] and Items [A at index 1, B
         // at index 0] the result is [F, B, A].
         var index = 0;
         var fixedColumns = HasFixedColumns ? FixedColumns : null;
         if (fixedColumns != null)
         {
            for (; index < fixedColumns.Count; index++)
               PlaceInternalColumn(index, fixedColumns[index]);
         }

         var hasPinnedColumns = false;
         foreach (var col in this.OrderBy(c => c.ColumnIndex))
         {
            // A column that is in both lists is placed once, among the fixed columns.
            if (fixedColumns != null && fixedColumns.Contains(col))
               continue; // fixed columns go at the beginning

            PlaceInternalColumn(index++, col);
            // Only left pins of non-fixed columns decide how the fixed columns are pinned below.
            hasPinnedColumns |= col.Pin == ColumnPin.Left;
         }

         if (fixedColumns != null)
         {
            foreach (var col in fixedColumns)
               col.Pin = hasPinnedColumns ? ColumnPin.Left : ColumnPin.NotPinned;
         }

         // After placement, positions 0 to index-1 hold exactly the placed columns, so anything
         // beyond them belongs to neither list anymore.
         var extraCols = InternalColumns.Count - index;
         if (extraCols > 0)
         {
            ColumnDefinition[] colsToRemove = new ColumnDefinition[extraCols];
            for (var i = 0; i < extraCols; i++)
            {
               colsToRemove[i] = InternalColumns[index];
               InternalColumns.RemoveAt(index);
            }

            // Columns are removed from InternalColumns before they are disconnected.
            foreach (var col in colsToRemove)
               DisconnectColumnDefinition(col);
         }
      }

      private void PlaceInternalColumn(int index, ColumnDefinition col)
      {
         // A new column is connected before it is inserted, so its handler and inherited bindings
         // are in place when InternalColumns listeners see it.
         var existingIndex = InternalColumns.IndexOf(col);
         if (existingIndex < 0)
         {
            EnsureConnected(col);
            InternalColumns.Insert(index, col);
         }
         else if (existingIndex != index)
            InternalColumns.Move(col, index);
      }

      private void MoveColumn(ColumnDefinition column, int oldIndex, int newIndex)
      {
         // Changes made by a renumbering pass, and no-op changes, are ignored.
         if (_UpdatingColumnIndexes || oldIndex == newIndex)
            return;

         EnsureColumnIndexes(column);
         SyncInternalColumns();

         // Announces the move with the column's new and old indexes after InternalColumns is
         // already rebuilt.
         OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, column, newIndex, oldIndex));
      }

      private void EnsureColumnIndexes(ColumnDefinition changedColumn)
      {
         // Renumbers Items to 0..n-1 in ColumnIndex order while the changed column keeps its
         // index. Example: A0, B1, C2, D3 and C set to 0; ordered A0, C0, B1, D3; A hits the taken
         // slot 0 and becomes 1, C is skipped, B becomes 2, D stays 3, giving C0, A1, B2, D3.
         if (Count == 0 || _UpdatingColumnIndexes)
            return;

         _UpdatingColumnIndexes = true;

         // Negative indexes sort last, so a column added with -1 to three others gets index 3.
         Func<ColumnDefinition, int> getEffectiveIndex = c =>
         {
            var index = c.ColumnIndex;
            return index < 0 ? int.MaxValue : index;
         };

         // With no changed column, or one whose index is negative, no slot is reserved and columns
         // are simply numbered by order.
         var changedIndex = changedColumn != null ? changedColumn.ColumnIndex : -1;

         var counter = -1;
         // The order is copied first because the loop rewrites ColumnIndex, the key it is sorted
         // by.
         foreach (var col in this.OrderBy(getEffectiveIndex).ToArray())
         {
            counter++;

            if (changedIndex >= 0)
            {
               if (col == changedColumn)
               {
                  // The changed column takes no slot in this pass, so the slot it would have
                  // taken is handed back to the next column.
                  counter--;

                  continue;
               }
               // The changed column's slot is skipped so the column that reaches it moves up by
               // one.
               if (counter == changedIndex)
                  counter++;
            }

            // Writing only changed values limits the property events raised; each re-enters the
            // handler but MoveColumn returns because the flag is set.
            if (col.ColumnIndex != counter)
               col.ColumnIndex = counter;
         }

         _UpdatingColumnIndexes = false;
      }

      #endregion

      #region EnsureInheritedProperties

      private void EnsureInheritedProperties(DependencyProperty collectionProperty)
      {
         // Maps a changed collection property to the column property that follows it; properties
         // with no entry are not pushed to columns.
         DependencyProperty defProperty = null;

         if (collectionProperty == CellStyleProperty) defProperty = ColumnDefinition.CellStyleProperty;
         else if (collectionProperty == HeaderClickBehaviorProperty) defProperty = ColumnDefinition.HeaderClickBehaviorProperty;
         else if (collectionProperty == HeaderClickModeProperty) defProperty = ColumnDefinition.HeaderClickModeProperty;
         else if (collectionProperty == CellPaddingProperty) defProperty = ColumnDefinition.CellPaddingProperty;
         else if (collectionProperty == GridLineBrushProperty) defProperty = ColumnDefinition.GridLineBrushProperty;
         else if (collectionProperty == GridLineWidthProperty) defProperty = ColumnDefinition.GridLineWidthProperty;
         else if (collectionProperty == ShowHeaderProperty) defProperty = ColumnDefinition.ShowHeaderProperty;
         else if (collectionProperty == HorizontalContentAlignmentProperty) defProperty = ColumnDefinition.HorizontalContentAlignmentProperty;
         else if (collectionProperty == VerticalContentAlignmentProperty) defProperty = ColumnDefinition.VerticalContentAlignmentProperty;
         else if (collectionProperty == AllowColumnResizeProperty) defProperty = ColumnDefinition.AllowColumnResizeProperty;
         else if (collectionProperty == DoubleClickHeaderGridlineSizesToContentProperty) defProperty = ColumnDefinition.DoubleClickHeaderGridlineSizesToContentProperty;

         if (defProperty == null)
            return;

         // Only Items columns are updated here.
         foreach (var col in this)
            EnsureInheritedProperty(collectionProperty, defProperty, col);
      }

      private void EnsureInheritedProperty(DependencyProperty collectionProperty, DependencyProperty definitionProperty, ColumnDefinition definition)
      {
         // A binding is made only when the column has no value of its own and the collection has
         // one; after that the column follows the collection one-way.
         if (definitionProperty.IsUnsetValue(definition, true) && !collectionProperty.IsUnsetValue(this, true))
            definition.Bind(definitionProperty, this, collectionProperty, BindingMode.OneWay);
      }

      #endregion

      private ColumnGroupingHelper _GroupingHelper;
      private ColumnSortingHelper _SortingHelper;
      private List<Type> _TargetTypes;

      #region Nested Class ColumnGroupingHelper

      /// <summary>
      /// Keeps three views of grouping in step: each column's GroupByLevel (1-based, 0 for not
      /// grouped), GroupedColumns (position is level minus one) and GroupDescriptions. _Updating
      /// stops the sync methods from re-entering each other through the events their own writes
      /// raise.
      /// </summary>
      private class ColumnGroupingHelper
      {
         private bool _Updating;
         private readonly ColumnDefinitionCollection _Columns;

         private DeferableObservableCollection<GroupDescription> _GroupDescriptions;
         private DeferableObservableCollection<ColumnDefinition> _GroupedColumns;

         public ColumnGroupingHelper(ColumnDefinitionCollection columns)
         {
            _Columns = columns;
         }

         public bool IsGrouping
         {
            get { return _GroupedColumns != null && _GroupedColumns.Count > 0; }
         }

         public bool HasGrouped { get; private set; }

         public DeferableObservableCollection<ColumnDefinition> GroupedColumns
         {
            get
            {
               if (_GroupedColumns != null)
                  return _GroupedColumns;

               _GroupedColumns = new DeferableObservableCollection<ColumnDefinition>();
               _GroupedColumns.CollectionChanged += (s, e) =>
               {
                  // Set even for changes this helper makes itself.
                  HasGrouped = true;
                  if (_Updating)
                     return;

                  // Queued on the dispatcher at Send priority, so it runs after this event returns
                  // rather than inside it; for an Add the new position is passed so a copy
                  // elsewhere in the list can be removed.
                  _Columns.Dispatcher.BeginInvoke(DispatcherPriority.Send, (Action)(() => { SyncGroupByLevelsWithGroupedColumns(e.Action == NotifyCollectionChangedAction.Add ? e.NewStartingIndex : -1); }));
               };

               return _GroupedColumns;
            }
         }

         public DeferableObservableCollection<GroupDescription> GroupDescriptions
         {
            get
            {
               if (_GroupDescriptions != null)
                  return _GroupDescriptions;

               _GroupDescriptions = new DeferableObservableCollection<GroupDescription>();
               _GroupDescriptions.CollectionChanged += (s, e) =>
               {
                  // Outside a helper update this re-derives levels from the descriptions; the
                  // auto-size reset and forwarding happen for every change, including the helper's
                  // own.
                  SyncGroupByLevelsWithGroupDescriptions();

                  var firstColumn = _Columns.InternalColumns.FirstOrDefault();
                  if (firstColumn != null)
                     firstColumn.ResetAutoSizing(false, false);

                  var groupingChanged = _Columns.ColumnGroupingChanged;
                  if (groupingChanged != null)
                     groupingChanged(s, e);
               };

               return _GroupDescriptions;
            }
         }

         public void OnColumnGroupByLevelChanged(ColumnDefinition col)
         {
            UpdateGroupByLevels(col);
         }

         /// <summary>
         /// Renumbers grouped columns to 1..n around the changed column's new level. Example: A1,
         /// B2, C3 and C set to 1: ordered A1, C1, B2; A hits the taken level 1 and becomes 2, C is
         /// skipped, B becomes 3. Setting a column to 0 closes the gap: B set to 0 leaves A1, C2.
         /// With A1 and B2, C set to 5 ends as 3.
         /// </summary>
         private void UpdateGroupByLevels(ColumnDefinition changedColumn)
         {
            if (_Updating)
               return;

            _Updating = true;

            var changedIndex = changedColumn != null ? changedColumn.GroupByLevel : -1;

            var counter = 0;
            // Only columns with a positive level take part, and the list is copied because the
            // loop rewrites GroupByLevel.
            foreach (var col in _Columns.Where(c => c.GroupByLevel > 0).OrderBy(c => c.GroupByLevel).ToArray())
            {
               counter++;

               var prevGroupByLevel = col.GroupByLevel;

               if (col == changedColumn)
               {
                  counter--;
                  continue;
               }

               if (counter == changedIndex)
                  counter++;

               if (prevGroupByLevel != counter)
                  col.GroupByLevel = counter;
            }

            // A level past the end is not kept: the changed column then takes the last level, so
            // the levels stay 1..n.
            if (changedColumn != null && changedIndex > counter + 1)
               changedColumn.GroupByLevel = counter + 1;

            // The flag is cleared first because each sync method returns at once while it is set.
            _Updating = false;

            SyncGroupedColumnsWithGroupByLevels();
            SyncGroupDescriptionsWithGroupByLevels();
         }

         /// <summary>
         /// Levels follow the order of property descriptions that match an Items column by binding
         /// path; other descriptions are skipped and use no level, and every column left unmatched
         /// gets level 0.
         /// </summary>
         private void SyncGroupByLevelsWithGroupDescriptions()
         {
            if (_Updating)
               return;

            _Updating = true;

            var columnsWithoutGroup = _Columns.ToList();
            var count = 0;
            ColumnDefinition col;
            foreach (var groupDesc in GroupDescriptions)
            {
               var propertyGroup = groupDesc as PropertyGroupDescription;
               if (propertyGroup == null)
                  continue;

               col = _Columns.FirstOrDefault(c => GetColumnBindingPath(c) == propertyGroup.PropertyName);

               if (col == null)
                  continue;

               columnsWithoutGroup.Remove(col);
               // ++count makes the first matched description level 1.
               col.GroupByLevel = ++count;
            }

            foreach (var extraCol in columnsWithoutGroup)
               extraCol.GroupByLevel = 0;

            _Updating = false;

            // GroupDescriptions are the source here, so only GroupedColumns is brought in line.
            SyncGroupedColumnsWithGroupByLevels();
         }

         private void SyncGroupByLevelsWithGroupedColumns(int newItemIndex)
         {
            if (_Updating)
               return;

            _Updating = true;

            // After an Add, an older copy of the same column is removed, so adding an already
            // grouped column moves it. Example: [A, B] plus A at the end gives [A, B, A], the copy
            // at 0 is removed and the result is [B, A].
            if (newItemIndex >= 0)
            {
               using (GroupedColumns.DeferCollectionChanged())
               {
                  var item = GroupedColumns[newItemIndex];
                  for (int i = 0; i < GroupedColumns.Count; i++)
                  {
                     if (i != newItemIndex && GroupedColumns[i] == item)
                     {
                        GroupedColumns.RemoveAt(i);
                        break;
                     }
                  }
               }
            }

            // IndexOf returns -1 for columns not in the list, which gives them level 0.
            foreach (var col in _Columns)
            {
               var index = GroupedColumns.IndexOf(col);
               col.GroupByLevel = index + 1;
            }

            _Updating = false;

            SyncGroupDescriptionsWithGroupByLevels();
         }

         /// <summary>
         /// Columns are visited by ascending level, so ungrouped ones (level 0) are removed first
         /// and grouped ones are then moved or inserted at level minus one; when that position is
         /// past the end the column is appended.
         /// </summary>
         private void SyncGroupedColumnsWithGroupByLevels()
         {
            if (_Updating)
               return;

            _Updating = true;

            using (GroupedColumns.DeferCollectionChanged())
            {
               foreach (var col in _Columns.OrderBy(c => c.GroupByLevel))
               {
                  var index = col.GroupByLevel - 1;
                  if (index >= 0)
                  {
                     if (GroupedColumns.Contains(col))
                     {
                        var currIndex = GroupedColumns.IndexOf(col);
                        if (currIndex != index)
                           GroupedColumns.Move(currIndex, index);
                     }
                     else if (GroupedColumns.Count >= index)
                        GroupedColumns.Insert(index, col);
                     else
                        GroupedColumns.Add(col);
                  }
                  else if (GroupedColumns.Contains(col))
                     GroupedColumns.Remove(col);
               }
            }

            _Updating = false;
         }

         /// <summary>
         /// Rebuilds the property descriptions from columns that have a level and CanGroupBy,
         /// keeping descriptions of other types in place and counting them in
         /// staticDescriptionCount. Example: [Custom, City] with Name at level 1: Custom is
         /// skipped, Name is inserted after it and the trailing City is removed, leaving [Custom,
         /// Name].
         /// </summary>
         private void SyncGroupDescriptionsWithGroupByLevels()
         {
            if (_Updating)
               return;

            _Updating = true;

            using (GroupDescriptions.DeferCollectionChanged())
            {
               int staticDescriptionCount = 0;
               var cols = _Columns.Where(c => c.GroupByLevel > 0 && c.CanGroupBy).OrderBy(c => c.GroupByLevel).ToArray();

               for (int index = 0; index < cols.Length; index++)
               {
                  var col = cols[index];
                  var path = GetColumnBindingPath(col);

                  PropertyGroupDescription desc = null;
                  if (GroupDescriptions.Count > index + staticDescriptionCount)
                  {
                     desc = GroupDescriptions[index + staticDescriptionCount] as PropertyGroupDescription;
                     // A description of another type is stepped over, and the same column is then
                     // inserted just after it.
                     if (desc == null)
                        staticDescriptionCount++;
                     else if (desc.PropertyName != path)
                        desc = null;
                  }

                  if (desc == null)
                     GroupDescriptions.Insert(index + staticDescriptionCount, new PropertyGroupDescription(path));
               }

               // Any descriptions past the last one placed belong to no grouped column and are
               // removed from the end.
               if (GroupDescriptions.Count > cols.Length + staticDescriptionCount)
               {
                  for (var i = GroupDescriptions.Count - 1; i >= cols.Length + staticDescriptionCount; i--)
                     GroupDescriptions.RemoveAt(i);
               }
            }

            _Updating = false;
         }
      }

      #endregion

      #region Nested Class ColumnSortingHelper

      /// <summary>
      /// Keeps each column's ColumnSort and SortPriorityLevel in step with SortDescriptions.
      /// _UpdatingFlag is 0 when idle, 1 during a sync between columns and descriptions, and 2
      /// inside UpdateColumnSort; the column handlers and the description handler use it to tell
      /// their own writes from outside ones.
      /// </summary>
      private class ColumnSortingHelper
      {
         private int _UpdatingFlag;
         private readonly ColumnDefinitionCollection _Columns;
         private DeferableSortDescriptionCollection _SortDescriptions;

         public ColumnSortingHelper(ColumnDefinitionCollection columns)
         {
            _Columns = columns;
         }

         public DeferableSortDescriptionCollection SortDescriptions
         {
            get
            {
               if (_SortDescriptions != null)
                  return _SortDescriptions;

               _SortDescriptions = new DeferableSortDescriptionCollection();
               _SortDescriptions.CollectionChanged += (s, e) =>
               {
                  // Set for every change, including those this helper makes.
                  HasSorted = true;

                  // Only outside changes (flag 0) are copied back to the columns; changes made by
                  // UpdateSortDescriptions happen with the flag at 1 or 2 and are only forwarded.
                  if (_UpdatingFlag == 0)
                  {
                     _UpdatingFlag = 1;
                     UpdateColumnSortsFromSortDescriptions();
                     _UpdatingFlag = 0;
                  }

                  var handler = _Columns.ColumnSortChanged;
                  if (handler != null)
                     handler(s, e);
               };

               return _SortDescriptions;
            }
         }

         public bool HasSorted { get; private set; }

         public bool IsSorting
         {
            get { return _SortDescriptions != null && _SortDescriptions.Count > 0; }
         }

         /// <summary>
         /// Sorting a column gives it priority 1 and pushes the others down. Example: A ascending
         /// at priority 1, then B set to Descending: B gets 1, A becomes 2, and when ColumnSort is
         /// written the handler rebuilds descriptions as [B descending, A ascending]. Unsorting
         /// gives priority 0 and closes the gap.
         /// </summary>
         internal void UpdateColumnSort(ColumnDefinition changingColumn, ColumnSort sort)
         {
            if (changingColumn.ColumnSort == sort)
               return;

            _UpdatingFlag = 2;

            var sortPriority = sort == ColumnSort.None || sort == ColumnSort.Unsortable ? 0 : 1;

            var prevSortPriority = changingColumn.SortPriorityLevel;
            if (prevSortPriority != sortPriority)
            {
               changingColumn.SortPriorityLevel = sortPriority;
               AdjustSortPriorities(changingColumn);
            }

            // Written after the priorities, so the ColumnSort handler (seeing flag 2) rebuilds
            // descriptions from final priorities without adjusting them again.
            changingColumn.ColumnSort = sort;

            _UpdatingFlag = 0;
         }

         internal bool OnColumnSortChanged(ColumnDefinition column)
         {
            // A write made while copying from descriptions needs no rebuild, and false tells the
            // caller to skip invalidation.
            if (_UpdatingFlag == 1)
               return false;

            // An outside ColumnSort change also fixes the priority: unsorted columns get 0 and
            // newly sorted ones get 1, with the others renumbered around them.
            if (_UpdatingFlag == 0)
            {
               _UpdatingFlag = 1;

               var sort = column.ColumnSort;
               var sortPriority = column.SortPriorityLevel;

               if (sort == ColumnSort.None || sort == ColumnSort.Unsortable)
               {
                  if (sortPriority != 0)
                  {
                     column.SortPriorityLevel = 0;
                     AdjustSortPriorities(column);
                  }
               }
               else
               {
                  if (sortPriority == 0)
                  {
                     column.SortPriorityLevel = 1;
                     AdjustSortPriorities(column);
                  }
               }
            }

            UpdateSortDescriptions();

            // Under flag 2 the flag is left for UpdateColumnSort to clear.
            if (_UpdatingFlag == 1)
               _UpdatingFlag = 0;

            return true;
         }

         internal bool OnColumnSortPriorityLevelChanged(ColumnDefinition column)
         {
            // Priority writes made by this helper's own passes return false so they cause no
            // rebuild or invalidation.
            if (_UpdatingFlag != 0)
               return false;

            _UpdatingFlag = 1;

            AdjustSortPriorities(column);
            UpdateSortDescriptions();

            _UpdatingFlag = 0;
            return true;
         }

         private void AdjustSortPriorities(ColumnDefinition changedColumn)
         {
            // Renumbers the other columns with a positive priority to 1.., skipping the changed
            // column's level, then sets any priority above MaximumSortPriorityLevel to 0. Example
            // with the maximum at 3: A1, B2, C3 and D set to 1 gives A2, B3, C4, and C then gets 0
            // and drops out of the sort descriptions.
            var changedIndex = changedColumn.SortPriorityLevel;

            var sort = _Columns.OrderBy(c => c.SortPriorityLevel);

            var counter = 0;
            foreach (var col in sort)
            {
               if (col == changedColumn)
                  continue;

               var priority = col.SortPriorityLevel;
               // When the changed column's level is 0 no slot is skipped, because counter starts
               // at 1, so the others close ranks.
               if (priority == 0)
                  continue;

               counter++;

               if (counter == changedIndex)
                  counter++;

               col.SortPriorityLevel = counter;
            }

            var extra = _Columns.Where(c => c.SortPriorityLevel > _Columns.MaximumSortPriorityLevel).ToArray();
            foreach (var col in extra)
               col.SortPriorityLevel = 0;
         }

         private void UpdateSortDescriptions()
         {
            // Sorted columns are walked by priority, and their descriptions are made to sit at
            // positions 0, 1, 2… in the same order. Example: [Name ascending, City descending]
            // with City at priority 1 and Name at 2: City is removed and inserted at 0, Name
            // already sits at 1 with the right direction and stays.
            var sort = _Columns.Where(c => c.SortPriorityLevel > 0).OrderBy(c => c.SortPriorityLevel);
            var index = -1;

            var sortDesc = SortDescriptions;
            using (sortDesc.DeferCollectionChanged())
            {
               foreach (var col in sort)
               {
                  var sortType = col.ColumnSort;
                  if (sortType == ColumnSort.Unsortable || sortType == ColumnSort.None)
                     continue;

                  index++;

                  var pname = col.GetPropertyNameForSortDescription();
                  var dir = sortType == ColumnSort.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending;

                  var desc = sortDesc.SingleOrDefault(d => d.PropertyName == pname);
                  // SortDescription is a struct, so when no description matches, SingleOrDefault
                  // returns a default one whose PropertyName is null.
                  var descIndex = desc.PropertyName == null ? -1 : sortDesc.IndexOf(desc);

                  if (descIndex != index || desc.Direction != dir)
                  {
                     // A description found at the wrong position or with the wrong direction is
                     // removed and replaced; when none was found the default struct is filled in.
                     if (descIndex >= 0)
                     {
                        sortDesc.Remove(desc);
                        desc = new SortDescription(pname, dir);
                     }
                     else
                     {
                        desc.PropertyName = pname;
                        desc.Direction = dir;
                     }

                     try
                     {
                        // Appending covers positions at or past the end; otherwise the entry is
                        // inserted at its place.
                        if (sortDesc.Count <= index)
                           sortDesc.Add(desc);
                        else
                           sortDesc.Insert(index, desc);
                     }
                     catch (InvalidOperationException)
                     {
                        // The sort descriptions cannot be changed, so restore back to the last valid state.
                        sortDesc.Remove(desc);
                        // The column that could not be added is made unsortable and ranked out,
                        // and the whole rebuild starts over; returning ends this pass because the
                        // nested call has finished the work.
                        col.SortPriorityLevel = 0;
                        col.ColumnSort = ColumnSort.Unsortable;
                        AdjustSortPriorities(col);
                        UpdateSortDescriptions();
                        return;
                     }
                  }
               }

               // Descriptions after the last position used belong to no sorted column.
               for (var i = sortDesc.Count - 1; i > index; i--)
                  sortDesc.RemoveAt(i);
            }
         }

         private void UpdateColumnSortsFromSortDescriptions()
         {
            // Copies SortDescriptions onto columns: each description that matches a column sets
            // that column's direction and the next priority from 1. A second description for a
            // column already handled is removed from SortDescriptions. Column writes here run
            // under flag 1, so the column handler returns false and raises no invalidation.
            var processedCols = new bool[_Columns.Count];
            var descriptions = SortDescriptions.ToArray();

            var priorityCounter = 1;

            var descCount = descriptions.Length;
            for (int index = 0; index < descCount; index++)
            {
               var description = descriptions[index];
               var col = _Columns.FirstOrDefault(c => c.GetPropertyNameForSortDescription() == description.PropertyName);

               if (col == null)
                  continue;

               var colIndex = _Columns.IndexOf(col);
               if (processedCols[colIndex])
               {
                  SortDescriptions.Remove(description);
                  continue;
               }

               processedCols[colIndex] = true;

               col.ColumnSort = description.Direction == ListSortDirection.Ascending ? ColumnSort.Ascending : ColumnSort.Descending;
               col.SortPriorityLevel = priorityCounter++;
            }

            // Columns still sorted but without a description are set to None; this check runs only
            // when there are more sorted columns than descriptions.
            var extra = _Columns.Where(c => c.ColumnSort == ColumnSort.Ascending || c.ColumnSort == ColumnSort.Descending).ToArray();
            if (extra.Length > SortDescriptions.Count)
            {
               foreach (ColumnDefinition col in extra)
               {
                  var sortName = col.GetPropertyNameForSortDescription();
                  if (SortDescriptions.Where(s => s.PropertyName == sortName).HasItems())
                     continue;

                  col.ColumnSort = ColumnSort.None;
               }
            }
         }
      }

      #endregion

      #region Nested Class RenderDataInvalidatedSuspendHelper

      /// <summary>
      /// Collects invalidations while a suspend scope is open and keeps only the latest reason.
      /// Calls with the same reason for different columns gather those columns: A, B, A with pixel
      /// width changes give [A, B]; a later call with another reason replaces all of it.
      /// </summary>
      private class RenderDataInvalidatedSuspendHelper : IDisposable
      {
         private readonly ColumnDefinitionCollection _Columns;
         private ColumnDefinition _EventColumn;
         private ColumnRenderDataInvlidatedReason _EventReason;
         private readonly bool _Surpress;
         private List<ColumnDefinition> _EventColumns;

         public RenderDataInvalidatedSuspendHelper(ColumnDefinitionCollection columns, bool surpress)
         {
            _Surpress = surpress;
            _Columns = columns;
         }

         public void OnRenderDataInvalidated(ColumnDefinition column, ColumnRenderDataInvlidatedReason reason)
         {
            // A call with no column, as collection changes make, leaves _EventColumn null, so the
            // next call again just overwrites column and reason.
            if (_EventColumn == null)
            {
               _EventColumn = column;
               _EventReason = reason;
               return;
            }

            if (_EventReason != reason)
            {
               _EventColumn = column;
               _EventReason = reason;
               _EventColumns = null;
               return;
            }

            if (column != _EventColumn)
            {
               if (_EventColumns == null)
                  _EventColumns = new List<ColumnDefinition>() { _EventColumn, column };
               else if (!_EventColumns.Contains(column))
                  _EventColumns.Add(column);
            }
         }

         public void Dispose()
         {
            // Cleared first so invalidations raised by listeners go straight out instead of into
            // this finished helper.
            _Columns._RenderDataInvalidatedSuspendHelper = null;

            // Nothing is raised when the scope was opened with surpress set or the recorded reason
            // is None.
            if (_Surpress || _EventReason == ColumnRenderDataInvlidatedReason.None)
               return;

            var args = _EventColumns != null
                          ? new ColumnRenderDataInvidatedEventArgs(_EventColumns, _EventReason)
                          : new ColumnRenderDataInvidatedEventArgs(_EventColumn, _EventReason, null);

            var dataInvalidated = _Columns.RenderDataInvalidated;
            // The helper itself is passed as the sender.
            if (dataInvalidated != null)
               dataInvalidated(this, args);
         }
      }

      #endregion

      #region Nested Class StarredColumnPixelWidthHelper

      /// <summary>
      /// Gives star-sized columns pixel widths in proportion to their star values; every path skips
      /// collapsed columns and starred columns whose width was set by the user.
      /// </summary>
      private static class StarredColumnPixelWidthHelper
      {
         public static bool UpdateStarredWidths(ColumnDefinitionCollection columns, double availableWidth, double availableWidthChange, bool reset, out double totalStarredWidth)
         {
            // An incremental change spreads the difference over the current widths; a reset, or a
            // call with no change, computes all widths again from the full space.
            if (!reset && availableWidthChange != 0)
               return UpdateStarredWidthsByAvailableWidthChange(columns, availableWidthChange, out totalStarredWidth);

            return UpdateStarredWidthsByAvailableWidth(columns, availableWidth, reset, out totalStarredWidth);
         }

         public static void HandleColumnVisibilityChanged(ColumnDefinitionCollection columns, ColumnDefinition changedColumn, AvailableWidthAdjustment availableWidth)
         {
            // Fixed-width columns, and starred ones with a user-set width, take or give back their
            // own pixel width. When that width is still 0 the work is queued on the dispatcher at
            // Loaded priority; starred columns instead share width among the starred columns.
            if (!changedColumn.Width.IsStar || changedColumn.HasUserSetPixelWidth)
            {
               if (changedColumn.PixelWidth != 0)
                  HandleFixedSizedColumnVisibilityChanged(columns, changedColumn, availableWidth);
               else
                  columns.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, (Action<ColumnDefinitionCollection, ColumnDefinition, AvailableWidthAdjustment>)HandleFixedSizedColumnVisibilityChanged, columns, changedColumn, availableWidth);
            }
            else
               HandleStarredColumnVisibilityChanged(columns, changedColumn);
         }

         private static void HandleFixedSizedColumnVisibilityChanged(ColumnDefinitionCollection columns, ColumnDefinition changedColumn, AvailableWidthAdjustment availableWidth)
         {
            // Showing a column takes its width from the starred columns and hiding it gives the
            // width back.
            var changedPixelWidth = changedColumn.Visibility == System.Windows.Visibility.Visible
               ? -changedColumn.PixelWidth
               : changedColumn.PixelWidth;

            var hasFixedColumnsWithoutWidth = false;
            double totalColPixelWidth = 0;
            // Sums the current widths of all non-collapsed unpinned columns, including the changed
            // one when it is shown.
            foreach (var col in columns.InternalColumns.Where(c => c.Pin == ColumnPin.NotPinned))
            {
               if (col.Visibility != System.Windows.Visibility.Collapsed)
                  totalColPixelWidth += col.PixelWidth;
               else if (!col.Width.IsStar || col.HasUserSetPixelWidth)
                  hasFixedColumnsWithoutWidth = true;
            }

            if (changedColumn.Visibility == System.Windows.Visibility.Collapsed)
            {
               // When hiding would push the row past the available width, only the part needed to
               // fill it is given back and the rest is remembered. Example: available 500, others
               // 450, hidden width 100: 550 exceeds 500, so 50 is given to starred columns and 50
               // recorded.
               if (totalColPixelWidth < availableWidth.AvailableWidth && totalColPixelWidth + changedPixelWidth > availableWidth.AvailableWidth)
               {
                  var adjustment = (totalColPixelWidth + changedPixelWidth - availableWidth.AvailableWidth);
                  changedPixelWidth -= adjustment;

                  availableWidth.UpdateAdjustment(adjustment);
               }
            }
            else
            {
               // When shown again the remembered amount offsets what is taken. In the same
               // example: -100 plus 50 gives -50; the total is now 600 and 650 is not below 500,
               // so starred columns shrink by 50 and the adjustment is cleared.
               if (availableWidth.Adjustment != null)
               {
                  double adjustment = availableWidth.Adjustment.Value;
                  changedPixelWidth += adjustment;
                  if (totalColPixelWidth - changedPixelWidth < availableWidth.AvailableWidth)
                  {
                     adjustment = availableWidth.AvailableWidth - (totalColPixelWidth - changedPixelWidth);
                     changedPixelWidth -= adjustment;
                     // The adjustment is kept only while collapsed fixed-width columns may still
                     // be shown and need it.
                     if (hasFixedColumnsWithoutWidth)
                        availableWidth.SetAdjustment(adjustment);
                     else
                        availableWidth.SetAdjustment(null);
                  }
                  else
                     availableWidth.SetAdjustment(null);
               }
            }

            double totalStarredWidth;
            UpdateStarredWidthsByAvailableWidthChange(columns, changedPixelWidth, out totalStarredWidth);
         }

         private static void HandleStarredColumnVisibilityChanged(ColumnDefinitionCollection columns, ColumnDefinition changedColumn)
         {
            // Without a usable pixel width the starred widths are just re-proportioned among
            // themselves.
            if (changedColumn.PixelWidth == 0 || double.IsNaN(changedColumn.PixelWidth))
            {
               RefreshStarredWidths(columns);
               return;
            }

            var cols = columns.Where(c => c.Width.IsStar && c.Visibility != System.Windows.Visibility.Collapsed && !c.HasUserSetPixelWidth).ToArray();
            var totalWidth = cols.Sum(c => c.Width.Value);
            if (totalWidth == 0)
               return;

            // The starred columns' current pixels, plus the hidden column's width or minus the
            // shown column's width, are shared by star value. Example: 1* at 100 and 3* at 300
            // with a 2* at 200 shown: 600 minus 200 is 400, giving about 66.7, 200 and 133.3.
            var availableWidth = cols.Sum(c => c.PixelWidth);
            if (changedColumn.Visibility == System.Windows.Visibility.Collapsed)
               availableWidth += changedColumn.PixelWidth;
            else
               availableWidth -= changedColumn.PixelWidth;

            if (availableWidth < 0)
               availableWidth = 0;

            foreach (var col in cols)
               col.SetStarredPixelWidth((availableWidth * col.Width.Value) / totalWidth);
         }

         /// <summary>
         /// Space left after every non-collapsed non-star column and every user-sized starred
         /// column is shared by star value. Example: 600 available, a 100 pixel fixed column and
         /// stars of 1* and 2*: 500 is left, giving about 166.7 and 333.3. Returns false with a
         /// total of 0 when no starred column takes part.
         /// </summary>
         private static bool UpdateStarredWidthsByAvailableWidth(ColumnDefinitionCollection columns, double availableWidth, bool reset, out double totalStarredWidth)
         {
            double totalStarredValue = 0;
            double starredSpace = availableWidth;

            var cols = columns.InternalColumns.Where(c => c.Visibility != System.Windows.Visibility.Collapsed).ToArray();
            foreach (var col in cols)
            {
               if (col.Width.IsStar)
               {
                  // A reset drops user-set widths so those columns share space again.
                  if (reset)
                     col.HasUserSetPixelWidth = false;

                  if (!col.HasUserSetPixelWidth)
                     totalStarredValue += col.Width.Value;
                  else
                     starredSpace -= col.PixelWidth;
               }
               else
                  starredSpace -= col.PixelWidth;
            }

            totalStarredWidth = 0;

            if (totalStarredValue == 0)
               return false;

            if (starredSpace < 0)
               starredSpace = 0;

            foreach (var col in cols)
            {
               if (!col.Width.IsStar || col.HasUserSetPixelWidth)
                  continue;

               var colWidth = starredSpace * col.Width.Value / totalStarredValue;
               // No starred column goes below 3 pixels, so the total can exceed the space when it
               // is very small.
               if (colWidth < 3)
                  colWidth = 3;

               col.SetStarredPixelWidth(colWidth);
               totalStarredWidth += colWidth;
            }

            return true;
         }

         private static bool UpdateStarredWidthsByAvailableWidthChange(ColumnDefinitionCollection columns, double availableWidthChange, out double totalStarredWidth)
         {
            totalStarredWidth = 0;

            // Adds each column's share of the change to its current width. Example: a change of
            // -60 over 1* at 100 and 2* at 200 gives 80 and 160. Returns false when no starred
            // column takes part.
            var cols = columns.InternalColumns.Where(c => c.Width.IsStar && c.Visibility != System.Windows.Visibility.Collapsed && !c.HasUserSetPixelWidth).ToArray();

            var totalWidth = cols.Sum(c => c.Width.Value);
            if (totalWidth == 0)
               return false;

            foreach (var col in cols)
            {
               var colWidth = col.PixelWidth + (availableWidthChange * col.Width.Value) / totalWidth;
               if (colWidth < 3)
                  colWidth = 3;

               col.SetStarredPixelWidth(colWidth);
               totalStarredWidth += colWidth;
            }

            return true;
         }

         private static void RefreshStarredWidths(ColumnDefinitionCollection columns)
         {
            // Re-proportions the current total without changing it. Example: 2* at 100 and 1* at
            // 200 have 300 in total and become 200 and 100.
            var cols = columns.InternalColumns.Where(c => c.Width.IsStar && c.Visibility != System.Windows.Visibility.Collapsed && !c.HasUserSetPixelWidth).ToArray();
            var totalWidth = cols.Sum(c => c.Width.Value);
            if (totalWidth == 0)
               return;

            var availableWidth = cols.Sum(c => c.PixelWidth);
            if (availableWidth < 0)
               availableWidth = 0;

            foreach (var col in cols)
            {
               var newWidth = (availableWidth * col.Width.Value) / totalWidth;
               col.SetStarredPixelWidth(newWidth);
            }
         }
      }

      #endregion

      #region Nested Class AvailableWidthAdjustment

      /// <summary>
      /// Holds the viewport width and a pending pixel correction; a null Adjustment means none is
      /// pending. UpdateAdjustment adds to a pending value or starts one, and SetAdjustment
      /// replaces it.
      /// </summary>
      private class AvailableWidthAdjustment
      {
         public double? Adjustment { get; private set; }

         public double AvailableWidth { get; set; }

         public void UpdateAdjustment(double adjustment)
         {
            Adjustment = (Adjustment == null ? adjustment : Adjustment.Value + adjustment);
         }

         public void SetAdjustment(double? adjustment)
         {
            Adjustment = adjustment;
         }
      }

      #endregion
   }
}
