/*
 * A hyperlink found on a page. It exposes its URL, host, a Secured flag, anchor text and the rel,
 * hreflang, media, target and type attributes, plus source position and link data.
 */
using Prirodor.API.Analysis;
using Prirodor.API.LinksChecking;

namespace Prirodor.API.Content
{
    public interface IPageLink : IHasSourcePosition, IHasSourcePositions, IHasLink, IHasLinks, IExportable
    {
        string Url { get; }
        string Host { get; }
        bool Secured { get; }
        string Text { get; }
        string Rel { get; }
        string HrefLang { get; }
        string Media { get; }
        string Target { get; }
        string Type { get; }
    }
}
