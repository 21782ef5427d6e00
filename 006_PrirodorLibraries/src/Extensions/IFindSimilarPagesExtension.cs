using Prirodor.Libraries.Extensions;

namespace Prirodor.Extensions.FindSimilarPages
{
    /// <summary>
    /// The find similar pages extension, as the container registers it.
    /// </summary>
    public interface IFindSimilarPagesExtension : IAnalyzerExtension
    {
    }
}
