/*
 * A meta tag found on a page: its name, http-equiv, content and charset attributes, with source
 * position.
 */
using Prirodor.API.Analysis;

namespace Prirodor.API.Html
{
    public interface IPageMetaTag : IHasSourcePosition, IHasSourcePositions, IExportable
    {
        string Name { get; }
        string HttpEquiv { get; }
        string Content { get; }
        string Charset { get; }
    }
}
