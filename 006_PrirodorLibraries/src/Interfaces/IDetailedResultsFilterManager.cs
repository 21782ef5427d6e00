using System.Collections.ObjectModel;
using Prirodor.Libraries.Analysis;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// The saved filters of the detailed results.
    /// </summary>
    public interface IDetailedResultsFilterManager
    {
        ObservableCollection<DetailedResultsFilter> Items { get; }
        void Initialize();
        void Save(DetailedResultsFilter item);
        void Delete(DetailedResultsFilter item);
    }
}
