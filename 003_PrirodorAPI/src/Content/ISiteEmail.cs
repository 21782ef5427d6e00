/*
 * Site-wide entry for one email address: its domain, its occurrence count, and the URLs of the
 * pages where it was found.
 */
using Prirodor.API.Domains;
using Prirodor.API.LinksChecking;

namespace Prirodor.API.Content
{
    public interface ISiteEmail : IExportable
    {
        string Email { get; }
        string DomainName { get; }
        int Count { get; }
        string[] Urls { get; }
    }
}
