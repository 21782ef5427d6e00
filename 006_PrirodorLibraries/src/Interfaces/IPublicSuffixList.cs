using System;
using Prirodor.Libraries.Web;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// The public suffix list the domain names are split by.
    /// </summary>
    public interface IPublicSuffixList
    {
        event EventHandler Updated;

        DomainSuffix[] Suffixes { get; }

        void Initialize();
        void AutoUpdate();
        DateTime? GetLastUpdate();
        void UpdateAsync(Action<bool> finish);
        string AsString();
    }
}
