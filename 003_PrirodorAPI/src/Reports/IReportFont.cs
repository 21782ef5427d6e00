using System;
using System.Windows.Media;

namespace Prirodor.API.Reports
{
    /// <summary>
    /// Represents font parameters
    /// </summary>
    public interface IReportFont : ICloneable
    {
        /// <summary>
        /// Gets the font size
        /// </summary>
        double FontSize { get; }

        /// <summary>
        /// Gets the font family name
        /// </summary>
        string FontFamilyName { get; }

        /// <summary>
        /// Gets the text color
        /// </summary>
        Color FontColor { get; }

        /// <summary>
        /// Gets bool value indicating if the text is bold
        /// </summary>
        bool Bold { get; }

        /// <summary>
        /// Gets bool value indicating if the text is italic
        /// </summary>
        bool Italic { get; }

        /// <summary>
        /// Gets bool value indicating if the text is underline
        /// </summary>
        bool Underline { get; }
    }
}
