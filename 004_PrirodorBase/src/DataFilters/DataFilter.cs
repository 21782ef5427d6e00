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
using System.Windows.Input;
using System.Windows.Threading;
using Prirodor.Base.App;
using Prirodor.Base.Export;
using Prirodor.Base.UI;
using Common;
using Common.Res;
using Common.WPF;
using Prirodor.API.Export;
using DevComponents.WPF.Controls;
using CommonResources = Common.Res.CommonResources;

namespace Prirodor.Base.DataFilters
{
    /// <summary>
    /// Represents a data filter UI.
    /// </summary>
    /// <remarks>This control is used as part of <see cref="DataFiltering"/> attached property.</remarks>
    [TemplatePart(Name = PartScrollViewer, Type = typeof(ScrollViewer))]
    [TemplatePart(Name = PartQuickSearchTextBox, Type = typeof(DevComponents.WPF.Controls.AdvTextBox))]
    [TemplatePart(Name = PartQuickSearchProgressControl, Type = typeof(DevComponents.WPF.Controls.CircularProgressControl))]
    [TemplatePart(Name = PartFilterManagerButton, Type = typeof(Common.WPF.SplitButton))]
    public class DataFilter : Control
    {
        private const string PartScrollViewer = "PART_ScrollViewer";
        private const string PartQuickSearchTextBox = "PART_QuickSearchTextBox";
        private const string PartQuickSearchProgressControl = "PART_QuickSearchProgressControl";
        private const string PartFilterManagerButton = "PART_FilterManagerButton";

        /// <summary>
        /// Identifies the <see cref="Data"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data",
            typeof(IEnumerable), typeof(DataFilter), new PropertyMetadata(OnDataChanged));

