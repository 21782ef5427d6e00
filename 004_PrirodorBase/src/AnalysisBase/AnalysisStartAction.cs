/*
 * Three choices of what to open when an analysis starts: nothing, detailed results or the
 * summarized dashboard. Each has a localized display name and an XmlEnumValue from 0 to 2.
 */
using System.ComponentModel.DataAnnotations;
using Prirodor.API;
using Common.Res;

namespace Prirodor.Base.AnalysisBase
{
    public enum AnalysisStartAction
    {
        [Display(ResourceType = typeof(CommonResources), Name = "AnalysisStartAction_None"), XmlEnumValue(0)]
        None,
        [Display(ResourceType = typeof(CommonResources), Name = "AnalysisStartAction_DetailedResults"), XmlEnumValue(1)]
        DetailedResults,
        [Display(ResourceType = typeof(CommonResources), Name = "AnalysisStartAction_SummarizedDashboard"), XmlEnumValue(2)]
        SummarizedDashboard
    }
}
