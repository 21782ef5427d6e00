/*
 * Category of a DNS list used in lookups. Each category has a localized label from ApiResources
 * and a fixed XML name.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.API.Domains
{
    /// <summary>
    /// Values are implicit, 0 through 4 in declaration order. Inserting a member before NoBlacklist
    /// shifts the numbers of the members after it, but their XML names stay the same.
    /// </summary>
    public enum DnsListType
    {
        [Display(ResourceType = typeof(ApiResources), Name = "DnsListType_Blacklist")]
        [XmlEnum(Name = "Blacklist")]
        Blacklist,

        [Display(ResourceType = typeof(ApiResources), Name = "DnsListType_Whitelist")]
        [XmlEnum(Name = "Whitelist")]
        Whitelist,

        [Display(ResourceType = typeof(ApiResources), Name = "DnsListType_Greylist")]
        [XmlEnum(Name = "Greylist")]
        Greylist,

        [Display(ResourceType = typeof(ApiResources), Name = "DnsListType_Yellowlist")]
        [XmlEnum(Name = "Yellowlist")]
        Yellowlist,

        [Display(ResourceType = typeof(ApiResources), Name = "DnsListType_NoBlacklist")]
        [XmlEnum(Name = "NoBlacklist")]
        NoBlacklist
    }
}
