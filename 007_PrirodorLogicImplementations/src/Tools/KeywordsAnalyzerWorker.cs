/*
 * Downloads a page as bytes, parses it into plain text and extracts its distinct words as
 * keywords, then shows them as an observable list with a count and a density for each. DoWork runs
 * the parsing and returns KeywordsAnalyzerData. OnFinish stores the text, replaces the content
 * keywords, recomputes the statistics and raises KeywordsChanged, then Finish. Every record added
 * through AddKeyword is subscribed to Keyword_PropertyChanged, so editing a keyword's text
 * recomputes its statistics and the valid count. The sort member and direction are kept between
 * calls, so repeated sort requests flip the order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Prirodor.Base.Model;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.SEO;
using Prirodor.Logic.Implementations.Core;
using Common;
using Common.Res;
using Prirodor.Base.App;
using Prirodor.Base.UI;
using Prirodor.Base.Options;
using Prirodor.Base.IO;
using Prirodor.Base.Net;

namespace Prirodor.Logic.Implementations.Tools
{
	public class KeywordsAnalyzerWorker : DownloadToolWorker<byte[], KeywordsAnalyzerData>, IKeywordsAnalyzerWorker
	{
	    private readonly IContentParser _contentParser;

        /// <summary>
        /// Holds records the user defined alongside records taken from content. Defined records are
        /// inserted at the front and survive ClearKeywords, while content records are replaced on
        /// each run.
        /// </summary>
        private readonly ObservableCollection<KeywordStatistics> _keywords;

        private string _plainText;
        private int _validKeywords;

        /// <summary>
        /// Both stay null until the first public SortKeywords call, and the private SortKeywords
        /// does nothing while the member is null.
        /// </summary>
        private KeywordsSortMember? _lastKeywordsSortMember;
        private SortingDirection? _lastKeywordsSortingDirection;

        public KeywordsAnalyzerWorker(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, IOptionsManager optionsManager, IFileManager fileManager, INetProvider netProvider, IContentParser contentParser)
            : base(appHub, errorsManager, dialogHelper, applicationLog, optionsManager, fileManager, netProvider, CommonResources.Title_KeywordsAnalyzer, UrlInputType.UrlOrPath)
        {
            _contentParser = contentParser;
            _keywords = new ObservableCollection<KeywordStatistics>();
        }

	    public string PlainText
	    {
	        get { return _plainText; }
            private set
            {
                if (value == _plainText) return;
                _plainText = value;
                OnPropertyChanged(nameof(PlainText));
            }
	    }

	    public ObservableCollection<KeywordStatistics> Keywords
	    {
	        get { return _keywords; }
	    }

        public int ValidKeywords
        {
            get { return _validKeywords; }
            private set
            {
                if (value == _validKeywords) return;
                _validKeywords = value;
                OnPropertyChanged(nameof(ValidKeywords));
            }
        }

        public event EventHandler KeywordsChanged;
        public event EventHandler Finish;

	    /// <summary>
	    /// The handler is attached before Keyword is assigned, so a change notification from that
	    /// assignment reaches Keyword_PropertyChanged. Defined records go to index 0, so the newest
	    /// defined record appears first.
	    /// </summary>
	    public void AddKeyword(bool defined, string keyword = null)
        {
            var record = new KeywordStatistics
            {
                Defined = defined
            };
            record.PropertyChanged += Keyword_PropertyChanged;
            if (keyword != null)
                record.Keyword = keyword;

            if (defined)
                _keywords.Insert(0, record);
            else _keywords.Add(record);
        }

	    public void SetValidKeywords()
	    {
            // Counts only non-blank keywords. For example, "seo", "" and " " give 1.
            ValidKeywords = Keywords.Count(i => !string.IsNullOrWhiteSpace(i.Keyword));
	    }

	    /// <summary>
	    /// On the very first call, Keyword sorts ascending while Count and Density sort descending.
	    /// After that, each call flips the previous direction even if the member changes, so
	    /// Keyword then Count gives ascending, then descending.
	    /// </summary>
	    public void SortKeywords(KeywordsSortMember member)
	    {
	        _lastKeywordsSortMember = member;

	        SortingDirection direction;
	        if (_lastKeywordsSortingDirection == null)
	        {
	            switch (_lastKeywordsSortMember.Value)
	            {
	                case KeywordsSortMember.Keyword:
	                    direction = SortingDirection.Asc;
	                    break;
                    case KeywordsSortMember.Count:
                    case KeywordsSortMember.Density:
                        direction = SortingDirection.Desc;
	                    break;
	                default:
	                    throw new ArgumentOutOfRangeException();
	            }
	        }
	        else direction = _lastKeywordsSortingDirection.Value == SortingDirection.Asc ? SortingDirection.Desc : SortingDirection.Asc;

            _lastKeywordsSortingDirection = direction;

            SortKeywords();
        }

        /// <summary>
        /// Runs as the tool's work step; the content type is passed along so the parser can
        /// interpret the raw bytes.
        /// </summary>
        protected override KeywordsAnalyzerData DoWork(DownloadResult<byte[]> result)
        {
            var parserData = new ParserData(result.Result, result.ContentType);

            var content = _contentParser.ParseContent(parserData);

            // Distinct uses ordinal comparison, so words that differ only in case both stay in the
            // list.
            var keywords = AnalysisHelper.ParseKeywords(content, null)
                .Distinct(StringComparer.Ordinal)
                .OrderBy(i => i)
                .ToArray();

            return new KeywordsAnalyzerData(content, keywords);
        }

        /// <summary>
        /// A null result leaves the previous text and keywords untouched. PlainText is set first
        /// because the statistics read it, and the events fire last so listeners see the final
        /// values.
        /// </summary>
        protected override void OnFinish(KeywordsAnalyzerData result)
        {
            if (result != null)
            {
                PlainText = result.PlainText;

                InitializeContent(result.Keywords);
                UpdateContentStatisticsKeywords();
                OnKeywordsChanged();
                OnFinish();
            }
        }

        /// <summary>
        /// Only a completed run gets the custom message, and its word count comes from the stored
        /// PlainText rather than from args.
        /// </summary>
        protected override string CreateNotification(WorkerFinishEventArgs<ToolFinish<byte[], KeywordsAnalyzerData>> args)
        {
            // If not successful, call default implementation
            if (args.Status != WorkerFinishStatus.Completed)
                return base.CreateNotification(args);

            // Create custom notification message
            return TextHelper.StringFormat(CommonResources.Notification_ParsedXWords, TextHelper.GetWordsCount(PlainText));
        }

	    private void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
	    {
            if (e.NewItems != null)
                foreach (KeywordStatistics i in e.NewItems)
                    i.PropertyChanged += Keyword_PropertyChanged;

            if (e.OldItems != null)
                foreach (KeywordStatistics i in e.OldItems)
                    i.PropertyChanged -= Keyword_PropertyChanged;
        }

        private void UpdateContentStatisticsKeywords()
        {
            foreach (var i in Keywords) UpdateContentStatisticsKeyword(i);
        }

        private void UpdateContentStatisticsKeyword(KeywordStatistics record)
        {
            // Blank records keep whatever statistics they already had.
            if (string.IsNullOrWhiteSpace(record.Keyword))
                return;

            // Count and density fall to zero when there is no text. The count ignores case, and
            // the density uses the total word count of PlainText.
            record.Density = string.IsNullOrEmpty(PlainText) ? 0.0 : AnalysisHelper.GetKeywordsDensity(record.Keyword, PlainText, TextHelper.GetWordsCount(PlainText));
            record.Count = string.IsNullOrEmpty(PlainText) ? 0 : TextHelper.GetNumberOfOccurrences(record.Keyword, PlainText, StringComparison.OrdinalIgnoreCase);
        }

        private void InitializeContent(string[] contentKeywords)
        {
            UpdateKeywords(contentKeywords);
        }

        private void UpdateKeywords(string[] keywords)
        {
            // Removes only content records, then appends each new keyword as a non-defined record
            // after the defined ones.
            ClearKeywords();
            foreach (var i in keywords)
                AddKeyword(false, i);
        }

        /// <summary>
        /// Only Keyword and Highlighted changes matter here. Count and Density, which this class
        /// writes itself, fall through without any action.
        /// </summary>
        private void Keyword_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var record = (KeywordStatistics)sender;
            // Resolving the name from an expression keeps the comparison in step with the property
            // name.
            if (e.PropertyName == Common.ReflectionHelper<KeywordStatistics>.GetPropertyName(i => i.Keyword))
            {
                UpdateContentStatisticsKeyword(record);
                SetValidKeywords();
                OnKeywordsChanged();
            }
            else if (e.PropertyName == Common.ReflectionHelper<KeywordStatistics>.GetPropertyName(i => i.Highlighted))
                OnKeywordsChanged();
        }

        private void ClearKeywords()
        {
            // Defined records are captured first, and the loop walks a copy because removing from
            // the collection while enumerating it would throw.
            var defined = Keywords
                .Where(i => i.Defined)
                .ToArray();

            foreach (var i in Keywords.ToArray())
                if (!defined.Contains(i))
                    Keywords.Remove(i);
        }

	    private void OnKeywordsChanged()
        {
            KeywordsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnFinish()
        {
            Finish?.Invoke(this, EventArgs.Empty);
        }

	    private void SortKeywords()
	    {
	        // With fewer than two records, or before any sort member has been chosen, the list is
	        // left as it is.
	        if (Keywords.Count <= 1)
	            return;

            if (_lastKeywordsSortMember == null)
                return;

	        // The public SortKeywords sets member and direction together, so a member without a
	        // direction means the state is broken.
	        if (_lastKeywordsSortingDirection == null)
                throw new InvalidOperationException("_lastKeywordsSortingDirection is null");

            var keywords = Keywords.ToArray();

            // The list is emptied, then refilled from the sorted copy, so observers see a clear
            // followed by new items rather than moves.
            Keywords.Clear();
            switch (_lastKeywordsSortMember.Value)
            {
                case KeywordsSortMember.Keyword:
                    keywords = keywords.SortBy(i => i.Keyword, _lastKeywordsSortingDirection.Value).ToArray();
                    break;
                case KeywordsSortMember.Count:
                    keywords = keywords.SortBy(i => i.Count, _lastKeywordsSortingDirection.Value).ToArray();
                    break;
                case KeywordsSortMember.Density:
                    keywords = keywords.SortBy(i => i.Density, _lastKeywordsSortingDirection.Value).ToArray();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            Keywords.AddRange(keywords);
        }
	}
}
