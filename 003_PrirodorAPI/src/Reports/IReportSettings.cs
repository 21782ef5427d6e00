namespace Prirodor.API.Reports
{
    /// <summary>
    /// Represents the report settings
    /// </summary>
    public interface IReportSettings
    {
        /// <summary>
        /// Gets the main text font
        /// </summary>
        IReportFont TextFont { get; }

        /// <summary>
        /// Gets the title font
        /// </summary>
        IReportFont TitleFont { get; }

        /// <summary>
        /// Gets the heading font
        /// </summary>
        IReportFont HeadingFont { get; }

        /// <summary>
        /// Gets the page numbers font
        /// </summary>
        IReportFont PageNumbersFont { get; }

        /// <summary>
        /// Gets the table headers font
        /// </summary>
        IReportFont TableHeadersFont { get; }

        /// <summary>
        /// Gets the links font
        /// </summary>
        IReportFont LinksFont { get; }

        /// <summary>
        /// Gets the secondary headings font
        /// </summary>
        IReportFont SecondaryHeadingFont { get; }

        /// <summary>
        /// Gets the page padding
        /// </summary>
        IPagePadding PagePadding { get; }

        /// <summary>
        /// Gets the title
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Gets the page size
        /// </summary>
        IReportPageSize PageSize { get; }

        /// <summary>
        /// Gets the bool value indicating if the generation date/time should be shown
        /// </summary>
        bool ShowGenerationDateTime { get; }

        /// <summary>
        /// Gets the date/time format string
        /// </summary>
        string DateTimeFormat { get; }

        /// <summary>
        /// Gets the bool value indicating if the page numbers should be shown
        /// </summary>
        bool ShowPageNumbers { get; }

        /// <summary>
        /// Gets the page numbers vertical position
        /// </summary>
        PageNumberVerticalPosition PageNumbersVerticalPosition { get; }

        /// <summary>
        /// Gets the page numbers horizontal position
        /// </summary>
        PageNumberHorizontalPosition PageNumbersHorizontalPosition { get; }

        /// <summary>
        /// Gets the logo image path
        /// </summary>
        string LogoPath { get; }
    }
}
