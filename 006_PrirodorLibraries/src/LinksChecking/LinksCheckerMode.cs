/*
 * Chooses between checking links one at a time or in parallel.
 */
using System.ComponentModel.DataAnnotations;
using CR = Common.Res;

namespace Prirodor.Libraries.LinksChecking
{
    public enum LinksCheckerMode
    {
        /// <summary>
        /// Each XML value is taken from the member's own ordinal, so the values shift if members
        /// are reordered.
        /// </summary>
        [Prirodor.API.XmlEnumValue((int)LinksCheckerMode.Serial)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "LinksCheckerMode_Serial")]
        Serial,
        [Prirodor.API.XmlEnumValue((int)LinksCheckerMode.Parallel)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "LinksCheckerMode_Parallel")]
        Parallel
    }
}
