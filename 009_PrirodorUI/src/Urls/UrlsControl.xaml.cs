/*
 * Shows a bindable list of URLs and lets the user add, remove, export, compare and search them.
 * Services come from the locator. IsEnabled is bound to the app hub's IsRunning flag through an
 * inverting converter, so the control is disabled while a run is active. Search keeps a start
 * position in _searchIndex and the term in _searchString. SearchNext finds the next
 * case-insensitive match from that position, and ScrollToUrl brings the match into view through
 * the ScrollViewer captured on Loaded. Removal and copy actions report their results through hub
 * notifications.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Prirodor.Base.App;
using Prirodor.Base.Controls;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Common;
using Common.Res;
using Common.WPF;
using Common.WPF.Converters;
using Prirodor.Libraries.Interfaces;
using Prirodor.UI;
using Prirodor.UI.Dialogs;

namespace Prirodor.UI.Urls
{
    /// <summary>
    /// Interaction logic for UrlsControl.xaml
    /// </summary>
    public partial class UrlsControl
    {
        /// <summary>
        /// Supplied by the host. Only MenuItemRemoveAll checks it for null; every other handler
        /// dereferences it directly.
        /// </summary>
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register(nameof(Data), typeof(ObservableCollection<string>), typeof(UrlsControl));
        /// <summary>
        /// Defaults to true; the other two booleans default to false.
        /// </summary>
        public static readonly DependencyProperty ShowExportButtonsProperty = DependencyProperty.Register(nameof(ShowExportButtons), typeof(bool), typeof(UrlsControl), new PropertyMetadata(true));
        public static readonly DependencyProperty CanSearchNextProperty = DependencyProperty.Register(nameof(CanSearchNext), typeof(bool), typeof(UrlsControl));
        public static readonly DependencyProperty SearchActiveProperty = DependencyProperty.Register(nameof(SearchActive), typeof(bool), typeof(UrlsControl));
        public static readonly DependencyProperty SearchUrlProperty = DependencyProperty.Register(nameof(SearchUrl), typeof(string), typeof(UrlsControl));
        /// <summary>
        /// Index in Data where the next match lookup starts. After a hit, it holds that hit's
        /// index.
        /// </summary>
        private int _searchIndex;
        private string _searchString;
        /// <summary>
        /// Null until Loaded fires, and ScrollToUrl uses it without a check.
        /// </summary>
        private ScrollViewer _viewer;
        private readonly IDialogHelper _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
        private readonly ISiteAnalyzer _siteAnalyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();
        private readonly INavigation _navigation = Locator.Instance.GetInstance<INavigation>();
        private readonly IAppHub _appHub = Locator.Instance.GetInstance<IAppHub>();

        public ObservableCollection<string> Data
        {
            get { return GetValue(DataProperty) as ObservableCollection<string>; }
            set { SetValue(DataProperty, value); }
        }

        public bool ShowExportButtons
        {
            get { return (bool)GetValue(ShowExportButtonsProperty); }
            set { SetValue(ShowExportButtonsProperty, value); }
        }

        public bool CanSearchNext
        {
            get { return (bool)GetValue(CanSearchNextProperty); }
            set { SetValue(CanSearchNextProperty, value); }
        }

        public bool SearchActive
        {
            get { return (bool)GetValue(SearchActiveProperty); }
            set { SetValue(SearchActiveProperty, value); }
        }

        public string SearchUrl
        {
            get { return GetValue(SearchUrlProperty) as string; }
            set { SetValue(SearchUrlProperty, value); }
        }

        public UrlsControl()
        {
            // The binding is inverted, so IsRunning = true gives IsEnabled = false.
            WpfHelper.SetupBinding(this, IsEnabledProperty,
                ReflectionHelper<IAppHub>.GetPath(x => x.IsRunning),
                _appHub, BindingMode.OneWay,
                InvertedBooleanConverter.Instance);
            InitializeComponent();
            // Looked up on Loaded because the items control's template, which holds the
            // ScrollViewer, is not applied before then.
            Loaded += (sender, e) => _viewer = WpfHelper.FindVisualChild<ScrollViewer>(_itemsControl);
        }

        private void _item_OnRemove(object sender, EventArgs e)
        {
            var item = (UrlItem)sender;
            // Removes the first entry equal to the item's URL.
            Data.Remove(item.Url);
        }

        private void _buttonRemove_OnClick(object sender, RoutedEventArgs e)
        {
            _removeLabel.ContextMenu.IsOpen = true;
        }

        private void MenuItemRemoveVisited_OnClick(object sender, RoutedEventArgs e)
        {
            var total = 0;
            // Each analyzed page whose URL is still listed removes one matching entry. total
            // counts these removals for the notification.
            foreach (SitePage item in _siteAnalyzer.Data.Items)
            {
                if (Data.Contains(item.Url))
                {
                    Data.Remove(item.Url);
                    total++;
                }
            }
            _appHub.ShowNotification(CommonResources.Notification_RemovedXUrls, total);
        }

        private void MenuItemRemoveSuccessful_OnClick(object sender, RoutedEventArgs e)
        {
            var total = 0;
            foreach (SitePage item in _siteAnalyzer.Data.Items)
            {
                // Removes only pages whose status value is 1–299. For example, 200 is removed,
                // while 301, 404 and 0 are kept.
                if ((int)item.StatusDescription > 0 && (int)item.StatusDescription < 300 && Data.Contains(item.Url))
                {
                    Data.Remove(item.Url);
                    total++;
                }
            }
            _appHub.ShowNotification(CommonResources.Notification_RemovedXUrls, total);
        }

        private void MenuItemRemoveAll_OnClick(object sender, RoutedEventArgs e)
        {
            var total = 0;
            // Here a null list is reported as zero removed instead of throwing.
            if (Data != null)
            {
                total = Data.Count;
                Data.Clear();
            }
            _appHub.ShowNotification(CommonResources.Notification_RemovedXUrls, total);
        }

        private void ButtonClipboard_OnClick(object sender, RoutedEventArgs e)
        {
            _exportLabel.ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// ToArray passes a snapshot, so later edits to Data do not reach the comparison tool.
        /// </summary>
        private void MenuItemCompare_OnClick(object sender, RoutedEventArgs e) => _navigation.Open(Tool.UrlListComparison, null, new object[] { Data.ToArray() });

        private void MenuItemSaveTextFile_OnClick(object sender, RoutedEventArgs e) => ExportCommands.ExportUrlsText.Execute();

        private void MenuItemCopyToClipboard_OnClick(object sender, RoutedEventArgs e)
        {
            var text = string.Join(Environment.NewLine, Data.ToArray());
            // The scope from SuspendClipboardChange is disposed right after SetText, so it covers
            // only this write.
            using (_appHub.SuspendClipboardChange())
                Clipboard.SetText(text);
            _appHub.ShowNotification(CommonResources.Notification_UrlsCopiedToClipboard);
        }

        private void ButtonSearch_OnClick(object sender, RoutedEventArgs e)
        {
            // The previous term is passed in as the starting text. A null or empty result leaves
            // the current search state untouched.
            var searchString = UrlsSearchWindow.GetSearchText(_searchString);
            if (string.IsNullOrEmpty(searchString))
                return;

            CanSearchNext = false;
            // A new search always starts from the first URL.
            _searchIndex = 0;
            _searchString = searchString;
            var url = SearchNext();
            // With no match, the search state is cleared so the Next button and the highlight go
            // away.
            if (url == null)
            {
                _dialogHelper.ShowInfo(CommonResources.DialogText_TextNotFound, CommonResources.Title_Search);
                SearchActive = false;
                _searchString = null;
                return;
            }
            ScrollToUrl(url);
            SearchUrl = url;
        }

        private void ScrollToUrl(string url)
        {
            // The item's index is used directly as the vertical offset, one unit per item. For
            // example, index 40 scrolls to offset 40.
            var index = _itemsControl.Items.IndexOf(url);
            _viewer.ScrollToVerticalOffset(index);
            // Lets the dispatcher process the scroll so the target container can be generated
            // before ContainerFromIndex runs.
            WpfHelper.DoEvents();

            var container = _itemsControl.ItemContainerGenerator.ContainerFromIndex(index);
            // If no container was generated, nothing is brought into view, and an attached
            // debugger breaks.
            if (container != null)
                WpfHelper.FindVisualChild<UrlItem>(container).BringIntoView();
            else
                AppHelper.BreakAttachedDebugger();
        }

        private string SearchNext()
        {
            // Example: Data is [a.com, b.com/x, c.com/x] and the term is "X". Starting at 0 finds
            // b.com/x. Next moves the index to 2 and finds c.com/x, and CanSearchNext turns false
            // because 3 < 3 fails.
            var url = Data.Skip(_searchIndex).FirstOrDefault(x => x.IndexOf(_searchString, StringComparison.OrdinalIgnoreCase) >= 0);
            if (url == null)
                return null;
            // Converts the hit back into an absolute index in Data; Skip only narrowed the scan.
            var index = Data.IndexOf(url);
            _searchIndex = index;
            // Next stays available unless the hit is the last entry.
            CanSearchNext = index + 1 < Data.Count;
            SearchActive = true;
            return url;
        }

        private void ButtonSearchNext_OnClick(object sender, RoutedEventArgs e)
        {
            // Moves past the current hit so the same URL is not found again.
            _searchIndex++;
            var url = SearchNext();
            if (url == null)
            {
                // After reporting the end of the list, the search wraps around to the start.
                _dialogHelper.ShowInfo(CommonResources.DialogText_EndOfDocument, CommonResources.Title_Search);
                _searchIndex = 0;
                url = SearchNext();
            }
            ScrollToUrl(url);
            SearchUrl = url;
        }

        private void SearchCancelImageButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Resets every piece of search state, hiding the search UI and clearing the
            // highlighted URL.
            CanSearchNext = false;
            _searchIndex = 0;
            _searchString = null;
            SearchUrl = null;
            SearchActive = false;
        }

        private void ButtonAdd_OnClick(object sender, RoutedEventArgs e)
        {
            // The current URLs are passed to the dialog. A null return means the user cancelled
            // and nothing is added.
            var item = AddUrlDialog.GetUrl(Application.Current.MainWindow, Data.ToArray());
            if (item != null)
                Data.Add(item);
        }
    }
}
