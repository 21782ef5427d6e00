/*
 * Aggregates one doctype across the site: how many pages use it, and their URLs.
 */
using Prirodor.API.Domains;
using Prirodor.API.LinksChecking;

namespace Prirodor.API.Content
{
    public interface ISiteDoctype : IExportable
    {
        IDoctypeDeclaration Doctype { get; }
        int Count { get; }
        string[] Urls { get; }
    }
}
