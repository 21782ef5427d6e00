using Prirodor.API.Analysis;

namespace Prirodor.API.SEO
{
    /// <summary>
    /// Keyword position
    /// </summary>
    public interface IKeywordPosition : IHasSourcePosition, IHasSourcePositions, IExportable
    {
        /// <summary>
        /// Gets the keyword source
        /// </summary>
        KeywordSource Source { get; }

        /// <summary>
        /// Gets the context tag name
        /// </summary>
        string Tag { get; }

        /// <summary>
        /// Gets the context tag attribute name
        /// </summary>
        string Attribute { get; }

        /// <summary>
        /// Gets the context text
        /// </summary>
        string Context { get; }
    }
}
