/*
 * Exported as an SEO tip plugin, it checks level-three headings against the H3 length bounds in
 * the shared analysis settings, which are read on each Execute.
 */
using System.ComponentModel.Composition;
using Prirodor.API;
using Prirodor.API.SEO;
using Prirodor.Logic.Implementations.Analysis;

namespace Prirodor.Logic.Implementations.Seo.Tips
{
    [Export(typeof(SeoTipPlugin))]
    [PluginMetadata("H3SeoTip", "Heading (H3)")]
    public class H3SeoTip : BasicSeoValidation
    {
        protected override int MinLength
        {
            get { return AnalysisSettingsCache.Instance.MinH3Length; }
        }

        protected override int MaxLength
        {
            get { return AnalysisSettingsCache.Instance.MaxH3Length; }
        }

        protected override PageArea Area
        {
            get { return PageArea.Heading3; }
        }

        public H3SeoTip()
        {
            // With both categories null, a page with no H3 or with several gets no tip; only empty
            // or out-of-range headings are reported.
            this.NotExistCategory = null;
            this.MultipleCategory = null;
        }
    }
}
