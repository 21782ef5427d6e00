/*
 * Locates an item within a page's source by XPath, line, column and stream position, and flags
 * whether it is an attribute.
 */
namespace Prirodor.API.Analysis
{
    public interface ISourcePosition : IExportable
    {
        string XPath { get; }
        int LineNumber { get; }
        int ColumnNumber { get; }
        StreamPosition StreamPosition { get; }
        bool IsAttribute { get; }  
    }
}
