namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// Handles the replacement of the analysis data by other data.
    /// </summary>
    public delegate void AnalysisDataChangedEventHandler(object sender, AnalysisDataChangedEventArgs e);
}
