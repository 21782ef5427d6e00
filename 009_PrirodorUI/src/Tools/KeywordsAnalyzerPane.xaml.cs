/*
 * A WPF pane that takes a keyword-analyzer worker from the service locator and uses it as its data
 * context. It shows the worker's plain text in a rich text box and lists the worker's keywords
 * through a filtered collection view. When the worker reports changed keywords, all text is reset
 * to a white background and each highlighted keyword is painted yellow. When the worker finishes,
 * the text box is refilled from PlainText. A non-empty search text starts a buffer timer whose
 * Elapsed event refreshes the view on the dispatcher, while an empty search refreshes at once.
 */
namespace Prirodor.UI.Tools
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Documents;
    using System.Windows.Threading;
    using Base.App;
    using Base.Controls;
    using Base.Export;
    using Base.Model;
    using Base.UI;
    using Common;
    using Common.Res;
    using Common.WPF;
    using Libraries.Interfaces;
    using Libraries.SEO;
    using MoreLinq;
    using RtfRichTextBox = Xceed.Wpf.Toolkit.RichTextBox;

    /// <summary>
    ///     Interaction logic for KeywordsAnalyzerPane.xaml
    /// </summary>
    public partial class KeywordsAnalyzerPane
    {
        /// <summary>
        /// Every change, whether from a binding or code, goes through OnSearchTextChanged and so
        /// reaches UpdateFilter.
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register("SearchText", typeof (string), typeof (KeywordsAnalyzerPane), new FrameworkPropertyMetadata(OnSearchTextChanged));

        private readonly IAppHub _appHub;
        private readonly IDialogHelper _dialogHelper;
        private readonly IKeywordsAnalyzerWorker _worker;
        private readonly ITaskWorkerFactory _taskWorkerFactory;

        private ICollectionView _keywordsView;

        private readonly BufferTimer _filterTimer;

        /// <summary>
        /// Connect needs _urlTextBox, which XAML assigns only inside InitializeComponent, so that
        /// call must stay after it.
        /// </summary>
        public KeywordsAnalyzerPane()
        {
            _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
            _appHub = Locator.Instance.GetInstance<IAppHub>();
            _worker = Locator.Instance.GetInstance<IKeywordsAnalyzerWorker>();
            _taskWorkerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();
            DataContext = _worker;
            _worker.KeywordsChanged += Worker_OnKeywordsChanged;
            _worker.Finish += Worker_OnFinish;

            InitializeComponent();

            _worker.Connect(_urlTextBox);

            // Built with 1000 as its argument; each non-empty search change calls Run on it, and
            // its Elapsed handler refreshes the view.
            _filterTimer = new BufferTimer(1000);
            _filterTimer.RunningChanged += FilterTimer_OnRunningChanged;
            _filterTimer.Elapsed += FilterTimer_OnElapsed;

            Padding = new Thickness(0);

            // The filter is installed once here, on the view over the worker's Keywords
            // collection.
            SetKeywordsView(_worker.Keywords);
        }

        public string SearchText
        {
            get { return GetValue(SearchTextProperty) as string; }
            set { SetValue(SearchTextProperty, value); }
        }

        /// <summary>
        /// Walks the document's context positions and finds the first case-insensitive match in
        /// each text run. For example, keyword "seo" in the run "Best SEO tips" gives index 5, so
        /// the yellow range covers "SEO". The walk then continues from that match position.
        /// </summary>
        private void HighlightKeyword(KeywordStatistics keyword)
        {
            // Keywords not marked as highlighted, blank keywords and an empty text all leave the
            // document untouched.
            if (!keyword.Highlighted)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(keyword.Keyword))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(_worker.PlainText))
            {
                return;
            }

            for (var tx = _richTextBox.Document.ContentStart;
                 tx != null && tx.CompareTo(_richTextBox.Document.ContentEnd) <= 0;
                 tx = tx.GetNextContextPosition(LogicalDirection.Forward))
            {
                var i = tx.GetTextInRun(LogicalDirection.Forward)
                          .IndexOf(keyword.Keyword, StringComparison.OrdinalIgnoreCase);
                if (i < 0)
                {
                    continue;
                }

                tx = tx.GetPositionAtOffset(i);
                if (tx == null)
                {
                    continue;
                }

                var t2 = tx.GetPositionAtOffset(keyword.Keyword.Length);
                var tr = new TextRange(tx, t2);
                tr.ApplyPropertyValue(TextElement.BackgroundProperty, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow));
            }
        }

        /// <summary>
        /// Paints the whole document white rather than removing the background property.
        /// </summary>
        private void ClearHighlighting()
        {
            var tr = new TextRange(_richTextBox.Document.ContentStart, _richTextBox.Document.ContentEnd);
            tr.ApplyPropertyValue(TextElement.BackgroundProperty, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White));
        }

        private void HighlightKeywords()
        {
            // The reset must come first, or marks from removed or unhighlighted keywords would
            // remain.
            ClearHighlighting();

            _worker.Keywords.ForEach(HighlightKeyword);
        }

        private void CopyTextMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            // Clipboard-change handling is suspended only for the length of the using block,
            // around this copy.
            using (_appHub.SuspendClipboardChange())
            {
                Clipboard.SetText(_worker.PlainText);
                _appHub.ShowNotification(CommonResources.Notification_TextCopiedToClipboard);
            }
        }

        private void TargetKeyword_OnRemove(object sender, EventArgs e)
        {
            // The sender must be a KeywordStatisticsControl; any other sender throws on the cast.
            RemoveKeyword(((Controls.KeywordStatisticsControl)sender).Keyword);
        }

        private void AddKeywordButton_OnMouseClick(object sender, RoutedEventArgs e)
        {
            _worker.AddKeyword(true);
            // Scrolls the list back to its top after adding a keyword.
            _scrollViewer.ScrollToHome();
        }

        private void RemoveKeyword(KeywordStatistics keyword)
        {
            _worker.Keywords.Remove(keyword);
            // Highlights are rebuilt so that the removed keyword's marks disappear.
            HighlightKeywords();
        }

        private void ImportButton_OnMouseClick(object sender, RoutedEventArgs e)
        {
            StringsImportExport.Import(_taskWorkerFactory, CommonResources.Title_KeywordsImport, ImportKeywords);
        }

        private void ExportButton_OnMouseClick(object sender, RoutedEventArgs e)
        {
            // Blank keywords are skipped and the rest trimmed, e.g. [" seo ", "", "tips"] exports
            // as ["seo", "tips"].
            StringsImportExport.Export(_taskWorkerFactory, CommonResources.Title_KeywordsAnalyzer, _worker.Keywords.Where(i => !string.IsNullOrWhiteSpace(i.Keyword)).Select(i => i.Keyword.Trim()).ToArray(), CommonResources.DialogText_KeywordsExported);
        }

        private void SortButton_OnMouseClick(object sender, RoutedEventArgs e)
        {
            // The button's Tag must hold a KeywordsSortMember value.
            _worker.SortKeywords((KeywordsSortMember)((TextButton)sender).Tag);
        }

        private void FilterTimer_OnElapsed(object sender, EventArgs e)
        {
            // Marshals the refresh to the pane's dispatcher if this runs on another thread.
            this.InvokeIfRequired(RefreshKeywordsView, DispatcherPriority.Normal);
        }

        private void SetKeywordsView(IEnumerable keywords)
        {
            // A collection that is already a view is used as is. Otherwise the default view is
            // taken, which is shared by every binding to that collection, so they all see this
            // filter.
            _keywordsView = keywords as ICollectionView ?? CollectionViewSource.GetDefaultView(keywords);
            _keywordsView.Filter = FilterKeyword;
        }

        private bool FilterKeyword(object item)
        {
            if (string.IsNullOrEmpty(SearchText))
            {
                return true;
            }

            // Case-insensitive substring match: search "SEO" keeps "best seo tools".
            return ((KeywordStatistics)item).Keyword.Contains(SearchText, StringComparison.OrdinalIgnoreCase);
        }

        private static void OnSearchTextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((KeywordsAnalyzerPane)sender).UpdateFilter();
        }

        private void UpdateFilter()
        {
            // Clearing the search skips the delay: any pending timer run is cancelled and the view
            // is refreshed at once.
            if (string.IsNullOrEmpty(SearchText))
            {
                _filterTimer.Cancel();
                _keywordsView.Refresh();
                return;
            }

            _filterTimer.Run();
        }

        private void FilterTimer_OnRunningChanged(object sender, EventArgs e)
        {
            // Keeps the overlay's working state in step with the timer, at background priority.
            this.InvokeIfRequired(UpdateFilterOverlay, DispatcherPriority.Background);
        }

        private void ClearSearchButton_OnPreviewMouseClick(object sender, RoutedEventArgs e)
        {
            SearchText = string.Empty;
        }

        private void Worker_OnKeywordsChanged(object sender, EventArgs e)
        {
            HighlightKeywords();
        }

        private void Worker_OnFinish(object sender, EventArgs e)
        {
            // Only replaces the text; highlights are reapplied on the next keywords change.
            _richTextBox.Text = _worker.PlainText;
        }

        /// <summary>
        /// A null array returns before SetValidKeywords. An empty array only shows a warning. A
        /// non-empty array first drops blank keywords, then appends each imported one. Any
        /// exception is shown as an error dialog.
        /// </summary>
        private void ImportKeywords(string[] keywords)
        {
            try
            {
                if (keywords == null)
                {
                    return;
                }

                if (keywords.Length == 0)
                {
                    _dialogHelper.ShowWarning(CommonResources.DialogText_NotKeywordsParsed, CommonResources.Title_KeywordsImport);
                }
                else if (keywords.Length > 0)
                {
                    // ToArray takes a snapshot, because RemoveKeyword changes the collection
                    // during this loop.
                    foreach (var keyword in _worker.Keywords.ToArray())
                    {
                        if (string.IsNullOrWhiteSpace(keyword.Keyword))
                        {
                            RemoveKeyword(keyword);
                        }
                    }

                    foreach (var newKeyword in keywords)
                    {
                        _worker.AddKeyword(true, newKeyword);
                    }
                }

                // Runs after both the empty and the non-empty import.
                _worker.SetValidKeywords();
            }
            catch (Exception exc)
            {
                _dialogHelper.ShowError(exc.Message);
            }
        }

        private void RefreshKeywordsView()
        {
            _keywordsView.Refresh();
        }

        private void UpdateFilterOverlay()
        {
            // Shows the overlay's working state while the filter timer is running.
            _filterOverlay.IsWorking = _filterTimer.IsRunning;
        }
    }
}
