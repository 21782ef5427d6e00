/*
 * Exportable record of one page error: its owning page, error kind and message text.
 */
namespace Prirodor.API.Analysis
{
    public interface ISitePageError : IExportable
    {
        ISitePage Page { get; }
        ErrorType ErrorType { get; }
        string ErrorText { get; }
    }
}
