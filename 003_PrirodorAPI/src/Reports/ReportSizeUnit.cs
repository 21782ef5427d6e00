using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Prirodor.API.Reports
{
    /// <summary>
    /// Units of size measurement
    /// </summary>
    public enum ReportSizeUnit
    {
        /// <summary>
        /// Points
        /// </summary>
        [Display(Name = "ReportSizeUnit_Points", ResourceType = typeof(ApiResources))]
        [Description("pt")]
        [XmlEnumValue(0)]
        Points,

        /// <summary>
        /// Centimeters
        /// </summary>
        [Display(Name = "ReportSizeUnit_Centimeters", ResourceType = typeof(ApiResources))]
        [Description("cm")]
        [XmlEnumValue(1)]
        Centimeters,

        /// <summary>
        /// Inches
        /// </summary>
        [Display(Name = "ReportSizeUnit_Inches", ResourceType = typeof(ApiResources))]
        [Description("in")]
        [XmlEnumValue(2)]
        Inches
    }
}
