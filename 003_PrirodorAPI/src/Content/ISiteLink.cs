/*
 * Site-wide link entry: its URL, how often it appears, the referring page URLs, and link-check
 * data.
 */
using Prirodor.API.Domains;
using Prirodor.API.LinksChecking;

namespace Prirodor.API.Content
{
    public interface ISiteLink : IHasLinkCheck, IExportable
    {
        string Url { get; }
        int Count { get; }
        string[] Urls { get; }
    }
}
