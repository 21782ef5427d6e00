using System.ComponentModel.DataAnnotations;
using Prirodor.API;

namespace Prirodor.Libraries.Web.Robots
{

    /// <summary>
    /// Type of crawling option (used in the webpage settings, robots.txt file and meta robots element)
    /// </summary>
    public enum RobotCrawlingOption
    {
        /// <summary>
        /// No configuration
        /// </summary>
        [XmlEnumValue(0)]
        [Display(Name = "RobotCrawlingOption_None", ResourceType = typeof(ApiResources))]
        None = 0,

        /// <summary>
        /// The URL should not be crawled
        /// </summary>
        [XmlEnumValue(1)]
        [Display(Name = "RobotCrawlingOption_Disallow", ResourceType = typeof(ApiResources))]
        Disallow = 1,

        /// <summary>
        /// The URL should be crawled
        /// </summary>
        [Display(Name = "RobotCrawlingOption_Allow", ResourceType = typeof(ApiResources))]
        [XmlEnumValue(2)]
        Allow = 2
    }
}
