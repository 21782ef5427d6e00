using System.Collections.ObjectModel;
using Prirodor.Libraries.Analysis;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// The log of what the application is doing, shown in its status area.
    /// </summary>
    public interface IApplicationLog
    {
        string Current { get; }
        ObservableCollection<ApplicationLogItem> Log { get; }

        void SetInactive();
        void SetStarting(string source, string message);
        void SetRunning(string source, string message);
        void SetFinish(string source, string message);
        void Clear();
    }
}
