namespace Prirodor.Libraries.Analysis
{
    using System;

    /// <summary>
    /// Represents a data object to carry data by when <see cref="AnalysisData.DataChanged"/> or <see cref="AnalysisData.AdditionalDataChanged"/> event is raised.
    /// </summary>
    public class AnalysisDataChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets/Sets old data.
        /// </summary>
        public AnalysisData OldData { get; }

        /// <summary>
        /// Gets/Sets new data.
        /// </summary>
        public AnalysisData NewData { get; }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="oldData">Old data.</param>
        /// <param name="newData">New data.</param>
        public AnalysisDataChangedEventArgs(AnalysisData oldData, AnalysisData newData)
        {
            // Both sides are required: a handler can always compare the old data with the new data
            // without null checks.
            OldData = oldData ?? throw new ArgumentNullException(nameof(oldData));
            NewData = newData ?? throw new ArgumentNullException(nameof(newData));
        }
    }
}
