using Prirodor.Base;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Common.Res;

namespace Prirodor.Extensions
{
    /// <summary>
    /// Registers the post-analysis tools group in the navigation: the result panes that the
    /// extensions' ShowResults open by their type.
    /// </summary>
    public sealed class PostAnalysisToolsNodesBuilder : ANodesBuilder
    {
        public PostAnalysisToolsNodesBuilder()
            : base(AppColors.PostAnalysisToolsSectionColor)
        {
        }

        protected override void Build()
        {
            AddGroup(CommonResources.Title_PostAnalysisTools, VectorIcon.Extensions)
                .SetPriority(2)
                .SetNonPermanent()
                .AddTemplateChildren(i =>
                {
                    i.Add(CommonResources.JsCssExportExtension_Name, typeof(JsCssExport.ResultsPane)).SetTag(typeof(JsCssExport.ResultsPane)).SetNotSingleton();
                    i.Add(CommonResources.MediaExportExtension_Name, typeof(MediaExport.ResultsPane)).SetTag(typeof(MediaExport.ResultsPane)).SetNotSingleton();
                    i.Add(CommonResources.DocumentExportExtension_Name, typeof(DocumentExport.ResultsPane)).SetTag(typeof(DocumentExport.ResultsPane)).SetNotSingleton();
                    i.Add(CommonResources.FindSimilarPagesExtension_Name, typeof(FindSimilarPages.ResultsPane)).SetTag(typeof(FindSimilarPages.ResultsPane)).SetNotSingleton();
                });
        }
    }
}
