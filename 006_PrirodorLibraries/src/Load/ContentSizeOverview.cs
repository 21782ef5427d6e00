using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.API.Export;
using Prirodor.API.Load;
using Common.Res;

namespace Prirodor.Libraries.Load
{
    /// <summary>
    /// Aggregated content sizes in bytes; every value is null when no size was known.
    /// </summary>
    public class ContentSizeOverview : IContentSizeOverview, Prirodor.API.IExportable
    {
        [XmlIgnore]
        public bool IsEmpty => !Sum.HasValue;

        [Display(Name = "ContentSizeOverview_Min", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("min")]
        public long? Min { get; set; }

        [Display(Name = "ContentSizeOverview_Max", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("max")]
        public long? Max { get; set; }

        [Display(Name = "ContentSizeOverview_Avg", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("avg")]
        public long? Avg { get; set; }

        [Display(Name = "ContentSizeOverview_Sum", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("sum")]
        public long? Sum { get; set; }

        /// <summary>
        /// The byte total of the responses sent with caching headers.
        /// </summary>
        [Display(Name = "ContentSizeOverview_Cacheable", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("cacheable")]
        public long? Cacheable { get; set; }
    }
}
