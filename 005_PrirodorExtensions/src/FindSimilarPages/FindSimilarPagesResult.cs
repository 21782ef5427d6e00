/*
 * Holds one accepted comparison: the setup rule, both pages, the text taken from each and the
 * score. The extension builds it through the full constructor; ExportProperty marks the rule, both
 * URLs and the score as exported values, while the pages and compared text are not exported.
 */
using System.ComponentModel.DataAnnotations;
using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Extensions;
using Common.Res;

namespace Prirodor.Extensions.FindSimilarPages
{
    public sealed class FindSimilarPagesResult : IAnalyzerExtensionResult, IExportable
    {
        /// <summary>
        /// Leaves every property null, so Url1 and Url2 then return null too.
        /// </summary>
        public FindSimilarPagesResult()
        {
        }

        public FindSimilarPagesResult(FindSimilarPagesSetupItem item, object value, SitePage page1, string content1, SitePage page2, string content2)
        {
            SetupItem = item;
            Result = value;
            Page1 = page1;
            Content1 = content1;
            Page2 = page2;
            Content2 = content2;
        }

        [ExportProperty(Identifier = "setup")]
        [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.FindSimilarPagesResult_SetupItem))]
        public FindSimilarPagesSetupItem SetupItem { get; }

        public SitePage Page1 { get; }

        /// <summary>
        /// Reads Url, not the ResponseUrl the extension compares on, and is null when Page1 is
        /// null.
        /// </summary>
        [ExportProperty(Identifier = "url1")]
        [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.FindSimilarPagesResult_Url1))]
        public string Url1 => Page1?.Url;

        public SitePage Page2 { get; }

        [ExportProperty(Identifier = "url2")]
        [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.FindSimilarPagesResult_Url2))]
        public string Url2 => Page2?.Url;

        public string Content1 { get; }

        public string Content2 { get; }

        /// <summary>
        /// Typed as object; the extension stores its decimal score here.
        /// </summary>
        [ExportProperty(Identifier = "result")]
        [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.FindSimilarPagesResult_Result))]
        public object Result { get; }
    }
}
