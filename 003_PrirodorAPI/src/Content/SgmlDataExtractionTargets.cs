using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.API.Content
{
    /// <summary>
    /// These are flags. All (0x3) is Html | Xml, so a root passes under either namespace test. None
    /// (0) means neither flag is set.
    /// </summary>
    [Flags]
    public enum SgmlDataExtractionTargets
    {
        None = 0x0,

        /// <summary>
        /// All is declared before Html and Xml but is still their combination.
        /// </summary>
        [Display(ResourceType = typeof(ApiResources), Name = "SgmlDataExtractionTargets_All")]
        All = 0x3,

        /// <summary>
        /// Targets only roots with namespace = http://www.w3.org/1999/xhtml
        /// </summary>
        [Display(ResourceType = typeof(ApiResources), Name = "SgmlDataExtractionTargets_Html")]
        Html = 0x1,

        /// <summary>
        /// Targets only roots with namespace != http://www.w3.org/1999/xhtml
        /// </summary>
        [Display(ResourceType = typeof(ApiResources), Name = "SgmlDataExtractionTargets_Xml")]
        Xml = 0x2,
    }
}
