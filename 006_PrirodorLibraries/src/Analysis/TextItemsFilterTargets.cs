using System;
using System.ComponentModel.DataAnnotations;
using Common.Res;

namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// The parts of a page the text filter searches.
    /// </summary>
    [Flags]
    public enum TextItemsFilterTargets
    {
        None = 0,
        [Display(Name = nameof(CommonResources.TextItemsFilterTargets_Url), ResourceType = typeof(CommonResources))]
        Url = 1,
        [Display(Name = nameof(CommonResources.TextItemsFilterTargets_Title), ResourceType = typeof(CommonResources))]
        Title = 2,
        [Display(Name = nameof(CommonResources.TextItemsFilterTargets_Keywords), ResourceType = typeof(CommonResources))]
        Keywords = 4,
        [Display(Name = nameof(CommonResources.TextItemsFilterTargets_MetaTags), ResourceType = typeof(CommonResources))]
        MetaTags = 8,
        [Display(Name = nameof(CommonResources.TextItemsFilterTargets_Images), ResourceType = typeof(CommonResources))]
        Images = 16,
        [Display(Name = nameof(CommonResources.TextItemsFilterTargets_Links), ResourceType = typeof(CommonResources))]
        Links = 32,
        [Display(Name = nameof(CommonResources.TextItemsFilterTargets_SourceCode), ResourceType = typeof(CommonResources))]
        SourceCode = 64,
        [Display(Name = nameof(CommonResources.TextItemsFilterTargets_PlainText), ResourceType = typeof(CommonResources))]
        PlainText = 128,
        QueryStrings = 256,
        Headers = 512
    }
}
