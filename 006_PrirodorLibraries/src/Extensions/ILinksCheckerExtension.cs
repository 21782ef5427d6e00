using Prirodor.Libraries.Extensions;

namespace Prirodor.Extensions.LinksChecker
{
    /// <summary>
    /// The links checker extension, as the container registers it.
    /// </summary>
    public interface ILinksCheckerExtension : IAnalyzerExtension
    {
    }
}
