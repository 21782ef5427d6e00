/*
 * An exported SEO tip plugin that checks the page title against the title length bounds held in
 * the shared analysis settings, read on every access.
 */
using System.ComponentModel.Composition;
using Prirodor.API;
using Prirodor.API.SEO;
using Prirodor.Logic.Implementations.Analysis;

namespace Prirodor.Logic.Implementations.Seo.Tips
{
    [Export(typeof(SeoTipPlugin))]
    [PluginMetadata("TitleSeoTip", "Title")]
    public class TitleSeoTip : BasicSeoValidation
    {
        protected override int MinLength
        {
            get { return AnalysisSettingsCache.Instance.MinTitleLength; }
        }

        protected override int MaxLength
        {
            get { return AnalysisSettingsCache.Instance.MaxTitleLength; }
        }

        protected override PageArea Area
        {
            get { return PageArea.Title; }
        }

        public TitleSeoTip()
        {
            // A missing title and a repeated title are both reported only as tips, and checking
            // stops after a missing one.
            this.NotExistCategory = SeoTipCategory.Tip;
            this.MultipleCategory = SeoTipCategory.Tip;
        }
    }
}
