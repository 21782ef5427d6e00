using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Http.Html;
using Prirodor.Libraries.Interfaces.Html;
using Prirodor.Libraries.Interfaces.Processors;
using Prirodor.Libraries.Summaries;
using Prirodor.Libraries.Warnings;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.SEO;
using Prirodor.Libraries.Content;


namespace Prirodor.Logic.Implementations.Analysis.Processors
{
    #region Implementation
    /// <summary>
    /// Summaries data analysis processor class.
    /// </summary>
    public partial class AnalysisDataSummaryProcessor : IAnalysisDataSummaryProcessor
    {
    }
    #endregion

}
