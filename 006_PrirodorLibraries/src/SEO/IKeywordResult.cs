/*
 * Declares a keyword result that exposes the keyword and whether it is a target keyword.
 */
namespace Prirodor.Libraries.SEO
{
    public interface IKeywordResult
    {
        string Keyword { get; }
        bool IsTargetKeyword { get; }
    }
}
