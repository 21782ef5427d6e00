/*
 * A form found on a page, exposing its action, target, method, enctype and name attributes, plus
 * source positions and link data.
 */
using Prirodor.API.Analysis;
using Prirodor.API.LinksChecking;

namespace Prirodor.API.Html
{
    public interface IPageForm : IHasSourcePosition, IHasSourcePositions, IHasLink, IHasLinks, IExportable
    {
        string Action { get; }
        string Target { get; }
        string Method { get; }
        string Enctype { get; }
        string Name { get; }
    }
}
