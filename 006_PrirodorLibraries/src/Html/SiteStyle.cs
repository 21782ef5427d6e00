/*
 * Holds a stylesheet URL and its style text for XML serialization and export; unlike the other
 * site items, it derives from no base class.
 */
using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.Html;
using Common;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Html
{
  /// <exclude/>
	public sealed class SiteStyle : ISiteStyle, IExportable, INotifyPropertyChanged
	{
    /// <summary>
    /// Kept in memory only, because XmlIgnore leaves it out of the serialized form.
    /// </summary>
    [XmlIgnore]
		public int PageId { get; set; }

    [Display(Name = "SiteStyle_Url", ResourceType = typeof(Common.Res.CommonResources))]
    [XmlElement("url")]
    [ExportProperty]
    public string Url { get; set; }

    [ExportProperty]
    [XmlElement("styles")]
    [Display(Name = "SiteStyle_Styles", ResourceType = typeof(Common.Res.CommonResources))]
    public string Styles { get; set; }

    public event PropertyChangedEventHandler PropertyChanged;

    public SiteStyle() { }

  }
}
