/*
 * One heading found on a page: its text, level and source position.
 */
using Prirodor.API.Analysis;

namespace Prirodor.API.Content
{
    public interface IPageHeading : IHasSourcePosition, IHasSourcePositions, IExportable
    {
        string Text { get; }
        HeadingLevel HeadingLevel { get; }
    }
}
