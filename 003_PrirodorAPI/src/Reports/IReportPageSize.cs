namespace Prirodor.API.Reports
{
    /// <summary>
    /// Represents page size options
    /// </summary>
    public interface IReportPageSize
    {
        /// <summary>
        /// Gets the page size name (e.g. A4)
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the size units
        /// </summary>
        ReportSizeUnit Unit { get; }

        /// <summary>
        /// Gets the page width
        /// </summary>
        double Width { get; }

        /// <summary>
        /// Gets the page height
        /// </summary>
        double Height { get; }

        /// <summary>
        /// Gets bool value indicating if the page size is read-only
        /// </summary>
        bool IsReadOnly { get; }
    }
}
