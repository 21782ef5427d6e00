namespace Prirodor.API.Reports
{
    /// <summary>
    /// Represents padding elements of the document page
    /// </summary>
    public interface IPagePadding
    {
        /// <summary>
        /// Gets the distance from left
        /// </summary>
        double Left { get; }

        /// <summary>
        /// Gets the distance from right
        /// </summary>
        double Right { get; }

        /// <summary>
        /// Gets the distance from top
        /// </summary>
        double Top { get; }

        /// <summary>
        /// Gets the distance from bottom
        /// </summary>
        double Bottom { get; }

        /// <summary>
        /// Gets the <see cref="ReportSizeUnit"/>
        /// </summary>
        ReportSizeUnit Unit { get; }
    }
}
