/*
 * Says whether a DOCTYPE uses a public or a system identifier.
 */
using System.Xml.Serialization;

namespace Prirodor.API.Html
{
    public enum DtdType
    {
        [XmlEnum(Name="Public")]
        Public,
        [XmlEnum(Name = "System")]
        System
    }
}
