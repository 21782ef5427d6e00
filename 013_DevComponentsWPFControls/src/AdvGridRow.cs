/*
 * Drives one grid row and its template parts. The row header gets the row's HeaderBackground and
 * HeaderPadding and follows the row's selection state. A details section opens only when a
 * DetailsTemplate exists. A root-line adorner is shown while the details are open. During
 * asynchronous data loading, a temporary message cell is swapped in for the cells. Connect assigns
 * the row number and Disconnect clears it along with per-item state. Both Loaded and Unloaded
 * re-run the adorner setup, because SetupRootLineAdorner only attaches while the row is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ComponentModel = System.ComponentModel;

namespace DevComponents.WPF.Controls
{
    [ComponentModel.DesignTimeVisible(false)]
    public class AdvGridRow : AdvRowControl
    {
        #region Constructor

        /// <summary>
        /// Points the default style key at AdvGridRow, so the theme style keyed on this type is
        /// applied instead of the base row control's style.
        /// </summary>
        static AdvGridRow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvGridRow), new FrameworkPropertyMetadata(typeof(AdvGridRow)));
        }

        public AdvGridRow()
        {
            // Binding ShowDetailsCommand on the row itself means a command source inside the row's
            // template routes up to this handler pair.
            CommandBindings.Add(new CommandBinding(ShowDetailsCommand, HandleShowDetailsCommandExecuted, HandleShowDetailsCommandCanExecute));

            // Details opened before the row was loaded get no adorner, because
            // SetupRootLineAdorner requires IsLoaded; this catches that case once the row is
            // loaded.
            Loaded += (a, b) => SetupRootLineAdorner(IsDetailsSectionOpen);
            // Passing false always takes the detach branch, so an unloaded row never keeps an
            // adorner.
            Unloaded += (a, b) => SetupRootLineAdorner(false);
        }

        #endregion


        #region Keys

        /// <summary>
        /// Theme resource keys. Of these, this class itself looks up only
        /// NewItemPlaceholderHeaderTemplateKey (in Connect) and DataLoadingMessageStringKey (in
        /// OnDataLoading).
        /// </summary>
        public static readonly ComponentResourceKey NewItemPlaceholderHeaderTemplateKey = new ComponentResourceKey(typeof(AdvGridRow), "NewItemPlaceholderHeaderTemplateKey");

        public static readonly ComponentResourceKey IsDirtyHeaderTemplateKey = new ComponentResourceKey(typeof(AdvGridRow), "IsDirtyHeaderTemplateKey");

        public static readonly ComponentResourceKey DetailsRootLinePenKey = new ComponentResourceKey(typeof(AdvGridRow), "DetailsRootLinePenKey");

        public static readonly ComponentResourceKey RowErrorTemplateKey = new ComponentResourceKey(typeof(AdvGridRow), "RowErrorTemplateKey");

        public static readonly ComponentResourceKey DataLoadingMessageStringKey = new ComponentResourceKey(typeof(AdvGridRow), "DataLoadingMessageStringKey");

        public static readonly ComponentResourceKey HeaderPaddingKey = new ComponentResourceKey(typeof(AdvGridRow), "HeaderPaddingKey");

        public static readonly ComponentResourceKey HeaderBackgroundKey = new ComponentResourceKey(typeof(AdvGridRow), "HeaderBackgroundKey");

        public static readonly ComponentResourceKey HeaderForegroundKey = new ComponentResourceKey(typeof(AdvGridRow), "HeaderForegroundKey");

        public static readonly ComponentResourceKey HeaderBorderBrushKey = new ComponentResourceKey(typeof(AdvGridRow), "HeaderBorderBrushKey");

        public static readonly ComponentResourceKey HeaderSelectedGlyphStyleKey = new ComponentResourceKey(typeof(AdvGridRow), "HeaderSelectedGlyphStyleKey");

        public static readonly ComponentResourceKey RowSelectedHeaderForegroundKey = new ComponentResourceKey(typeof(AdvGridRow), "RowSelectedHeaderForegroundKey");

        public static readonly ComponentResourceKey RowSelectedHeaderBackgroundKey = new ComponentResourceKey(typeof(AdvGridRow), "RowSelectedHeaderBackgroundKey");

        public static readonly ComponentResourceKey RowSelectedHeaderBorderBrushKey = new ComponentResourceKey(typeof(AdvGridRow), "RowSelectedHeaderBorderBrushKey");

        public static readonly ComponentResourceKey CellSelectedHeaderForegroundKey = new ComponentResourceKey(typeof(AdvGridRow), "CellSelectedHeaderForegroundKey");

        public static readonly ComponentResourceKey CellSelectedHeaderBackgroundKey = new ComponentResourceKey(typeof(AdvGridRow), "CellSelectedHeaderBackgroundKey");

        public static readonly ComponentResourceKey CellSelectedHeaderBorderBrushKey = new ComponentResourceKey(typeof(AdvGridRow), "CellSelectedHeaderBorderBrushKey");

        public static readonly ComponentResourceKey SelectedBackgroundKey = new ComponentResourceKey(typeof(AdvGridRow), "SelectedBackgroundKey");

        public static readonly ComponentResourceKey HighlightHeaderForegroundKey = new ComponentResourceKey(typeof(AdvGridRow), "HighlightHeaderForegroundKey");

        public static readonly ComponentResourceKey HighlightHeaderBackgroundKey = new ComponentResourceKey(typeof(AdvGridRow), "HighlightHeaderBackgroundKey");

        public static readonly ComponentResourceKey HighlightHeaderBorderBrushKey = new ComponentResourceKey(typeof(AdvGridRow), "HighlightHeaderBorderBrushKey");

        public static readonly ComponentResourceKey HighlightBackgroundKey = new ComponentResourceKey(typeof(AdvGridRow), "HighlightBackgroundKey");

        public static readonly ComponentResourceKey SelectedForegroundKey = new ComponentResourceKey(typeof(AdvGridRow), "SelectedForegroundKey");

        public static readonly ComponentResourceKey HighlightForegroundKey = new ComponentResourceKey(typeof(AdvGridRow), "HighlightForegroundKey");

        public static readonly ComponentResourceKey SelectedInactiveForegroundKey = new ComponentResourceKey(typeof(AdvGridRow), "SelectedInactiveForegroundKey");

        public static readonly ComponentResourceKey SelectedInactiveBackgroundKey = new ComponentResourceKey(typeof(AdvGridRow), "SelectedInactiveBackgroundKey");

        public static readonly ComponentResourceKey SelectedInactiveHeaderBackgroundKey = new ComponentResourceKey(typeof(AdvGridRow), "SelectedInactiveHeaderBackgroundKey");

        public static readonly ComponentResourceKey SelectedInactiveHeaderBorderBrushKey = new ComponentResourceKey(typeof(AdvGridRow), "SelectedInactiveHeaderBorderBrushKey");

        #endregion


        #region Fields

        /// <summary>
        /// Toggles the details section through the command binding added in the constructor.
        /// </summary>
        public static readonly RoutedCommand ShowDetailsCommand = new RoutedCommand("ShowDetails",  typeof(AdvGridRow));

        /// <summary>
        /// The loading cell is given this name in OnDataLoading so that OnDataLoaded can find and
        /// remove it.
        /// </summary>
        private const string _DataLoadingMessageElementName = "DataLoadingMessageCell";

        /// <summary>
        /// Cached result of the DetailsPresenter lookup.
        /// </summary>
        private ContentPresenter _DetailsPresenter;

        /// <summary>
        /// Backing value for InternalOffsetForGrouping; its setter compares against this to skip
        /// repeated work.
        /// </summary>
        private double _InternalOffsetForGrouping;

        #endregion


        #region DetailsTemplate

        public static readonly DependencyProperty DetailsTemplateProperty =
            DependencyProperty.Register("DetailsTemplate", typeof(DataTemplate), typeof(AdvGridRow), new UIPropertyMetadata(null));

        public DataTemplate DetailsTemplate
        {
            get { return (DataTemplate) GetValue(DetailsTemplateProperty); }
            // SetCurrentValue changes the value without replacing a binding or style setter, so
            // inherited values keep working; the other setters follow the same pattern.
            set { SetCurrentValue(DetailsTemplateProperty, value); }
        }

        #endregion

        #region DetailsToggleButtonStyle

        public static readonly DependencyProperty DetailsToggleButtonStyleProperty =
            DependencyProperty.Register("DetailsToggleButtonStyle", typeof(Style), typeof(AdvGridRow), new UIPropertyMetadata(null));

        public Style DetailsToggleButtonStyle
        {
            get { return (Style) GetValue(DetailsToggleButtonStyleProperty); }
            set { SetCurrentValue(DetailsToggleButtonStyleProperty, value); }
        }

        #endregion

        #region HeaderBackground

        public static readonly DependencyProperty HeaderBackgroundProperty =
            DependencyProperty.Register("HeaderBackground", typeof(Brush), typeof(AdvGridRow), new UIPropertyMetadata(null));

        public Brush HeaderBackground
        {
            get { return (Brush) GetValue(HeaderBackgroundProperty); }
            set { SetCurrentValue(HeaderBackgroundProperty, value); }
        }

        #endregion

        #region Header

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(Object), typeof(AdvGridRow), new UIPropertyMetadata(null));

        public Object Header
        {
            get { return (Object) GetValue(HeaderProperty); }
            set { SetCurrentValue(HeaderProperty, value); }
        }

        #endregion

        #region HeaderTemplate

        public static readonly DependencyProperty HeaderTemplateProperty =
            DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate), typeof(AdvGridRow), new UIPropertyMetadata(null));

        public DataTemplate HeaderTemplate
        {
            get { return (DataTemplate) GetValue(HeaderTemplateProperty); }
            set { SetCurrentValue(HeaderTemplateProperty, value); }
        }

        #endregion

        #region HeaderPadding

        public static readonly DependencyProperty HeaderPaddingProperty =
            DependencyProperty.Register("HeaderPadding", typeof(Thickness), typeof(AdvGridRow), new PropertyMetadata(new Thickness()));

        public Thickness HeaderPadding
        {
            get { return (Thickness) GetValue(HeaderPaddingProperty); }
            set { SetCurrentValue(HeaderPaddingProperty, value); }
        }
        #endregion

        #region IsDetailsSectionOpen

        /// <summary>
        /// The coerce callback turns any true into false while DetailsTemplate is null, so setting
        /// true on a row without a template leaves it closed. The change callback runs
        /// HandleIsDetailsSectionOpenChanged only when the coerced value actually changes.
        /// </summary>
        public static readonly DependencyProperty IsDetailsSectionOpenProperty =
            DependencyProperty.Register(
                "IsDetailsSectionOpen",
                typeof(Boolean),
                typeof(AdvGridRow),
                new UIPropertyMetadata(false,
                                       (s, e) => ((AdvGridRow) s).HandleIsDetailsSectionOpenChanged((bool) e.NewValue),
                                       (s, v) => (bool) v && ((AdvGridRow) s).DetailsTemplate != null));

        public bool IsDetailsSectionOpen
        {
            get { return (bool) GetValue(IsDetailsSectionOpenProperty); }
            set { SetCurrentValue(IsDetailsSectionOpenProperty, value); }
        }

        #endregion

        #region IsDetailsSectionOpenChanged

        /// <summary>
        /// Bubbles up from the row after every effective change of IsDetailsSectionOpen, raised
        /// from OnIsDetailsSectionOpenChanged.
        /// </summary>
        public static readonly RoutedEvent IsDetailsSectionOpenChangedEvent =
            EventManager.RegisterRoutedEvent(
                "IsDetailsSectionOpenChanged",
                RoutingStrategy.Bubble,
                typeof(RoutedEventHandler),
                typeof(AdvGridRow));

        public event RoutedEventHandler IsDetailsSectionOpenChanged
        {
            add { AddHandler(IsDetailsSectionOpenChangedEvent, value); }
            remove { RemoveHandler(IsDetailsSectionOpenChangedEvent, value); }
        }
        #endregion


        /// <summary>
        /// Read-only to outside code; stays at -1 until Connect sets it and returns to -1 when
        /// Disconnect clears it.
        /// </summary>
        private static readonly DependencyPropertyKey _RowNumberPropertyKey =
            DependencyProperty.RegisterReadOnly("RowNumber", typeof(int), typeof(AdvGridRow), new UIPropertyMetadata(-1));

        public static readonly DependencyProperty RowNumberProperty = _RowNumberPropertyKey.DependencyProperty;

        public int RowNumber
        {
            get { return (int) GetValue(RowNumberProperty); }
            internal set {SetValue(_RowNumberPropertyKey, value); }
        }

        /// <summary>
        /// Set from the template part "RowHeader" in OnApplyTemplate; null when the template has no
        /// such part, which is why every use checks for null.
        /// </summary>
        public AdvGridRowHeader HeaderControl { get; private set; }

        #region LockHeight

        public static readonly DependencyProperty LockHeightProperty =
            DependencyProperty.Register("LockHeight", typeof(bool), typeof(AdvGridRow), new UIPropertyMetadata(false));

        public bool LockHeight
        {
            get { return (bool) GetValue(LockHeightProperty); }
            set { SetCurrentValue(LockHeightProperty, value); }
        }

        #endregion




        /// <summary>
        /// Null when the parent table is not an AdvGrid.
        /// </summary>
        public AdvGrid ParentGrid { get { return ParentTable as AdvGrid; } }


        #region DetailsPresenter

        public ContentPresenter DetailsPresenter
        {
            // Lazy lookup of the template part; if the part is missing, the cache stays null and
            // the lookup is repeated on each access.
            get { return _DetailsPresenter ?? (_DetailsPresenter = GetTemplateChild("DetailsPresenter") as ContentPresenter); }
        }

        #endregion

        /// <summary>
        /// Non-null only while SetupRootLineAdorner's conditions hold; otherwise it is detached and
        /// reset to null.
        /// </summary>
        protected internal IRootLineAdorner RootLineAdorner { get; protected set; }


        #region Methods

        public override string ToString()
        {
            // A disconnected row has no ParentTable to ask for an index, so only the item is
            // reported.
            if (!IsConnected)
                return String.Format("Disconnected Row (Item: {0})", Item);

            int index = ParentTable.ItemContainerManager.IndexFromItem(Item);
            object item = Item;
            // Formatting the row itself as its own item would call this ToString again and recurse
            // without end, so a fixed text is used instead.
            if (item == this)
                item = "Item is Row";
            return String.Format("AdvGridRow: Item Index = {0}, Item = {1}", index, item);
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // A disconnected row takes no space.
            if (!IsConnected)
                return new Size();

            // When the grid's RowHeaderWidth differs from the header's current width, the header
            // is forced to measure again so it picks up the new width. A header whose measure is
            // already invalid will be measured anyway, so it is skipped.
            if (HeaderControl != null && HeaderControl.IsMeasureValid && HeaderControl.ActualWidth != ParentGrid.RowHeaderWidth)
            {
                HeaderControl.InvalidateMeasure();
            }
            
            return base.MeasureOverride(constraint);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            HeaderControl = GetTemplateChild("RowHeader") as AdvGridRowHeader;
            if (HeaderControl != null)
            {
                HeaderControl.Row = this;
                // The row's values are bound only where the header has no value of its own, so a
                // Background or Padding set on the header in the template or a style takes
                // precedence.
                if (Control.BackgroundProperty.IsUnsetValue(HeaderControl, true))
                    HeaderControl.Bind(Control.BackgroundProperty, this, "HeaderBackground");
                if (Control.PaddingProperty.IsUnsetValue(HeaderControl, true))
                    HeaderControl.Bind(Control.PaddingProperty, this, "HeaderPadding");
            }
        }

        protected override void OnDataLoading()
        {
            base.OnDataLoading();

            // Both loading hooks do nothing unless the grid opts in, so without that setting the
            // cells stay visible during loading.
            if (!ParentGrid.ShowLoadingMessageForAsynchronousData)
                return;
            
            Grid mainGrid = GetTemplateChild("MainGrid") as Grid;
            if (mainGrid == null)
                return;

            // The message cell is connected to this row with no item and spans five columns of
            // MainGrid. Its text comes from the theme resource and is null if the resource is not
            // found.
            AdvGridCell loadingMsgCell = new AdvGridCell { HorizontalAlignment = HorizontalAlignment.Center, Name = _DataLoadingMessageElementName, Content = TryFindResource(DataLoadingMessageStringKey) };
            Grid.SetColumnSpan(loadingMsgCell, 5);
            loadingMsgCell.Connect(this, null);
            mainGrid.Children.Add(loadingMsgCell);
            if (CellPanel != null)
                CellPanel.Visibility = Visibility.Hidden;
        }

        protected override void OnDataLoaded()
        {
            base.OnDataLoaded();

            if (!ParentGrid.ShowLoadingMessageForAsynchronousData)
                return;

            Grid mainGrid = GetTemplateChild("MainGrid") as Grid;
            if (mainGrid == null)
                return;

            // Only the first element with the message name is removed.
            FrameworkElement loadingCell = mainGrid.Children.OfType<FrameworkElement>().FirstOrDefault(c => c.Name == _DataLoadingMessageElementName);
            if (loadingCell != null)
                mainGrid.Children.Remove(loadingCell);

            // Reverses the hiding done in OnDataLoading and Connect.
            if (CellPanel != null)
                CellPanel.Visibility = Visibility.Visible;
        }


        protected internal override AdvCellControl CreateCell(ColumnDefinition column)
        {
            // Every column gets the same cell type; the column argument is not used.
            return new AdvGridCell();
        }

        protected internal override void Disconnect(bool isConnecting)
        {
            // Repeated calls on an already disconnected row return early, so the base disconnect
            // runs once per connection.
            if (!IsConnected) return;

            base.Disconnect(isConnecting);

            // Resets per-item state so a reused row starts clean: RowNumber returns to -1, and the
            // Height local value is dropped. If the details were open, reverting
            // IsDetailsSectionOpen to false runs the change handler, which detaches the adorner
            // and raises the event.
            ClearValue(_RowNumberPropertyKey);
            ClearValue(IsDetailsSectionOpenProperty);
            ClearValue(HeightProperty);
        }

        protected internal override void Connect(AdvTabularControl parentTable, object item)
        {
            base.Connect(parentTable, item);

            // A row connected to an item that is still loading starts with its cells hidden,
            // matching what OnDataLoading does.
            if (IsDataLoading && CellPanel != null && ParentGrid.ShowLoadingMessageForAsynchronousData)
                CellPanel.Visibility = Visibility.Hidden;

            if (IsNewItemPlaceholderRow)
            {
                DataTemplate headerTemplate = TryFindResource(NewItemPlaceholderHeaderTemplateKey) as DataTemplate;
                if (headerTemplate != null)
                    HeaderTemplate = headerTemplate;
            }

            // The number is the item's position plus the grid's starting number. For example,
            // index 3 with FirstRowNumber 1 gives 4. An item not found in Items gives -1 plus
            // FirstRowNumber.
            RowNumber = ParentTable.Items.IndexOf(item) + ParentGrid.FirstRowNumber;
        }

        protected override void EnsureInheritedProperties()
        {
            // The flag makes repeated calls cheap; ClearInheritedProperties uses the same flag in
            // reverse.
            if (AreInheritedPropertiesApplied)
                return;

            base.EnsureInheritedProperties();

            // DetailsTemplate is taken from the parent table's RowDetailsTemplate, so opening
            // details depends on the grid having that template.
            EnsureInheritedProperty(DetailsTemplateProperty, ParentTable, "RowDetailsTemplate");
        }

        protected override void ClearInheritedProperties()
        {
            if (!AreInheritedPropertiesApplied) return;

            base.ClearInheritedProperties();

            // Dropping the inherited template also makes any later attempt to open the details
            // coerce to false.
            ClearValue(DetailsTemplateProperty);
        }



        protected internal override Boolean IsClickable
        {
            // Clicking selects the row only when the grid selects whole rows.
            get { return IsSelectable && ParentGrid.SelectionUnit == AdvGridSelectionUnit.Row; }
        }

        protected internal override Boolean IsSelectableInternal
        {
            get
            {
                // In CellOrRowHeader mode the row counts as selectable even when IsSelectable is
                // false, while IsClickable stays false, so selection there does not come from
                // clicking the row.
                return (IsSelectable && ParentGrid.SelectionUnit == AdvGridSelectionUnit.Row) ||
                    (ParentGrid.SelectionUnit == AdvGridSelectionUnit.CellOrRowHeader);
            }
        }

        protected override void GoToSelectionState(RowSelectionState state)
        {
            base.GoToSelectionState(state);

            // Keeps the header's visual state in step with the row's.
            if (HeaderControl != null)
                HeaderControl.GoToSelectionState(state);
        }

        #region Methods (DetailsSection)

        protected override void OnSelected()
        {
            base.OnSelected();

            // In ShowWhenRowSelected mode, selection drives the details. Rows without a template
            // are skipped, and the coerce callback would keep them closed anyway.
            if (DetailsTemplate != null && ParentGrid.RowDetailsShowMode == AdvGridRowDetailsShowMode.ShowWhenRowSelected)
                IsDetailsSectionOpen = true;
        }

        protected override void OnUnselected()
        {
            base.OnUnselected();

            // Only closes details in the selection-driven mode; in other modes, details stay open
            // after deselection.
            if (IsDetailsSectionOpen && ParentGrid.RowDetailsShowMode == AdvGridRowDetailsShowMode.ShowWhenRowSelected)
                IsDetailsSectionOpen = false;
        }

        protected virtual void OnIsDetailsSectionOpenChanged()
        {
            RaiseEvent(new RoutedEventArgs(AdvGridRow.IsDetailsSectionOpenChangedEvent, this));
        }

        /// <summary>
        /// Override point for a different adorner; called only when no adorner exists yet.
        /// </summary>
        protected virtual IRootLineAdorner CreateDetailsRootLineAdorner()
        {
            return new RowDetailsRootLineAdorner(this);
        }

        private void HandleShowDetailsCommandExecuted(Object sender, ExecutedRoutedEventArgs e)
        {
            // Flips the open state, but only for rows with a template.
            if (DetailsTemplate != null)
                IsDetailsSectionOpen = !IsDetailsSectionOpen;
        }

        private void HandleShowDetailsCommandCanExecute(Object sender, CanExecuteRoutedEventArgs e)
        {
            // Reports false while open, so a command source bound to it is disabled and can only
            // open the details, not close them.
            e.CanExecute = DetailsTemplate != null && !IsDetailsSectionOpen;
        }

        private void HandleIsDetailsSectionOpenChanged(bool newIsDetailsSectionOpen)
        {
            // The adorner is updated before the event is raised, so handlers of
            // IsDetailsSectionOpenChanged see the adorner state that matches the new value.
            SetupRootLineAdorner(newIsDetailsSectionOpen);
            OnIsDetailsSectionOpenChanged();
        }

        internal void SetupRootLineAdorner(bool isDetailsSectionOpen)
        {
            // An adorner is needed only when the details are open, the row is loaded, the grid
            // uses the toggle-button mode and the root line is enabled. An existing adorner is
            // refreshed rather than recreated. Any other combination detaches it, for example
            // switching to ShowWhenRowSelected mode or unloading.
            if (isDetailsSectionOpen && IsLoaded && ParentGrid.RowDetailsShowMode == AdvGridRowDetailsShowMode.ShowWithToggleButton && ParentGrid.ShowRowDetailsRootLine)
            {
                if (RootLineAdorner == null)
                    RootLineAdorner = CreateDetailsRootLineAdorner();
                else
                    RootLineAdorner.Refresh();
            }
            else
            {
                if (RootLineAdorner != null)
                {
                    RootLineAdorner.Detatch();
                    RootLineAdorner = null;
                }
            }
        }

        #endregion

        #region InternalOffsetForGrouping

        internal double InternalOffsetForGrouping
        {
            get { return _InternalOffsetForGrouping; }
            set
            {
                // Setting the same value again skips the template search and the margin change.
                if (value == _InternalOffsetForGrouping) return;

                _InternalOffsetForGrouping = value;

                // Shifts the row's content left by the offset through a negative left margin; for
                // example, an offset of 20 gives Margin(-20, 0, 0, 0). If there is no MainGrid,
                // the first descendant element is used instead. If neither exists, only the stored
                // value changes.
                var mainGrid = GetTemplateChild("MainGrid") as FrameworkElement ?? this.GetFirstDescendent<FrameworkElement>();
                if (mainGrid != null)
                    mainGrid.Margin = new Thickness(-_InternalOffsetForGrouping, 0, 0, 0);
            }
        }

        #endregion

        #endregion
    }
}
