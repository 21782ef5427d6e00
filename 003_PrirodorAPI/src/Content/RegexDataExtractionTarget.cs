/*
 * Selects whether a regex extraction runs over page source or plain text. XmlEnum fixes the stored
 * name, and Display names are resource keys in ApiResources.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.API.Content
{
    public enum RegexDataExtractionTarget
    {
        [Display(ResourceType = typeof(ApiResources), Name = "RegexDataExtractionTarget_SourceCode")]
        [XmlEnum(Name = "SourceCode")]
        SourceCode,

        [Display(ResourceType = typeof(ApiResources), Name = "RegexDataExtractionTarget_PlainText")]
        [XmlEnum(Name = "PlainText")]
        PlainText
    }
}
