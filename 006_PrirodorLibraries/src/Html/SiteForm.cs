/*
 * Site-level record of a form target, built from a PageForm and matched against page forms by
 * absolute URL and method.
 */
using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.Html;
using Prirodor.Libraries.Analysis;
using Common;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;


namespace Prirodor.Libraries.Html
{
  /// <exclude/>
	public class SiteForm : SiteItem, ISiteForm, IExportable
	{
    [XmlElement("url")]
    [ExportProperty]
    [Display(Name = "SiteForm_Url", ResourceType = typeof(Common.Res.CommonResources))]
    public string Url { get; set; }

    [Display(Name = "SiteForm_Method", ResourceType = typeof(Common.Res.CommonResources))]
    [ExportProperty]
    [XmlElement("method")]
    public string Method { get; set; }

    public SiteForm() { }

    public SiteForm(PageForm obj)
    {
      Url = obj.Link.AbsoluteUrl;
      // Stored upper-cased, so "post" becomes "POST"; obj.Link and obj.Method must be non-null.
      Method = obj.Method.ToUpperInvariant();
    }

    public bool Matches(PageForm item)
    {
      // Methods compare ignoring case, so a stored "POST" matches a page's "post". A form without
      // a link returns false rather than throwing.
      return item.Link != null && String.Equals(Url, item.Link.AbsoluteUrl, StringComparison.Ordinal) && String.Equals(Method, item.Method, StringComparison.OrdinalIgnoreCase);
    }

	}
}
