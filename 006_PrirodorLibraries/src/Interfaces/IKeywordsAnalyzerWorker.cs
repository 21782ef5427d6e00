using System;
using System.Collections.ObjectModel;
using Prirodor.Base.Model;
using Prirodor.Libraries.SEO;

namespace Prirodor.Libraries.Interfaces
{
    public interface IKeywordsAnalyzerWorker : IStringToolWorker
    {
        string PlainText { get; }
        ObservableCollection<KeywordStatistics> Keywords { get; }

        event EventHandler KeywordsChanged;
        event EventHandler Finish;

        void AddKeyword(bool defined, string keyword = null);
        void SetValidKeywords();
        void SortKeywords(KeywordsSortMember member);
    }
}
