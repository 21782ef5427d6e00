/*
 * Exported as an SEO tip plugin, it checks level-two headings against the H2 length bounds in the
 * shared analysis settings, which are read on each Execute.
 */
using System.ComponentModel.Composition;
using Prirodor.API;
using Prirodor.API.SEO;
using Prirodor.Logic.Implementations.Analysis;

namespace Prirodor.Logic.Implementations.Seo.Tips
{
    [Export(typeof(SeoTipPlugin))]
    [PluginMetadata("H2SeoTip", "Heading (H2)")]
    public class H2SeoTip : BasicSeoValidation
    {
        protected override int MinLength
        {
            get { return AnalysisSettingsCache.Instance.MinH2Length; }
        }

        protected override int MaxLength
        {
            get { return AnalysisSettingsCache.Instance.MaxH2Length; }
        }

        protected override PageArea Area
        {
            get { return PageArea.Heading2; }
        }

        public H2SeoTip()
        {
            // With both categories null, a page with no H2 or with several gets no tip; only empty
            // or out-of-range headings are reported.
            this.NotExistCategory = null;
            this.MultipleCategory = null;
        }
    }
}
