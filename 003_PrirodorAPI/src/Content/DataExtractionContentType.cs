/*
 * Names the content an extraction result was taken from, either raw source code or plain text.
 * XmlEnum fixes the serialized name, and Display names are resource keys in ApiResources.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.API.Content
{
    public enum DataExtractionContentType
    {
        [Display(ResourceType = typeof(ApiResources), Name = "DataExtractionContentType_SourceCode")]
        [XmlEnum(Name = "SourceCode")]
        SourceCode,

        [Display(ResourceType = typeof(ApiResources), Name = "DataExtractionContentType_PlainText")]
        [XmlEnum(Name = "PlainText")]
        PlainText
    }
}
