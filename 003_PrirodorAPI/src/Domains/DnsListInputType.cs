/*
 * Flags for the kinds of query input a DNS list accepts: IPv4, hostnames, IPv6 or Asn.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.API.Domains
{
    [Flags]
    public enum DnsListInputType
    {
        [XmlEnum(Name = "None")]
        None = 0x0,

        [Display(ResourceType = typeof(ApiResources), Name = "DnsListInputType_IPv4")]
        [XmlEnum(Name = "IPv4")]
        IPv4 = 0x1,

        [Display(ResourceType = typeof(ApiResources), Name = "DnsListInputType_Hostname")]
        [XmlEnum(Name = "Hostname")]
        Hostname = 0x2,

        /// <summary>
        /// All is 0x3, which is only IPv4 | Hostname, so it excludes IPv6 (0x4) and Asn (0x8). Test
        /// with masks or HasFlag rather than equality with All. It also has no Display label.
        /// </summary>
        [XmlEnum(Name = "All")]
        All = 0x3,

        [Display(ResourceType = typeof(ApiResources), Name = "DnsListInputType_IPv6")]
        [XmlEnum(Name = "IPv6")]
        IPv6 = 0x4,

        [Display(ResourceType = typeof(ApiResources), Name = "DnsListInputType_Asn")]
        [XmlEnum(Name = "Asn")]
        Asn = 0x8
    }
}
