using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Common;
using Common.Res;
using DevComponents.WpfRibbon;
using Prirodor.API;

namespace Prirodor.Extensions.FindSimilarPages
{
    /// <summary>
    /// Find similar pages setup item source enumerator
    /// </summary>
    public enum FindSimilarPagesSetupItemSource
    {
        /// <summary>
        /// Source plain text
        /// </summary>
        [Display(Name = "FindSimilarPagesSetupItemSource_PlainText", ResourceType = typeof(CommonResources))]
        PlainText,

        /// <summary>
        /// Keywords meta tag source
        /// </summary>
        [Display(Name = "FindSimilarPagesSetupItemSource_Keywords", ResourceType = typeof(CommonResources))]
        Keywords,

        /// <summary>
        /// Unique keywords meta tag source
        /// </summary>
        [Display(Name = "FindSimilarPagesSetupItemSource_UniqueKeywords", ResourceType = typeof(CommonResources))]
        UniqueKeywords,

        /// <summary>
        /// Description meta tag source
        /// </summary>
        [Display(Name = "FindSimilarPagesSetupItemSource_MetaDescription", ResourceType = typeof(CommonResources))]
        MetaDescription,

        /// <summary>
        /// Title source
        /// </summary>
        [Display(Name = "FindSimilarPagesSetupItemSource_Title", ResourceType = typeof(CommonResources))]
        Title,

        /// <summary>
        /// Source code source
        /// </summary>
        [Display(Name = "FindSimilarPagesSetupItemSource_SourceCode", ResourceType = typeof(CommonResources))]
        SourceCode
    }
}
