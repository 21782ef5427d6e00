using System.Collections.ObjectModel;
using Prirodor.Libraries.Settings;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// The DNS lists (blacklists and others) a host is looked up in.
    /// </summary>
    public interface IDnsListManager
    {
        ObservableCollection<DnsListDefinition> Items { get; }
        void Initialize();
        void Reload(DnsListDefinition item);
        void Save(DnsListDefinition item);
        void Delete(DnsListDefinition item);
        DnsListDefinition[] CreateDefault();
    }
}
