using Prirodor.API.Analysis;

namespace Prirodor.API.Warnings
{
    /// <summary>
    /// Represents analysis warning
    /// </summary>
    public interface IAnalysisWarning : IHasSourcePositions, IExportable
    {
        /// <summary>
        /// Gets the url
        /// </summary>
        string Url { get; }

        /// <summary>
        /// Gets the warning message
        /// </summary>
        string Warning { get; }

        /// <summary>
        /// Gets the <see cref="WarningSeverity"/>
        /// </summary>
        WarningSeverity Severity { get; }
    }
}
