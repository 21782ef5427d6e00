/*
 * A WPF control that shows a bound collection as a row of token controls and lets the user add,
 * edit, remove, import, export, clear and sort them. ItemsSource is used as an IList for removal
 * and through dynamic calls for Add and Clear, while new items are built from the first generic
 * argument of the collection's runtime type. The Loaded handler must run before any item is added,
 * because it requires a Sort subscriber, caches the inner ScrollViewer that AddItem scrolls, and
 * fills in default edit and read-only templates from MemberPath. Dialogs and background
 * import/export work go through services resolved once from Locator.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Prirodor.API;
using Prirodor.Base.Export;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Common;
using Common.Res;
using Common.WPF;
using MoreLinq;

namespace Prirodor.Base.Controls
{
    /// <summary>
    /// Strings edit/view in items format.
    /// </summary>
    public partial class TokenItemsControl : IScrollable
    {
        /// <summary>
        /// Registered without metadata, so the default is null until a collection is bound or
        /// assigned.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(
                "ItemsSource",
                typeof (IEnumerable),
                typeof (TokenItemsControl));

        public static readonly DependencyProperty EditItemTemplateProperty =
            DependencyProperty.Register(
                "EditItemTemplate",
                typeof (DataTemplate),
                typeof (TokenItemsControl));

        public static readonly DependencyProperty ReadonlyItemTemplateProperty =
            DependencyProperty.Register(
                "ReadonlyItemTemplate",
                typeof (DataTemplate),
                typeof (TokenItemsControl));

        /// <summary>
        /// Defaults to true, so the import and export buttons show unless a host turns them off.
        /// </summary>
        public static readonly DependencyProperty ShowImportExportProperty =
            DependencyProperty.Register(
                "ShowImportExport",
                typeof (bool),
                typeof(TokenItemsControl),
                new PropertyMetadata(true));

        public static readonly DependencyProperty MemberPathProperty =
            DependencyProperty.Register(
                "MemberPath",
                typeof(string),
                typeof(TokenItemsControl));

        /// <summary>
        /// Both services are resolved in the constructor and reused for every dialog and
        /// import/export call.
        /// </summary>
        readonly IDialogHelper _dialogHelper;
        readonly ITaskWorkerFactory _taskWorkerFactory;

        /// <summary>
        /// Null until Loaded runs, and it stays null in design mode; CanScrollVertically treats
        /// null as not scrollable, while AddItem dereferences it.
        /// </summary>
        ScrollViewer _viewer;

        /// <summary>
        /// Gets or sets items source collection.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get { return GetValue(ItemsSourceProperty) as IEnumerable; }
            set
            {
                // Assigning null removes the local value instead of storing null, so the property
                // falls back to its default.
                if (value == null)
                {
                    ClearValue(ItemsSourceProperty);
                    return;
                }

                SetValue(ItemsSourceProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets template for item edit.
        /// </summary>
        /// <example>
        /// <code>
        /// [Binding] property types should be at least DependencyObject
        /// <DataTemplate x:Key="paragraph_test_item_edit">
        ///     <controls:TimeSpanTokenControl
        ///         Value="{Binding Time3, Mode=TwoWay, UpdateSourceTrigger=PropertyChanged}"
        ///         ErrorToolTip="{Binding ErrorToolTip}" />
        /// </DataTemplate>
        /// </code>
        /// </example>
        public DataTemplate EditItemTemplate
        {
            get { return (DataTemplate) GetValue(EditItemTemplateProperty); }
            set { SetValue(EditItemTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets template for read-only item.
        /// </summary>
        /// <example>
        /// <code>
        /// <DataTemplate x:Key="paragraph_test_item_readonly">
        ///     <TextBlock
        ///         Text="{Binding}" Foreground="{DynamicResource Prirodor.Theme.Foreground.String}"
        ///         VerticalAlignment="Center" HorizontalAlignment="Center" />
        /// </DataTemplate>
        /// </code>
        /// </example>
        public DataTemplate ReadonlyItemTemplate
        {
            get { return (DataTemplate) GetValue(ReadonlyItemTemplateProperty); }
            set { SetValue(ReadonlyItemTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether "import and "export" buttons should be visible.
        /// </summary>
        public bool ShowImportExport
        {
            get { return (bool) GetValue(ShowImportExportProperty); }
            set { SetValue(ShowImportExportProperty, value); }
        }

        /// <summary>
        /// Specifies member path for string item to bind to.
        /// </summary>
        public string MemberPath
        {
            get { return GetValue(MemberPathProperty) as string; }
            set { SetValue(MemberPathProperty, value); }
        }

        #region IScrollable

        public bool CanScrollVertically
        {
            get
            {
                if (_viewer == null) return false;
                // The 0.001 tolerance ignores rounding noise; for example, an ExtentHeight of
                // 200.0005 against an ActualHeight of 200 reports false.
                return _viewer.ExtentHeight - _viewer.ActualHeight > 0.001;
            }
        }

        #endregion

        /// <summary>
        /// Occurs when sorting is requested.
        /// </summary>
        public event EventHandler Sort;

        [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
        [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
        public TokenItemsControl()
        {
            _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
            _taskWorkerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();

            InitializeComponent();
            BorderBrush = AppColors.BorderBrush;
            BorderThickness = new Thickness(1);

            // Work is deferred to Loaded so templates set in XAML are already applied and win over
            // the defaults; MemberPath is read only here, so later changes do not reach the
            // generated default templates.
            Loaded += (s, e) =>
            {
                if (WpfHelper.IsInDesignMode(this)) return;

                // Outside design mode, every host must subscribe to Sort before the control loads,
                // or loading throws.
                if (Sort == null)
                    throw new Exception("Sort event should be specified.");

                // The ScrollViewer inside the items control is cached for scrolling, for the
                // scrollability check and for telling empty-area double-clicks apart from clicks
                // on items.
                _viewer = _itemsControl.FindVisualChild<ScrollViewer>();

                if (EditItemTemplate == null)
                {
                    var editFactory = new FrameworkElementFactory(typeof(EditTextTokenControl));
                    editFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding());
                    // The default editor is an EditTextTokenControl bound to the item itself, with
                    // MemberPath selecting the string member to edit.
                    editFactory.SetValue(TextTokenControl.MemberPathProperty, MemberPath);
                    EditItemTemplate = new DataTemplate { VisualTree = editFactory };
                }

                if (ReadonlyItemTemplate == null)
                {
                    var readonlyFactory = new FrameworkElementFactory(typeof(ReadonlyTextTokenControl));
                    readonlyFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding());
                    // The read-only fallback is a ReadonlyTextTokenControl with the item as its
                    // DataContext, showing the member MemberPath names.
                    readonlyFactory.SetValue(TextTokenControl.MemberPathProperty, MemberPath);
                    ReadonlyItemTemplate = new DataTemplate { VisualTree = readonlyFactory };
                }
            };
        }

        void ItemControl_OnRemove(object sender, EventArgs e)
        {
            // The token's DataContext is the item itself, so removal requires ItemsSource to
            // implement IList.
            var control = (TokenControl) sender;
            ((IList) ItemsSource).Remove(control.DataContext);
        }

        void AddButton_OnMouseClick(object sender, RoutedEventArgs e)
        {
            AddItem();
        }

        /// <summary>
        /// Confirming an edit appends a fresh item and starts editing it, so entries can be typed
        /// one after another.
        /// </summary>
        void ItemControl_OnConfirmed(object sender, EventArgs e)
        {
            AddItem();
        }

        void ItemControl_OnCanceled(object sender, EventArgs e)
        {
            // ReSharper disable once PossibleNullReferenceException
            object data = ((TokenControl) sender).DataContext;
            // An empty item (ToString null or "") is removed without asking; a non-empty one is
            // removed only if the user confirms, otherwise it is kept.
            if (!string.IsNullOrEmpty(data?.ToString()) &&
                (!UIHelper.ConfirmedRemoveItem(_dialogHelper))) return;

            ((IList) ItemsSource).Remove(data);
        }

        /// <summary>
        /// Creates the item from the collection's generic type. For example,
        /// ObservableCollection&lt;Foo&gt; gives Foo, which needs a parameterless constructor when
        /// item is null and a constructor taking a string otherwise. The item is appended through a
        /// dynamic Add.
        /// </summary>
        void AddItem(string item = null, bool startEdit = true)
        {
            dynamic list = ItemsSource;
            Type type = ItemsSource.GetType().GetGenericArguments().First();
            object newItem;
            if (item == null)
                newItem = Activator.CreateInstance(type);
            else
                newItem = Activator.CreateInstance(type, item);
            list.Add(newItem);

            // Relies on _viewer set in Loaded; each call scrolls to the newly appended item at the
            // end.
            _viewer.ScrollToEnd();

            if (startEdit)
            {
                // Pending UI work is processed first so the container for the new item can be
                // generated before it is looked up below.
                WpfHelper.DoEvents();
                var tokenControl = (_itemsControl.ItemContainerGenerator.
                    ContainerFromItem(newItem) as ContentPresenter).
                    FindVisualChild<TokenControl>();
                // Focus comes before switching the token into edit mode, so the edit starts on the
                // focused control.
                tokenControl.Focus();
                tokenControl.EditMode = true;
            }
        }

        void _itemsControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only double-clicks whose original source is the ScrollViewer itself, meaning empty
            // space rather than a token, add an item.
            if (e.OriginalSource == _viewer)
            {
                AddItem();
                e.Handled = true;
            }
        }

        void Import_OnMouseClick(object sender, RoutedEventArgs e)
        {
            StringsImportExport.Import(
                _taskWorkerFactory,
                CommonResources.Title_Text,
                importedItems =>
                {
                    // A null result returns silently, while an empty array shows a warning that
                    // nothing was parsed.
                    if (importedItems == null) return;
                    if (importedItems.Length == 0)
                    {
                        _dialogHelper.ShowWarning(
                            CommonResources.DialogText_NoItemsParsedFromFile,
                            CommonResources.Title_ItemsImport);
                        return;
                    }

                    // Each imported string goes through the string constructor with startEdit
                    // false, so no token enters edit mode, though the view still scrolls to the
                    // end after each add.
                    if (importedItems.Length > 0)
                        foreach (string item in importedItems)
                            AddItem(item, false);
                });
        }

        void Export_OnMouseClick(object sender, RoutedEventArgs e)
        {
            // Items are exported through ToString, with blank results dropped and the rest
            // trimmed; for example, " a ", "  " and "b" export as "a" and "b".
            dynamic items = ItemsSource;
            StringsImportExport.Export(
                _taskWorkerFactory,
                CommonResources.Title_Text,
                ((IEnumerable) items).
                    Cast<object>().
                    Select(i => i.ToString()).
                    Where(i => !string.IsNullOrWhiteSpace(i)).
                    Select(i => i.Trim()).ToArray());
        }

        void Clear_OnMouseClick(object sender, RoutedEventArgs e)
        {
            // The collection is cleared through a dynamic Clear, and only after the user answers
            // yes.
            if (_dialogHelper.ShowYesNo(
                CommonResources.DialogText_RemoveAllItems,
                CommonResources.Title_RemoveItems))
                ((dynamic) ItemsSource).Clear();
        }

        void Sort_OnMouseClick(object sender, RoutedEventArgs e)
        {
            // The control does no sorting itself; it only raises Sort so the subscriber that
            // Loaded required can reorder ItemsSource.
            Sort?.Invoke(this, EventArgs.Empty);
        }
    }
}
