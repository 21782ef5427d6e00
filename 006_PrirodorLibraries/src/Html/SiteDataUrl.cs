/*
 * Wraps a DataUrl as a site-level item that is serialized under "data-url" and offered to API
 * callers through ISiteDataUrl.
 */
using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.API.Export;
using Prirodor.API.Html;
using Prirodor.API.LinksChecking;
using Prirodor.Libraries.Analysis;
using Common;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;


namespace Prirodor.Libraries.Html
{
  /// <exclude/>
	public class SiteDataUrl : SiteItem, ISiteDataUrl, IExportable
	{
    [ExportProperty]
    [Display(Name = "SiteDataUrl_DataUrl", ResourceType = typeof(Common.Res.CommonResources))]
    [XmlElement("data-url")]
		public DataUrl DataUrl { get; set; }

    [XmlIgnore]
    IDataUrl ISiteDataUrl.DataUrl { get { return DataUrl; } }

    public SiteDataUrl() { }

    public SiteDataUrl(DataUrl dataUrl)
    {
      this.DataUrl = dataUrl;
    }

    /// <summary>
    /// The argument's own Equals decides the match, so dataUrl must not be null or the call throws.
    /// </summary>
    public bool Matches(DataUrl dataUrl)
    {
      return dataUrl.Equals(DataUrl);
    }

	}
}
