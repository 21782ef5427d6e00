/*
 * Shows a searchable quick-access list of detailed views for a site page and reports the chosen
 * view through the bubbling QuickAccess routed event. Update loads the full list and the latest
 * list from the detailed view manager, using the analyzer's summary settings and the current Page.
 * Filter then ranks them against the text box on a quiet background task and pushes the result
 * into the two bound item sources. Key and mouse handlers move the selection or end the session
 * through EndSelect. EndSelect raises the event with the item, or with null when cancelled, and
 * then clears the selection and the search text.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Model;
using Prirodor.Base.Options;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.UI.Controls
{
    /// <summary>
    ///     Interaction logic for SitePageQuickAccessControl.xaml
    /// </summary>
    public partial class SitePageQuickAccessControl : IScrollable
    {
        /// <summary>
        /// Bubbling event raised once per finished session; its argument carries the chosen
        /// DetailedViewInfo on accept and null on cancel.
        /// </summary>
        public static readonly RoutedEvent QuickAccessEvent = EventManager.RegisterRoutedEvent(
            "QuickAccess",
            RoutingStrategy.Bubble,
            typeof(QuickAccessRoutedEventHandler),
            typeof(SitePageQuickAccessControl));

        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register(
            "SearchText",
            typeof(string),
            typeof(SitePageQuickAccessControl),
            new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty FilteredItemsSourceProperty =
            DependencyProperty.Register(
                "FilteredItemsSource",
                typeof(IEnumerable),
                typeof(SitePageQuickAccessControl));

        public static readonly DependencyProperty LatestItemsSourceProperty =
            DependencyProperty.Register(
                "LatestItemsSource",
                typeof(IEnumerable),
                typeof(SitePageQuickAccessControl));

        /// <summary>
        /// Every change of Page reloads both sources and refilters through OnPageChanged.
        /// </summary>
        public static readonly DependencyProperty PageProperty = DependencyProperty.Register(
            "Page",
            typeof(SitePage),
            typeof(SitePageQuickAccessControl),
            new PropertyMetadata(OnPageChanged));

        private readonly IOptionsManager _options;

        private readonly IDetailedViewManager _detailedViewManager;

        private readonly ISiteAnalyzer _analyzer;

        private readonly ITaskWorkerFactory _factory;

        /// <summary>
        /// Full item list for the current Page, filled by Update and read by Filter.
        /// </summary>
        private DetailedViewInfo[] _source;

        /// <summary>
        /// Latest items for the current Page, shown above the full list only while the search text
        /// is empty.
        /// </summary>
        private DetailedViewInfo[] _latestSource;

        /// <summary>
        /// Set on key-down when Escape or Return already ended the session, so the matching key-up
        /// does not raise QuickAccess a second time.
        /// </summary>
        private bool _endedOnKeyDown;

        public SitePageQuickAccessControl()
        {
            // Services are resolved before InitializeComponent, so handlers wired in markup can
            // already use them.
            _options = Common.Locator.Instance.GetInstance<IOptionsManager>();
            _detailedViewManager = Common.Locator.Instance.GetInstance<IDetailedViewManager>();
            _analyzer = Common.Locator.Instance.GetInstance<ISiteAnalyzer>();
            _factory = Common.Locator.Instance.GetInstance<ITaskWorkerFactory>();

            InitializeComponent();

            // The control itself takes no keyboard focus; FocusTextBox puts focus in the text box.
            Focusable = false;

            Loaded += (a, r) =>
                {
                    SearchText = string.Empty;

                    // The radio button matching the stored sorting option is checked on every
                    // load, then the sources are reloaded.
                    if (_options.GetEnum<QuickAccessSortingMethod>(ApplicationOptions.QuickAccessSortingMethodSettingKey)
                        == QuickAccessSortingMethod.Alphabetically)
                    {
                        _sortAlphaButton.IsChecked = true;
                    }
                    else
                    {
                        _sortCountButton.IsChecked = true;
                    }

                    Update();
                };

            PreviewKeyDown += (sender, e) =>
                {
                    // Return with nothing selected raises no event here, so key-up still closes.
                    _endedOnKeyDown = e.Key == Key.Escape || (e.Key == Key.Return && _listBox.SelectedItem != null);
                    // Navigate reports whether it consumed the key; unconsumed keys go on to the
                    // text box as typing.
                    e.Handled = Navigate(e.Key);

                    // If the new selection is a ListBoxItem container rather than a data item, the
                    // same key is applied once more to step past it.
                    if (_listBox.SelectedItem is ListBoxItem)
                    {
                        Navigate(e.Key);
                    }
                };

            PreviewKeyUp += (sender, e) =>
                {
                    if (e.Key.In(Key.Return, Key.Return, Key.Escape))
                    {
                        // Return with nothing selected reaches this point and raises QuickAccess
                        // with null, because only a DetailedViewInfo is passed on accept.
                        if (!_endedOnKeyDown)
                        {
                            EndSelect(_listBox.SelectedItem, e.Key == Key.Return);
                        }

                        _endedOnKeyDown = false;
                    }
                    else if (!e.Key.In(Key.Left, Key.Right, Key.Down, Key.Up, Key.Home, Key.End, Key.PageUp, Key.PageDown))
                    {
                        // Any key that is not navigation, Return or Escape counts as an edit and
                        // reruns the filter.
                        Filter();
                    }
                };
        }

        public string SearchText
        {
            get { return GetValue(SearchTextProperty) as string; }
            set { SetValue(SearchTextProperty, value); }
        }

        public IEnumerable LatestItemsSource
        {
            get { return GetValue(LatestItemsSourceProperty) as IEnumerable; }
            // A null value clears the local value instead of storing null, so the property falls
            // back to its default.
            set
            {
                if (value == null)
                {
                    ClearValue(LatestItemsSourceProperty);
                }
                else
                {
                    SetValue(LatestItemsSourceProperty, value);
                }
            }
        }

        public IEnumerable FilteredItemsSource
        {
            get { return GetValue(FilteredItemsSourceProperty) as IEnumerable; }
            set
            {
                if (value == null)
                {
                    ClearValue(FilteredItemsSourceProperty);
                }
                else
                {
                    SetValue(FilteredItemsSourceProperty, value);
                }
            }
        }

        public SitePage Page
        {
            get { return GetValue(PageProperty) as SitePage; }
            set { SetValue(PageProperty, value); }
        }

        public bool CanScrollVertically
        {
            get { return true; }
        }

        public event QuickAccessRoutedEventHandler QuickAccess
        {
            add { AddHandler(QuickAccessEvent, value); }
            remove { RemoveHandler(QuickAccessEvent, value); }
        }

        private void Update()
        {
            // Both sources depend on the analyzer's current summary settings, so they are fetched
            // again on each update rather than cached.
            _source = _detailedViewManager.GetItemsSource(_analyzer.Data.Summary.Settings, Page);

            _latestSource = _detailedViewManager.GetLatest(_analyzer.Data.Summary.Settings, Page);

            Filter();
        }

        /// <summary>
        /// Moves the selection for navigation keys with wrap-around at both ends and returns false
        /// for any other key. An index of -1, meaning no selection, goes to the last item on Up and
        /// to the first on Down.
        /// </summary>
        private bool Navigate(Key key)
        {
            const int pageSize = 13;

            var lastIndex = _listBox.Items.Count - 1;
            var index = _listBox.SelectedIndex;

            switch (key)
            {
                case Key.Up:
                    _listBox.SelectedIndex = index > 0 ? index - 1 : lastIndex;
                    break;

                case Key.Down:
                    _listBox.SelectedIndex = index + 1 == _listBox.Items.Count ? 0 : index + 1;
                    break;

                case Key.Return:
                    // Return goes through the one-argument EndSelect, which does nothing when no
                    // item is selected.
                    EndSelect(_listBox.SelectedItem);
                    return true;

                case Key.Escape:
                    EndSelect(_listBox.SelectedItem, false);
                    return true;

                // PageDown jumps 13 rows, clamps at the end, and wraps only from the last row.
                // With 20 items, index 5 goes to 18, 18 goes to 19, and 19 goes back to 0.
                case Key.PageDown:
                    if (index == lastIndex)
                    {
                        _listBox.SelectedIndex = 0;
                    }
                    else
                    {
                        _listBox.SelectedIndex = index + pageSize <= lastIndex ? index + pageSize : lastIndex;
                    }
                    break;

                // PageUp mirrors PageDown: index 10 clamps to 0, and only index 0 wraps to the
                // last row.
                case Key.PageUp:
                    if (index == 0)
                    {
                        _listBox.SelectedIndex = lastIndex;
                    }
                    else
                    {
                        _listBox.SelectedIndex = index - pageSize >= 0 ? index - pageSize : 0;
                    }
                    break;

                case Key.Home:
                    _listBox.SelectedIndex = 0;
                    break;

                case Key.End:
                    _listBox.SelectedIndex = lastIndex;
                    break;

                default:
                    return false;
            }

            _listBox.ScrollIntoView(_listBox.SelectedItem);

            return true;
        }

        private static void OnPageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SitePageQuickAccessControl)d).Update();
        }

        /// <summary>
        /// Finds the list item that contains the clicked element and accepts its data item; clicks
        /// outside any item are left unhandled.
        /// </summary>
        private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var item = ItemsControl.ContainerFromElement(_listBox, e.OriginalSource as DependencyObject) as ListBoxItem;

            if (item != null)
            {
                EndSelect(item.DataContext);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Ignores null so that Return with no selection does not put an empty selection into the
        /// text box.
        /// </summary>
        private void EndSelect(object item)
        {
            if (item == null)
            {
                return;
            }

            Insert(item);
        }

        private void Insert(object item)
        {
            // Puts the chosen item's text into the search box before the session is accepted and
            // ended.
            _textBox.Text = (item != null ? item.ToString() : null) ?? string.Empty;

            EndSelect(item, true);
        }

        private void Filter()
        {
            // Text and sources are copied to locals so the background work uses a snapshot even if
            // fields change while it runs.
            var text = _textBox.Text ?? string.Empty;
            var source = _source;
            var latestSource = _latestSource;

            _factory.Create<Tuple<object[], object[]>>(CommonResources.Title_AutoComplete)
                .SetQuiet()
                .DoWork((w, p) =>
                    {
                        // With no search text, the latest items come first and the whole source
                        // follows in its given order.
                        if (string.IsNullOrEmpty(text))
                        {
                            return new Tuple<object[], object[]>(
                                latestSource.Cast<object>().ToArray(),
                                source.Cast<object>().ToArray());
                        }

                        // Keeps only matching items, sorted by rank (prefix before near match
                        // before substring) and then by display name.
                        var matches = source
                            .Cast<DetailedViewInfo>()
                            .Select(item => Search(item, text))
                            .Where(i => i.Item2)
                            .OrderBy(i => i.Item3)
                            .ThenBy(i => i.Item1.DetailedView.GetDisplayName())
                            .Select(i => i.Item1)
                            .Cast<object>()
                            .ToArray();

                        return new Tuple<object[], object[]>(new object[0], matches);
                    })
                .OnFinish(a =>
                    {
                        LatestItemsSource = a.Result.Item1;
                        FilteredItemsSource = a.Result.Item2;

                        // The separator is shown only when both the latest list and the filtered
                        // list have entries.
                        _separatorItem.Visibility = a.Result.Item1.Length != 0 && a.Result.Item2.Length != 0
                                                        ? Visibility.Visible
                                                        : Visibility.Collapsed;

                        // The first row is preselected; when that row is a ListBoxItem container,
                        // the second row is selected instead.
                        _listBox.SelectedIndex = 0;

                        if (_listBox.SelectedItem is ListBoxItem)
                        {
                            _listBox.SelectedIndex = 1;
                        }

                        _listBox.ScrollToTop();

                        FocusTextBox();
                    })
                .Run();
        }

        /// <summary>
        /// Returns the item, whether it matched, and a rank where a lower number is a better match;
        /// non-matches get rank 0 and are filtered out.
        /// </summary>
        private static Tuple<DetailedViewInfo, bool, int> Search(DetailedViewInfo item, string text)
        {
            var detailedView = item.DetailedView;

            var itemText = detailedView.GetDisplayName();

            // Compare for the best match
            if (itemText.StartsWith(text, StringComparison.OrdinalIgnoreCase))
            {
                return new Tuple<DetailedViewInfo, bool, int>(item, true, 1);
            }

            // Compare with a hint to misspelling
            if (Levenshtein.UnsafeVectorLevenshtein(text.ToLowerInvariant(), itemText.ToLowerInvariant())
                < (100.0 / itemText.Length))
            {
                return new Tuple<DetailedViewInfo, bool, int>(item, true, 2);
            }

            // Compare with .NET method contains ignore case, but it is worste method for a great user experiencrince
            if (itemText.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return new Tuple<DetailedViewInfo, bool, int>(item, true, 3);
            }

            return new Tuple<DetailedViewInfo, bool, int>(item, false, 0);
        }

        /// <summary>
        /// Focus is moved only when needed, and the caret is put after the existing text so typing
        /// continues at the end.
        /// </summary>
        private void FocusTextBox()
        {
            if (!_textBox.IsFocused)
            {
                _textBox.Focus();
                _textBox.CaretIndex = _textBox.Text.Length;
            }
        }

        /// <summary>
        /// Runs on the UI thread. It raises QuickAccess with the item only when accept is true and
        /// the item is a DetailedViewInfo, otherwise with null, and then resets the selection and
        /// the search text for the next session.
        /// </summary>
        private void EndSelect(object item, bool accept)
        {
            Dispatcher.InvokeIfRequired(() =>
                {
                    var args = new QuickAccessRoutedEventArgs(QuickAccessEvent, accept ? (item as DetailedViewInfo) : null);

                    RaiseEvent(args);

                    _listBox.SelectedItem = null;
                    SearchText = string.Empty;
                });
        }

        /// <summary>
        /// The radio button's Tag holds the sorting method; it is saved to the options and the
        /// sources are reloaded only when a Page is set.
        /// </summary>
        private void OnSortRadioButtonChecked(object sender, RoutedEventArgs e)
        {
            var method = (QuickAccessSortingMethod)((RadioButton)sender).Tag;
            _options.SetEnum(ApplicationOptions.QuickAccessSortingMethodSettingKey, method);

            if (Page != null)
            {
                Update();
            }
        }
    }
}
