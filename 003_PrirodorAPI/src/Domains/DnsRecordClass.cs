using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.API.Domains
{
    /// <summary>
    /// DNS class codes held as ushort, matching the 16-bit class field. Display gives the short
    /// mnemonic and XmlEnum the exported name. Code 2 has no member, so casting 2 gives an unnamed
    /// value.
    /// </summary>
    public enum DnsRecordClass : ushort
    {
        /// <summary>
        /// (1) IN - The Internet
        /// </summary>
        [Display(Name = "IN")]
        [XmlEnum(Name = "INet")]
        INet = 1,

        /// <summary>
        /// (3) CH - The CHAOS class
        /// </summary>
        [Display(Name = "CH")]
        [XmlEnum(Name = "Chaos")]
        Chaos = 3,

        /// <summary>
        /// (4) HS - Hesiod 
        /// [Dyer 87]
        /// </summary>
        [Display(Name = "HS")]
        [XmlEnum(Name = "Hesiod")]
        Hesiod = 4,

        /// <summary>
        /// (254) NONE
        /// [RFC2136]
        /// </summary>
        [Display(Name = "NONE")]
        [XmlEnum(Name = "None")]
        None = 254,

        /// <summary>
        /// (255) *
        /// </summary>
        [Display(Name = "*")]
        [XmlEnum(Name = "Any")]
        Any = 255
    }
}
