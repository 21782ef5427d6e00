using Prirodor.API.Analysis;

namespace Prirodor.API.SEO
{
    /// <summary>
    /// Represents a keyword on a page
    /// </summary>
    public interface IPageKeyword : IExportable, IHasSourcePositions
    {
        /// <summary>
        /// Gets the keyword
        /// </summary>
        string Keyword { get; }

        /// <summary>
        /// Gets a bool value that indicates if the target url is the this keyword
        /// </summary>
        bool IsTargetKeyword { get; }

        /// <summary>
        /// Gets the keyword rate used on the page
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets keyword density on the page
        /// </summary>
        double Density { get; }

        /// <summary>
        /// Gets the keyword appearance positions
        /// </summary>
        IKeywordPosition[] Items { get; }

        /// <summary>
        /// Gets the variations of the keyword
        /// </summary>
        string[] Variations { get; }
    }
}
