/*
 * Plugs the level-one heading check into the SEO tip plugins through an MEF export. Its length
 * bounds come from the shared analysis settings and are read again on every access.
 */
using System.ComponentModel.Composition;
using Prirodor.API;
using Prirodor.API.SEO;
using Prirodor.Logic.Implementations.Analysis;

namespace Prirodor.Logic.Implementations.Seo.Tips
{
    [Export(typeof(SeoTipPlugin))]
    [PluginMetadata("H1SeoTip", "Heading (H1)")]
    public class H1SeoTip : BasicSeoValidation
    {
        protected override int MinLength
        {
            get { return AnalysisSettingsCache.Instance.MinH1Length; }
        }

        protected override int MaxLength
        {
            get { return AnalysisSettingsCache.Instance.MaxH1Length; }
        }

        protected override PageArea Area
        {
            get { return PageArea.Heading1; }
        }

        public H1SeoTip()
        {
            // A missing H1 and a repeated H1 are both reported as warnings.
            this.NotExistCategory = SeoTipCategory.Warning;
            this.MultipleCategory = SeoTipCategory.Warning;
        }
    }
}
