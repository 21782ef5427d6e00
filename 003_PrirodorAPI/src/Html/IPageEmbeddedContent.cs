/*
 * Embedded object on a page: its tag kind, URL, optional width and height, MIME type, source
 * positions and link data.
 */
using Prirodor.API.Analysis;
using Prirodor.API.LinksChecking;

namespace Prirodor.API.Html
{
    public interface IPageEmbeddedContent : IHasSourcePosition, IHasSourcePositions, IHasLinks, IExportable
    {
        EmbeddedContentTag Tag { get; }
        string Url { get; }
        int? Width { get; }
        int? Height { get; }
        string MimeType { get; }
    }
}
