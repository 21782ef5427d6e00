namespace Prirodor.API.SEO
{
    /// <summary>
    /// Represents the target keyword
    /// </summary>
    public interface ITargetKeyword : IExportable
    {
        /// <summary>
        /// Gets the keyword
        /// </summary>
        string Keyword { get; }
    }
}
