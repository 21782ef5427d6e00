/*
 * An exported SEO tip plugin that checks the page's meta description against the description
 * length bounds held in the shared analysis settings.
 */
using System.ComponentModel.Composition;
using Prirodor.API;
using Prirodor.API.SEO;
using Prirodor.Logic.Implementations.Analysis;

namespace Prirodor.Logic.Implementations.Seo.Tips
{
    [Export(typeof(SeoTipPlugin))]
    [PluginMetadata("MetaDescriptionSeoTip", "Meta Description")]
    public class MetaDescriptionSeoTip : BasicSeoValidation
    {
        protected override int MinLength
        {
            get { return AnalysisSettingsCache.Instance.MinMetaDescriptionLength; }
        }

        protected override int MaxLength
        {
            get { return AnalysisSettingsCache.Instance.MaxMetaDescriptionLength; }
        }

        protected override PageArea Area
        {
            get { return PageArea.MetaDescription; }
        }

        public MetaDescriptionSeoTip()
        {
            // A missing description counts as a warning, but several descriptions rank only as a
            // tip and are still each checked for length.
            this.NotExistCategory = SeoTipCategory.Warning;
            this.MultipleCategory = SeoTipCategory.Tip;
        }
    }
}
