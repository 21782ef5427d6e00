/*
 * Classifies where a link points relative to its page: the same host, the same domain, or a
 * different domain.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.API;

namespace Prirodor.API.Content
{
    public enum DestinationType
    {
        /// <summary>
        /// None has no Display attribute, so it has no localized label. As the zero value, it is
        /// also what an unset field of this type holds.
        /// </summary>
        [XmlEnum(Name = "None")]
        None,

        [Display(ResourceType = typeof(ApiResources), Name = "DestinationType_SameHost")]
        [XmlEnum(Name = "SameHost")]
        SameHost,

        [Display(ResourceType = typeof(ApiResources), Name = "DestinationType_SameDomain")]
        [XmlEnum(Name = "SameDomain")]
        SameDomain,

        [Display(ResourceType = typeof(ApiResources), Name = "DestinationType_DifferentDomain")]
        [XmlEnum(Name = "DifferentDomain")]
        DifferentDomain
    }
}
