using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.API.Export;
using Prirodor.API.Load;
using Common.Res;

namespace Prirodor.Libraries.Load
{
    /// <summary>
    /// Whether a resource is minified, and how much minifying it would save.
    /// </summary>
    public class MinificationResult : IMinificationResult, Prirodor.API.IExportable
    {
        [Display(Name = "MinificationResult_IsMinified", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("minified")]
        public bool? IsMinified { get; set; }

        [Display(Name = "MinificationResult_MinifiedPercent", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("percent")]
        public double? MinifiedPercent { get; set; }

        [Display(Name = "MinificationResult_MinifiedLength", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("length")]
        public long? MinifiedLength { get; set; }
    }
}
