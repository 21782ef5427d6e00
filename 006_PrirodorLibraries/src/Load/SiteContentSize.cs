/*
 * Pairs a site name with a ContentSizeOverview of its sizes and carries an opaque Tag that is
 * excluded from XML.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.API.Export;
using Prirodor.API.Load;
using Common;
using Common.Res;

namespace Prirodor.Libraries.Load
{
    /// <summary>
    /// SiteContent size
    /// </summary>
    public class SiteContentSize : ISiteContentSize, INotifyPropertyChanged
    {
        /// <inheritdoc cref="ISiteContentSize"/>
        [XmlElement("name")]
        [ExportProperty]
        [Display(Name = "SiteContentSize_Name", ResourceType = typeof(CommonResources))]
        public string Name { get; set; }

        /// <summary>
        /// Get-only, so only the three-argument constructor can set it; an instance created through
        /// the parameterless constructor, as in deserialization, leaves it null.
        /// </summary>
        [XmlIgnore]
        public object Tag { get; }

        /// <inheritdoc cref="ISiteContentSize"/>
        [XmlElement("detail")]
        [Display(Name = "SiteContentSize_Detail", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public ContentSizeOverview Detail { get; set; }

        /// <summary>
        /// Exposes Detail under the interface type; XmlIgnore keeps Detail from being serialized
        /// twice.
        /// </summary>
        [XmlIgnore]
        IContentSizeOverview ISiteContentSize.Detail => Detail;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor; it then fills Name and Detail
        /// through their setters.
        /// </summary>
        public SiteContentSize()
        {
        }

        public SiteContentSize(string name, object tag, ContentSizeOverview detail)
        {
            Name = name;
            Tag = tag;
            Detail = detail;
        }
    }
}
