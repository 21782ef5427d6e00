using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.API.Content
{
    /// <summary>
    /// What is returned for each selected element. For &lt;p&gt;Hi
    /// &lt;b&gt;you&lt;/b&gt;&lt;/p&gt;, Value gives the text, Inner gives Hi
    /// &lt;b&gt;you&lt;/b&gt;, and Outer gives the whole element.
    /// </summary>
    public enum SgmlDataExtractionDataFormat
    {
        /// <summary>
        /// The value (i.e. text content) of the selected elements.
        /// </summary>
        [Display(ResourceType = typeof(ApiResources), Name = "SgmlDataExtractionDataFormat_Value")]
        [XmlEnum(Name = "Value")]
        Value,

        /// <summary>
        /// The inner source of the selected elements.
        /// </summary>
        [Display(ResourceType = typeof(ApiResources), Name = "SgmlDataExtractionDataFormat_Inner")]
        [XmlEnum(Name = "Inner")]
        Inner,

        /// <summary>
        /// The outer source of the selected elements.
        /// </summary>
        [Display(ResourceType = typeof(ApiResources), Name = "SgmlDataExtractionDataFormat_Outer")]
        [XmlEnum(Name = "Outer")]
        Outer
    }
}
