namespace Prirodor.API.SEO
{
    /// <summary>
    /// Represents a url keyword desnity
    /// </summary>
    public interface IUrlKeywordDensity : IExportable
    {
        /// <summary>
        /// Gets the url
        /// </summary>
        string Url { get; }

        /// <summary>
        /// Gets the keyword occurence amount
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets the keyword density
        /// </summary>
        double Density { get; }
    }
}
