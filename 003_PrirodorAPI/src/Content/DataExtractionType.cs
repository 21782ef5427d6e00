/*
 * Lists the three ways an extraction definition can select data: regular expression, XPath, or tag
 * attribute.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.API.Content
{
    public enum DataExtractionType
    {
        /// <summary>
        /// Display names are looked up in ApiResources, while XmlEnum pins the serialized text, so
        /// renaming a member leaves stored XML readable.
        /// </summary>
        [Display(ResourceType = typeof(ApiResources), Name = "DataExtractionType_Regex")]
        [XmlEnum(Name = "Regex")]
        Regex,

        [Display(ResourceType = typeof(ApiResources), Name = "DataExtractionType_XPath")]
        [XmlEnum(Name = "XPath")]
        XPath,

        [Display(ResourceType = typeof(ApiResources), Name = "DataExtractionType_TagAttribute")]
        [XmlEnum(Name = "TagAttribute")]
        TagAttribute
    }
}
