/*
 * Adds a Reports group with priority 2 to the navigation, tagged as the report section and marked
 * non-permanent. The group's template children open report viewer panes.
 */
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.Libraries.Reports;
using Common.Res;

namespace Prirodor.UI.Reports
{
    public sealed class ReportsNodesBuilder : ANodesBuilder
    {
        public ReportsNodesBuilder()
        	: base(Prirodor.Base.AppColors.ReportsSectionColor)
        {
        }

        protected override void Build()
        {
            AddGroup(CommonResources.Title_Reports, VectorIcon.Reports)
                .SetPriority(2)
                .SetTag(SectionNode.ReportSection)
                .SetNonPermanent()
                .AddTemplateChildren(i => 
                {
                    // The child is marked non-singleton and tagged with ReportUI.Viewer.
                    i.Add(CommonResources.Title_Report, typeof(ReportViewerPane))
                     .SetTag(ReportUI.Viewer)
                     .SetNotSingleton();
                });
        }
    }
}
