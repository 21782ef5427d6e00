using System.Collections.ObjectModel;
using Prirodor.Libraries.Settings;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// The search engines a text can be looked up with.
    /// </summary>
    public interface ISearchEnginesManager
    {
        ObservableCollection<SearchEngine> Items { get; }
        void Initialize();
        void Reload(SearchEngine item);
        void Save(SearchEngine item);
        void Delete(SearchEngine item);
        GeneratedSearchLink[] Generate(string searchText);
        SearchEngine[] CreateDefault();
    }
}
