using System;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Splits host names into the registered domain and its public suffix.
    /// </summary>
    public interface IDomainHelper
    {
        string GetDomainName(Uri uri);
        string GetDomainName(string hostname);
        string GetDomainSuffix(Uri uri);
        string GetDomainSuffix(string hostname);
    }
}