        /// <summary>
        /// Identifies the <see cref="ObjectType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ObjectTypeProperty = DependencyProperty.Register("ObjectType",
            typeof(Type), typeof(DataFilter), new PropertyMetadata(OnObjectTypeChanged));

        /// <summary>
        /// Identifies the <see cref="IsExpanded"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded",
            typeof(Boolean), typeof(DataFilter), new PropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="IsActive"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive",
            typeof(Boolean), typeof(DataFilter), new PropertyMetadata(false, OnIsActiveChanged, OnIsActiveCoerce));

        /// <summary>
        /// Identifies the <see cref="IsEmpty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsEmptyProperty = DependencyProperty.Register("IsEmpty",
            typeof(Boolean), typeof(DataFilter), new PropertyMetadata(true, OnIsEmptyChanged));

        /// <summary>
        /// Identifies the <see cref="IsChanged"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsChangedProperty = DependencyProperty.Register("IsChanged",
            typeof(Boolean), typeof(DataFilter), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="FilteredCount"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FilteredCountProperty = DependencyProperty.Register("FilteredCount",
            typeof(Int32), typeof(DataFilter), new PropertyMetadata(OnFilteredCountChanged));

        /// <summary>
        /// Identifies the <see cref="TotalCount"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TotalCountProperty = DependencyProperty.Register("TotalCount",
            typeof(Int32), typeof(DataFilter), new PropertyMetadata(OnTotalCountChanged));

        /// <summary>
        /// Identifies the <see cref="FilteredPercent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FilteredPercentProperty = DependencyProperty.Register("FilteredPercent",
            typeof(Int32), typeof(DataFilter));

        /// <summary>
        /// Identifies the <see cref="ActiveFiltersCount"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ActiveFiltersCountProperty = DependencyProperty.Register("ActiveFiltersCount",
            typeof(Int32), typeof(DataFilter));

        /// <summary>
        /// Identifies the <see cref="SaveMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SaveModeProperty = DependencyProperty.Register("SaveMode",
            typeof(Boolean), typeof(DataFilter), new PropertyMetadata(OnSaveModeChanged));

        /// <summary>
        /// Identifies the <see cref="FilterName"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FilterNameProperty = DependencyProperty.Register("FilterName",
            typeof(string), typeof(DataFilter));

        /// <summary>
        /// Identifies the <see cref="FilterFile"/> dependency property.
        /// </summary>
        private static readonly DependencyProperty FilterFileProperty = DependencyProperty.Register("FilterFile",
            typeof(DataFilterFile), typeof(DataFilter));

        /// <summary>
        /// Identifies the <see cref="SearchText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register("SearchText",
            typeof(string), typeof(DataFilter),
            new FrameworkPropertyMetadata(OnSearchTextChanged));

        /// <summary>
        /// Identifies the <see cref="QuickSearchBuffering"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty QuickSearchBufferingProperty = DependencyProperty.Register("QuickSearchBuffering",
            typeof(bool), typeof(DataFilter));

        private readonly ObservableCollection<FilterDefinition> _filters;
        private Common.WPF.RelayCommand _applyCommand;
        private Common.WPF.RelayCommand _addCommand;
        private Common.WPF.RelayCommand _cancelCommand;
        private Common.WPF.RelayCommand _saveCommand;
        private Common.WPF.RelayCommand _saveAsCommand;
        private Common.WPF.RelayCommand _openCommand;
        private Common.WPF.RelayCommand _combineCommand;
        private Common.WPF.RelayCommand _deleteCommand;
        private Common.WPF.RelayCommand _clearQuickSearchCommand;
        private Common.WPF.RelayCommand _quickSearchFocusCommand;
        private Common.WPF.RelayCommand _toggleCommand;
        private readonly Hashtable _quickSearchFieldCache;
        private ICollectionView _view;
        private FilterManager _filterManager;
        public const string FilteredPercentFormat = "({0}%)";
        public const string CountFormat = "({0})";
        private AdvTextBox _quickSearchTextBox;
        private CircularProgressControl _quickSearchProgressControl;
        private Common.WPF.SplitButton _filterManagerButton;
        private ScrollViewer _scrollViewer;
        private bool _wasEmpty;
        private UIElement _gridParent;
        private static bool _ignoreMenuChange;
        private readonly BufferTimer _quickSearchBufferTimer;
        private readonly IDataFilterManager _filterService;
        private readonly IDialogHelper _dialogHelper;
        private readonly IAppHub _appHub;

        /// <summary>
        /// Gets filters collection.
        /// </summary>
        public ObservableCollection<FilterDefinition> Filters
        {
            get { return _filters; }
        }

        /// <summary>
        /// Gets or sets filter data.
        /// </summary>
        public IEnumerable Data
        {
            get { return GetValue(DataProperty) as IEnumerable; }
            set { SetValue(DataProperty, value); }
        }

        /// <summary>
        /// Gets or sets quick search text.
        /// </summary>
        public string SearchText
        {
            get { return GetValue(SearchTextProperty) as string; }
            set { SetValue(SearchTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets object type associated with filter.
        /// </summary>
        private Type ObjectType
        {
            get { return GetValue(ObjectTypeProperty) as Type; }
            set { SetValue(ObjectTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether filter definitions are displayed.
        /// </summary>
        public bool IsExpanded
        {
            get { return (Boolean) GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether there is any filter defined.
        /// </summary>
        public bool IsEmpty
        {
            get { return (Boolean) GetValue(IsEmptyProperty); }
            set { SetValue(IsEmptyProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether adjustment of filters leaved filter in non-default state.
        /// </summary>
        public bool IsChanged
        {
            get { return (Boolean) GetValue(IsChangedProperty); }
            private set { SetValue(IsChangedProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether filter definitions are applied.
        /// </summary>
        public bool IsActive
        {
            get { return (Boolean) GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether filter definition saved is ready to save or inspect.
        /// </summary>
        public bool SaveMode
        {
            get { return (Boolean) GetValue(SaveModeProperty); }
            private set { SetValue(SaveModeProperty, value); }
        }

        /// <summary>
        /// Gets count of filtered items.
        /// </summary>
        public int FilteredCount
        {
            get { return (Int32) GetValue(FilteredCountProperty); }
            set { SetValue(FilteredCountProperty, value); }
        }

        /// <summary>
        /// Gets count of all items.
        /// </summary>
        public int TotalCount
        {
            get { return (Int32) GetValue(TotalCountProperty); }
            set { SetValue(TotalCountProperty, value); }
        }

        /// <summary>
        /// Gets percentage of filtered items.
        /// </summary>
        public int FilteredPercent
        {
            get { return (Int32) GetValue(FilteredPercentProperty); }
            set { SetValue(FilteredPercentProperty, value); }
        }

        /// <summary>
        /// Gets filters count.
        /// </summary>
        public int ActiveFiltersCount
        {
            get { return (Int32) GetValue(ActiveFiltersCountProperty); }
            set { SetValue(ActiveFiltersCountProperty, value); }
        }

        /// <summary>
        /// Gets or sets filter name.
        /// </summary>
        public string FilterName
        {
            get { return GetValue(FilterNameProperty) as string; }
            set { SetValue(FilterNameProperty, value); }
        }

        /// <summary>
        /// Gets or sets filter description.
        /// </summary>
        private DataFilterFile FilterFile
        {
            get { return GetValue(FilterFileProperty) as DataFilterFile; }
            set { SetValue(FilterFileProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating wherether quick filter will be executed after timeout.
        /// </summary>
        /// <remarks>This flag is used to raise event that could be captured by interested party.</remarks>
        public bool QuickSearchBuffering
        {
            get { return (bool) GetValue(QuickSearchBufferingProperty); }
            set { SetValue(QuickSearchBufferingProperty, value); }
        }

        /// <summary>
        /// Gets apply command definition.
        /// </summary>
        public Common.WPF.RelayCommand ApplyCommand
        {
            get { return _applyCommand ?? (_applyCommand = new Common.WPF.RelayCommand(DoApplyCommand, DoCanApplyCommand)); }
        }

        /// <summary>
        /// Gets add command definition.
        /// </summary>
        public Common.WPF.RelayCommand AddCommand
        {
            get { return _addCommand ?? (_addCommand = new Common.WPF.RelayCommand(DoAddCommand)); }
        }

        /// <summary>
        /// Gets cancel command definition.
        /// </summary>
        public Common.WPF.RelayCommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new Common.WPF.RelayCommand(DoCancelCommand, DoCanCancelCommand)); }
        }

        /// <summary>
        /// Gets save command definition.
        /// </summary>
        public Common.WPF.RelayCommand SaveCommand
        {
            get { return _saveCommand ?? (_saveCommand = new Common.WPF.RelayCommand(DoSaveCommand, DoCanSaveCommand)); }
        }

        /// <summary>
        /// Gets save as command definition.
        /// </summary>
        public Common.WPF.RelayCommand SaveAsCommand
        {
            get { return _saveAsCommand ?? (_saveAsCommand = new Common.WPF.RelayCommand(DoSaveAsCommand, DoCanSaveAsCommand)); }
        }

        /// <summary>
        /// Gets open command definition.
        /// </summary>
        public Common.WPF.RelayCommand OpenCommand
        {
            get { return _openCommand ?? (_openCommand = new Common.WPF.RelayCommand(DoOpenCommand)); }
        }

        /// <summary>
        /// Gets combine command definition.
        /// </summary>
        public Common.WPF.RelayCommand CombineCommand
        {
            get { return _combineCommand ?? (_combineCommand = new Common.WPF.RelayCommand(DoCombineCommand)); }
        }

        /// <summary>
        /// Gets delete command definition.
        /// </summary>
        public Common.WPF.RelayCommand DeleteCommand
        {
            get { return _deleteCommand ?? (_deleteCommand = new Common.WPF.RelayCommand(DoDeleteCommand, DoCanDeleteCommand)); }
        }

        /// <summary>
        /// Gets clear quick search command definition.
        /// </summary>
        public Common.WPF.RelayCommand ClearQuickSearchCommand
        {
            get { return _clearQuickSearchCommand ?? (_clearQuickSearchCommand = new Common.WPF.RelayCommand(DoClearQuickSearchCommand, DoCanClearQuickSearchCommand)); }
        }

        /// <summary>
        /// Gets quick search focus command definition.
        /// </summary>
        public Common.WPF.RelayCommand QuickSearchFocusCommand
        {
            get { return _quickSearchFocusCommand ?? (_quickSearchFocusCommand = new Common.WPF.RelayCommand(DoQuickSearchFocusCommand)); }
        }

        /// <summary>
        /// Gets toggle command definition.
        /// </summary>
        public Common.WPF.RelayCommand ToggleCommand
        {
            get { return _toggleCommand ?? (_toggleCommand = new Common.WPF.RelayCommand(DoToggleCommand)); }
        }

        /// <summary>
        /// Initializes static <see cref="DataFilter"/> class.
        /// </summary>
        static DataFilter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DataFilter), new FrameworkPropertyMetadata(typeof(DataFilter)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataFilter"/> class.
        /// </summary>
        public DataFilter()
        {
            _filters = new ObservableCollection<FilterDefinition>();
            _quickSearchFieldCache = new Hashtable();

            _filterService = Locator.Instance.GetInstance<IDataFilterManager>();
            _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
            _appHub = Locator.Instance.GetInstance<IAppHub>();

            // The control starts disabled. The IsActive coercion keys off IsEnabled until Loaded
            // finds an object type.
            IsEnabled = false;
            Loaded += DataFilter_Loaded;

            // Quick search waits 1000 ms after the last text change before refreshing the view.
            // Each change restarts the wait.
            _quickSearchBufferTimer = new BufferTimer(1000);
            _quickSearchBufferTimer.RunningChanged += _quickSearchBufferTimer_RunningChanged;
            _quickSearchBufferTimer.Elapsed += _quickSearchBufferTimer_Elapsed;
        }

        /// <summary>
        /// Applies the template for <see cref="DataFilter"/> control.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _filterManagerButton = (Common.WPF.SplitButton)GetTemplateChild(PartFilterManagerButton);
            _filterManagerButton.Opening += _filterManagerButton_Opening;
            _scrollViewer = (ScrollViewer)GetTemplateChild(PartScrollViewer);
            _quickSearchProgressControl = (CircularProgressControl)GetTemplateChild(PartQuickSearchProgressControl);
            _quickSearchTextBox = (AdvTextBox)GetTemplateChild(PartQuickSearchTextBox);
            _quickSearchTextBox.KeyDown += _quickSearchTextBox_KeyDown;
            _quickSearchTextBox.LostFocus += _quickSearchTextBox_LostFocus;
        }

        /// <summary>
        /// Occurs when control is loaded.
        /// </summary>
        private void DataFilter_Loaded(object sender, RoutedEventArgs e)
        {
            // The control expects to sit inside an AdvGrid. The grid carries the DataFiltering
            // attached properties that are read and written here.
            _gridParent = WpfHelper.GetParent<AdvGrid>(this);
            DataFiltering.AddIsOpenChangedHandler(_gridParent, DataFiltering_IsOpenChanged);
            Type objectType = DataFiltering.GetObjectType(_gridParent);
            ObjectType = objectType;
            IsEnabled = objectType != null;
            UpdateIsActive();
        }

        /// <summary>
        /// Occurs when filter activator has been changed.
        /// </summary>
        private void DataFiltering_IsOpenChanged(object sender, RoutedEventArgs e)
        {
            if (_ignoreMenuChange)
            {
                return;
            }
            UpdateIsActive();
        }

        /// <summary>
        /// Updates <see cref="IsActive"/> flag based on state of <see cref="DataFiltering"/> attached property.
        /// </summary>
        private void UpdateIsActive()
        {
            IsActive = DataFiltering.GetIsOpen(_gridParent);
        }

        /// <summary>
        /// Updates <see cref="DataFiltering"/> attached property based on state of <see cref="IsActive"/> flag.
        /// </summary>
        private void UpdateIsOpen()
        {
            // The static flag is raised only while this control writes IsOpen itself, so the
            // IsOpenChanged notification it causes is ignored and does not call back into
            // UpdateIsActive. Because the flag is static, it is shared by every DataFilter
            // instance for the duration of the call.
            using (new Suspend(b => _ignoreMenuChange = b))
            {
                DataFiltering.SetIsOpen(_gridParent, IsActive);
            }
        }

        /// <summary>
        /// Occurs when splitbutton filters menu is opening.
        /// </summary>
        /// <remarks>This menu is used to select among stored filters.</remarks>
        private void _filterManagerButton_Opening(object sender, EventArgs e)
        {
            // Ctrl is read when the menu opens, not when an item is clicked. It decides for the
            // whole list whether entries merge into the current filters or replace them.
            bool merge = Keyboard.IsKeyDown(Key.LeftCtrl);
            Common.WPF.SplitButton control = (Common.WPF.SplitButton) sender;
            // remove sub items
            while (control.Items.Count > 3)
            {
                control.Items.RemoveAt(3);
            }

            DataFilterFile[] filters = _filterService.GetForType(ObjectType);
            if (filters.Length != 0)
            {
                foreach (DataFilterFile file in filters)
                {
                    string name = merge ? string.Join(" ", new[] {CommonResources.Title_Add, file.Name}) : file.Name;
                    Common.WPF.RelayCommand command = merge ? CombineCommand : OpenCommand;
                    control.Items.Add(new MenuItem {Header = name, Command = command, CommandParameter = file});
                }
            }
            else
            {
                control.Items.Add(new MenuItem {IsEnabled = false, Header = CommonResources.Title_NoStoredFilters});
            }
        }

        /// <summary>
        /// Occurs when data has been changed.
        /// </summary>
        private static void OnDataChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            DataFilter control = (DataFilter)sender;
            // clear cache
            control._quickSearchFieldCache.Clear();
            // view and totals
            control.ReloadData();
            // replace collection changed handler
            INotifyCollectionChanged oldValue = args.OldValue as INotifyCollectionChanged;
            if (oldValue != null)
            {
                // The old collection is unsubscribed, so a replaced collection no longer updates
                // the counts.
                oldValue.CollectionChanged -= control.Data_CollectionChanged;
            }
            INotifyCollectionChanged newValue = args.NewValue as INotifyCollectionChanged;
            if (newValue != null)
            {
                newValue.CollectionChanged += control.Data_CollectionChanged;
            }
        }

        /// <summary>
        /// Occurs when data collection has been changed.
        /// </summary>
        private void Data_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The cast assumes that any Data raising CollectionChanged also implements IList. Data
            // that does not would throw here.
            TotalCount = ((IList) Data).Count;
            FilteredCount = CollectionsHelper.Count(_view);
        }

        /// <summary>
        /// Loads data.
        /// </summary>
        private void ReloadData()
        {
            // Nothing is loaded until both Data and ObjectType are set. Whichever of them arrives
            // second triggers the load.
            if (Data == null)
            {
                return;
            }
            if (ObjectType == null)
            {
                return;
            }

            // FilteredCount starts equal to TotalCount and is corrected after the filter runs.
            TotalCount = CollectionsHelper.Count(Data);
            FilteredCount = TotalCount;
            // A Data value that is itself a view is used directly. Otherwise the default view is
            // shared with any other control bound to the same collection.
            _view = Data as ICollectionView ?? CollectionViewSource.GetDefaultView(Data);
            if (IsActive)
            {
                // The new manager receives the previous manager's filters, or the local list if
                // there was none. This keeps the defined conditions when the data or view is
                // replaced.
                FilterDefinition[] oldValue;
                if (_filterManager != null)
                {
                    _filterManager.FilterApplied -= _filterManager_FilterApplied;
                    oldValue = _filterManager.Filters;
                }
                else
                {
                    oldValue = Filters.ToArray();
                }

                // The manager is obtained for the view. It is unsubscribed from the old manager
                // first, so FilterApplied is never handled twice.
                _filterManager = FilterManager.Get(_view);
                _filterManager.AddFilters(oldValue);

                _filterManager.FilterApplied += _filterManager_FilterApplied;

                // this will as well update filtered count and percent
                UpdateFilters();
            }
            else
            {
                // While inactive, only the quick search filters the view. Any filter the manager
                // installed is replaced here.
                _view.Filter = QuickSearchFilterHandler;
                _view.Refresh();
                FilteredCount = CollectionsHelper.Count(_view);
            }
        }

        /// <summary>
        /// Occurs when filter has been executed.
        /// </summary>
        private void _filterManager_FilterApplied(object sender, EventArgs e)
        {
            FilteredCount = CollectionsHelper.Count(_view);
            // A successful apply marks the current definitions as no longer pending.
            IsChanged = false;
        }

        /// <summary>
        /// Occurs when underlying objects has been changed.
        /// </summary>
        private static void OnObjectTypeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ((DataFilter)sender).ReloadData();
        }

        /// <summary>
        /// Updates filtered collection.
        /// </summary>
        private void UpdateFilters()
        {
            if (_filterManager != null)
            {
                _filterManager.ApplyFilter();
            }
        }

        /// <summary>
        /// Determines whether execution of apply command is possible.
        /// </summary>
        private bool DoCanApplyCommand(object args)
        {
            return Filters.Count > 0;
        }

        /// <summary>
        /// Executes the apply command.
        /// </summary>
        private void DoApplyCommand(object args)
        {
            UpdateFilters();
        }

        /// <summary>
        /// Executes the add command.
        /// </summary>
        private void DoAddCommand(object args)
        {
            AddFilter();
            _scrollViewer?.ScrollToEnd();
        }

        /// <summary>
        /// Adds new filter to collection.
        /// </summary>
        private FilterDefinition AddFilter()
        {
            FilterDefinition filter = new FilterDefinition();
            filter.Remove += OnFilterRemoveRequested;
            filter.FilterChanged += Criteria_FilterChanged;
            // bind object type to filter
            WpfHelper.SetupBinding(filter, FilterDefinition.ObjectTypeProperty, ReflectionHelper.GetPropertyName(() => ObjectType), this, BindingMode.OneWay);
            // bind data to filter
            WpfHelper.SetupBinding(filter, FilterDefinition.DataProperty, ReflectionHelper.GetPropertyName(() => Data), this, BindingMode.OneWay);

            Filters.Add(filter);
            // The manager exists only once the control has been activated with data. Before that,
            // filters live only in the local list and are handed over in ReloadData.
            _filterManager?.AddFilter(filter);
            return filter;
        }

        /// <summary>
        /// Occurs when filter has been removed.
        /// </summary>
        private void OnFilterRemoveRequested(object sender, EventArgs e)
        {
            RemoveFilter((FilterDefinition) sender);
        }

        /// <summary>
        /// Removes filter from collection.
        /// </summary>
        private void RemoveFilter(FilterDefinition filter, bool applyFilter = true)
        {
            filter.Remove -= OnFilterRemoveRequested;
            filter.FilterChanged -= Criteria_FilterChanged;
            BindingOperations.ClearBinding(filter, FilterDefinition.ObjectTypeProperty);
            Filters.Remove(filter);
            _filterManager?.RemoveFilter(filter, applyFilter);

            UpdateIsEmpty();
            UpdateActiveFiltersCount();
        }

        /// <summary>
        /// Determines whether execution of cancel command is possible.
        /// </summary>
        private static bool DoCanCancelCommand(object args)
        {
            return true;
        }

        /// <summary>
        /// Executes the cancel command.
        /// </summary>
        private void DoCancelCommand(object args)
        {
            // deactivate; this will as well remove filters
            IsActive = false;
        }

        /// <summary>
        /// Removes all filters.
        /// </summary>
        private void RemoveAllFilters()
        {
            if (Filters.Count > 0)
            {
                // The list is copied because RemoveFilter changes Filters. Removals skip
                // re-applying, so the filter runs once at the end instead of once per item.
                foreach (FilterDefinition filter in Filters.ToArray())
                {
                    RemoveFilter(filter, applyFilter: false);
                }
                UpdateFilters();
            }
        }

        /// <summary>
        /// Determines whether execution of save command is possible.
        /// </summary>
        private bool DoCanSaveCommand(object args)
        {
            // Save needs at least one non-empty filter and a non-blank name.
            return !IsEmpty && !string.IsNullOrWhiteSpace(FilterName);
        }

        /// <summary>
        /// Executes the save command.
        /// </summary>
        private void DoSaveCommand(object args)
        {
            DataFilterFile saved;
            // Saving under the current file's name overwrites that file and keeps its Id. Any
            // other name creates a new file with a fresh Id for the current object type.
            if (FilterFile != null && FilterFile.Name == FilterName)
            {
                saved = FilterFile;
                saved.Filters = new DataFilterProperties[0];
            }
            else
            {
                saved = new DataFilterFile();
                saved.Id = Guid.NewGuid();
                saved.Type = ObjectType.FullName;
                saved.Name = FilterName;
            }
            // save
            saved.Filters = Filters.Select(filter => filter.Serialize()).Where(item => item != null).ToArray();
            _filterService.Save(saved);
            // update state
            FilterFile = saved;
            SaveMode = false;
            _appHub.ShowNotification(CommonResources.Notification_FilterSaved);
        }

        /// <summary>
        /// Determines whether execution of save as command is possible.
        /// </summary>
        private bool DoCanSaveAsCommand(object args)
        {
            return !IsEmpty;
        }

        /// <summary>
        /// Executes the save as command.
        /// </summary>
        private void DoSaveAsCommand(object args)
        {
            SaveMode = true;
        }

        /// <summary>
        /// Executes the open command.
        /// </summary>
        private void DoOpenCommand(object args)
        {
            // remove existing filters
            RemoveAllFilters();
            // extract definition
            DataFilterFile file = (DataFilterFile)args;
            foreach (DataFilterProperties definition in file.Filters)
            {
                FilterDefinition filter = AddFilter();
                // A definition that cannot be read is removed again, without applying. The other
                // definitions still load.
                if (!filter.Deserialize(definition))
                {
                    // remove if failed to read definition
                    RemoveFilter(filter, applyFilter: false);
                }
            }
            // set state
            FilterFile = file;
            // FilterFile and FilterName are set after loading, so a later Save with the same name
            // overwrites this file.
            FilterName = file.Name;
            // apply filter
            UpdateFilters();
        }

        /// <summary>
        /// Executes the combine command.
        /// </summary>
        private void DoCombineCommand(object args)
        {
            DataFilterProperties[] current = Filters.Select(filter => filter.Serialize()).Where(item => item != null).ToArray();
            DataFilterProperties[] stored = ((DataFilterFile) args).Filters;
            foreach (DataFilterProperties item in stored)
            {
                // A stored condition is added only when no current condition equals it. Merging
                // therefore never duplicates a condition that already exists.
                if (!current.Any(i => i.Equals(item)))
                {
                    FilterDefinition filter = AddFilter();
                    if (!filter.Deserialize(item))
                    {
                        RemoveFilter(filter, applyFilter: false);
                    }
                }
            }
            // A merged set no longer matches any stored file. Clearing the name and file forces
            // the next save to create a new one, and it disables Delete.
            FilterFile = null;
            FilterName = string.Empty;
            UpdateFilters();
        }

        /// <summary>
        /// Determines whether execution of delete command is possible.
        /// </summary>
        private bool DoCanDeleteCommand(object args)
        {
            return FilterFile != null;
        }

        /// <summary>
        /// Executes the delete command.
        /// </summary>
        private void DoDeleteCommand(object args)
        {
            if (_dialogHelper.ShowYesNo(CommonResources.DialogText_DeleteFilter, CommonResources.Title_DeleteFilter))
            {
                // The file is detached from the control before deletion, so Delete and same-name
                // Save cannot target it afterwards.
                DataFilterFile file = FilterFile;
                FilterFile = null;
                _filterService.Delete(file);
                _appHub.ShowNotification(CommonResources.Notification_FilterDeleted);
                // Removing all filters applies the now-empty filter once, after the stored file is
                // gone.
                RemoveAllFilters();
            }
        }

        /// <summary>
        /// Determines whether execution of clear quick search command is possible.
        /// </summary>
        private bool DoCanClearQuickSearchCommand(object args)
        {
            return !string.IsNullOrEmpty(SearchText);
        }

        /// <summary>
        /// Executes the clear quick search command.
        /// </summary>
        private void DoClearQuickSearchCommand(object args)
        {
            // Setting the text starts the buffer timer. The immediate execution below cancels it
            // and refreshes at once.
            SearchText = string.Empty;
            _quickSearchFilterExecute();
        }

        /// <summary>
        /// Executes the quick search focus command.
        /// </summary>
        private void DoQuickSearchFocusCommand(object args)
        {
            _quickSearchTextBox.Focus();
        }

        /// <summary>
        /// Updates active filter count.
        /// </summary>
        private void UpdateActiveFiltersCount()
        {
            ActiveFiltersCount = Filters.Count(i => !i.IsEmpty);
        }

        /// <summary>
        /// Updates flag  stating if all filters are empty.
        /// </summary>
        private void UpdateIsEmpty()
        {
            IsEmpty = Filters.All(i => i.IsEmpty);
        }

        /// <summary>
        /// Occurs when filter has been changed.
        /// </summary>
        private void Criteria_FilterChanged(object sender, EventArgs e)
        {
            UpdateIsEmpty();
            UpdateActiveFiltersCount();
            // This becomes true whenever a condition is defined now, or was defined at the
            // previous change. Clearing the last condition therefore still counts as one change
            // that needs applying. Only consecutive empty states leave it false.
            IsChanged = !IsEmpty || !_wasEmpty;
            _wasEmpty = IsEmpty;
        }

        /// <summary>
        /// Occurs when filter collection state is being changed.
        /// </summary>
        private static void OnIsEmptyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ((DataFilter)sender).OnFilterChanged();
        }

        /// <summary>
        /// Occurs when filter collection state is being changed.
        /// </summary>
        private void OnFilterChanged()
        {
            // An empty filter cannot be saved, so save mode is left as soon as all filters become
            // empty.
            if (IsEmpty && SaveMode)
            {
                // cannot save empty filter - disable save mode
                SaveMode = false;
            }
        }

        /// <summary>
        /// Occurs when filter enabled is about to change.
        /// </summary>
        private static object OnIsActiveCoerce(DependencyObject sender, object value)
        {
            // Coercion runs on every IsActive assignment, including Cancel and Toggle. It may show
            // a modal dialog, and it can turn the requested value around.
            DataFilter control = (DataFilter) sender;
            bool retval = (bool) value;
            // prevent filters from activation if data object type is not supported
            if (retval && !control.IsEnabled)
            {
                retval = false;
            }
            // prevent filters from de-activation if there is something defined
            if (!retval && control.Filters.Any(i => !i.IsEmpty))
            {
                if (!control._dialogHelper.ShowYesNo(CommonResources.DialogText_RemoveFilters, CommonResources.Title_Filter))
                {
                    retval = true;
                }
            }

            return retval;
        }

        /// <summary>
        /// Occurs when filter enabled has been changed.
        /// </summary>
        private static void OnIsActiveChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ((DataFilter)sender).UpdateControlState();
        }

        /// <summary>
        /// Occurs when control enabled state has been changed.
        /// </summary>
        private void UpdateControlState()
        {
            if (!IsActive)
            {
                // Deactivating removes every filter and forgets the loaded file, so reactivating
                // starts empty.
                RemoveAllFilters();
                // reset
                FilterName = string.Empty;
                FilterFile = null;

                // With IsActive now false, ReloadData puts the quick-search filter back on the
                // view and recounts.
                ReloadData();
            }
            else
            {
                // Activating clears any quick search text, so the defined filters start from the
                // full data.
                WpfHelper.ExecuteIfCan(ClearQuickSearchCommand);
                // expand filters
                IsExpanded = true;

                // ReloadData must run after IsActive is true, so it creates the filter manager
                // instead of restoring the quick-search filter.
                ReloadData();

                // add new filter automatically
                if (Filters.Count == 0)
                {
                    AddFilter();
                }
            }
            // The grid's IsOpen follows IsActive after coercion. The value written may differ from
            // the one requested.
            UpdateIsOpen();
        }

        private void UpdateFilteredPercent()
        {
            // The percentage is rounded up, so any non-zero match shows at least 1%. For example,
            // 1 of 3 gives 33.33, shown as 34, and 0 of 3 gives 0. A zero total yields 0 and
            // avoids dividing by zero.
            FilteredPercent = TotalCount > 0 ? (int)Math.Ceiling(((double)FilteredCount / TotalCount) * 100) : 0;
        }

        /// <summary>
        /// Occurs when filtered records count has been changed.
        /// </summary>
        private static void OnFilteredCountChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ((DataFilter)sender).UpdateFilteredPercent();
        }

        /// <summary>
        /// Occurs when all records count has been changed.
        /// </summary>
        private static void OnTotalCountChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ((DataFilter)sender).UpdateFilteredPercent();
        }


        /// <summary>
        /// Occurs when preview right mouse button is released.
        /// </summary>
        /// <param name="e">
        /// The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.
        /// </param>
        protected override void OnPreviewMouseRightButtonUp(MouseButtonEventArgs e)
        {
            // handle this event
            e.Handled = true;
            // The right-button release is marked handled and passed to the right-button-down
            // handler.
            OnMouseRightButtonDown(e);
        }

        /// <summary>
        /// Occurs when state of <see cref="SaveMode"/> flag has been changed.
        /// </summary>
        private static void OnSaveModeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ((DataFilter)sender).OnSaveModeChanged();
        }

        /// <summary>
        /// Occurs when state of <see cref="SaveMode"/> flag has been changed.
        /// </summary>
        private void OnSaveModeChanged()
        {
        }

        /// <summary>
        /// Executes the toggle command.
        /// </summary>
        private void DoToggleCommand(object args)
        {
            IsActive = !IsActive;
        }

        /// <summary>
        /// Determines whether quick search filter handler.
        /// </summary>
        private bool QuickSearchFilterHandler(object c)
        {
            // Null, empty or whitespace search text matches every item, including null items.
            if (string.IsNullOrWhiteSpace(SearchText))
            {
                return true;
            }
            // With search text present, null items never match.
            if (c == null)
            {
                return false;
            }
            // Search fields are cached per item instance and cleared only when Data is replaced.
            // Edits to an item after its first search are not reflected until then.
            string[] cache = _quickSearchFieldCache[c] as string[];
            if (cache == null)
            {
                cache = GetQuickSearchFields(c, true);
                _quickSearchFieldCache[c] = cache;
            }

            string text = SearchText;
            return cache.Any(i => TextHelper.Contains(i, text, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Extracts fields relevant to quick search filter.
        /// </summary>
        private static string[] GetQuickSearchFields(object c, bool isParent)
        {
            List<string> fields = new List<string>();
            foreach (ExportProperty property in ExportPropertiesHelper.GetByType(c.GetType()))
            {
                // Only properties marked for full-text search take part. Collections and data
                // tables are excluded.
                if (property.FullTextSearch && !property.IsCollection && !property.IsDataTable)
                {
                    // Complex properties are expanded only at the top level. On nested objects,
                    // properties that have children are skipped, so recursion is limited to one
                    // level.
                    if (isParent || !property.Children.Any())
                    {
                        object value = property.Property.GetValue(c, null);
                        if (value != null)
                        {
                            if (property.Children.Any())
                            {
                                // complex type
                                fields.AddRange(GetQuickSearchFields(value, false));
                            }
                            else
                            {
                                string text = property.ConvertValue(value);
                                if (!string.IsNullOrWhiteSpace(text))
                                {
                                    fields.Add(text);
                                }
                            }
                        }
                    }
                }
            }
            // Duplicate strings are removed, so an item whose fields repeat a value is matched
            // once per distinct text.
            return fields.Distinct().ToArray();
        }

        /// <summary>
        /// Reloads data.
        /// </summary>
        private void ShowNewData()
        {
            if (_view != null)
            {
                _view.Refresh();
                FilteredCount = CollectionsHelper.Count(_view);
            }
        }

        /// <summary>
        /// Starts buffer timeout before search text gets actually applied.
        /// </summary>
        private void BufferQuickSearchFilter()
        {
            _quickSearchBufferTimer.Run();
        }

        /// <summary>
        /// Occurs when quick search text has been changed.
        /// </summary>
        private static void OnSearchTextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            DataFilter control = (DataFilter) sender;
            // start timer
            control.BufferQuickSearchFilter();
        }

        /// <summary>
        /// Occurs when text box has been updated.
        /// </summary>
        private void UpdateQuickSearch()
        {
            // QuickSearchBuffering mirrors the timer, so bound UI can show that a search is
            // pending.
            QuickSearchBuffering = _quickSearchBufferTimer.IsRunning;
            if (!_quickSearchBufferTimer.IsRunning)
            {
                // When no search is pending, the progress control is forced to full.
                _quickSearchProgressControl.InternalValueOverride = 1;
            }
        }
        private void _quickSearchFilterExecute()
        {
            // The pending timer is cancelled first, so an explicit execution is not followed by a
            // second refresh when the timer elapses.
            _quickSearchBufferTimer.Cancel();
            ShowNewData();
        }

        private void _quickSearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // handle key down as it could arrive before or after text gets updated depending on control's regional settings
            if (e.Key == Key.Return)
            {
                // Return applies the search at once instead of waiting for the timer.
                _quickSearchFilterExecute();
            }
            else if (e.Key == Key.Escape)
            {
                WpfHelper.ExecuteIfCan(ClearQuickSearchCommand);
            }
        }

        private void _quickSearchTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            _quickSearchFilterExecute();
        }

        private void _quickSearchBufferTimer_Elapsed(object sender, EventArgs e)
        {
            // The timer may raise its events off the UI thread. The view refresh is marshalled to
            // the dispatcher.
            WpfHelper.InvokeIfRequired(this, ShowNewData, DispatcherPriority.Normal);
        }

        private void _quickSearchBufferTimer_RunningChanged(object sender, EventArgs e)
        {
            // The buffering indicator update runs at Background priority, after pending input and
            // rendering.
            WpfHelper.InvokeIfRequired(this, UpdateQuickSearch, DispatcherPriority.Background);
        }
    }
}
