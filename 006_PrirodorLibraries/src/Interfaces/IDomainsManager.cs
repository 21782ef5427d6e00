using System;
using Prirodor.Libraries.Analysis;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Looks up the domains and hosts met during the analysis (DNS, DNS lists, whois).
    /// </summary>
    public interface IDomainsManager : IDisposable
    {
        bool IsRunning { get; }
        int CountToCheck { get; }
        IDomainHelper DomainHelper { get; }
        bool Canceled { get; }

        HostInfo Add(Uri uri);
        bool WaitForFinish(int timeout = int.MaxValue);
    }
}
