/*
 * Heading rank from H1 to H6, with Undefined as zero. Since H1 is 1, a member's numeric value
 * equals the digit in its tag.
 */
using System.Xml.Serialization;

namespace Prirodor.API.Content
{
    public enum HeadingLevel
    {
        [XmlEnum(Name = "Undefined")]
        Undefined = 0,

        [XmlEnum(Name = "H1")]
        H1,

        [XmlEnum(Name = "H2")]
        H2,

        [XmlEnum(Name = "H3")]
        H3,

        [XmlEnum(Name = "H4")]
        H4,

        [XmlEnum(Name = "H5")]
        H5,

        [XmlEnum(Name = "H6")]
        H6
    }
}
