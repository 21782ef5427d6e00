using System.ComponentModel.DataAnnotations;

namespace Prirodor.API.Warnings
{
    /// <summary>
    /// Warning severity options
    /// </summary>
    public enum WarningSeverity
    {
        /// <summary>
        /// Low
        /// </summary>
        [Display(Name = "WarningSeverity_Low", ResourceType = typeof(ApiResources))]
        [XmlEnumValue(0)]
        Low,

        /// <summary>
        /// Normal
        /// </summary>
        [Display(Name = "WarningSeverity_Normal", ResourceType = typeof(ApiResources))]
        [XmlEnumValue(1)]
        Normal,

        /// <summary>
        /// High
        /// </summary>
        [Display(Name = "WarningSeverity_High", ResourceType = typeof(ApiResources))]
        [XmlEnumValue(2)]
        High
    }
}
