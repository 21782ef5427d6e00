/*
 * An image referenced by a page: URL, alt text, optional width and height, source positions and
 * link data.
 */
using Prirodor.API.Analysis;
using Prirodor.API.LinksChecking;

namespace Prirodor.API.Content
{
    public interface IPageImage : IHasSourcePosition, IHasSourcePositions, IHasLink, IHasLinks, IExportable
    {
        string Url { get; }
        string AlternateText { get; }
        int? Width { get; }
        int? Height { get; }
    }
}
