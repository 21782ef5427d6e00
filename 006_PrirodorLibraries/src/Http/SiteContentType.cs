namespace Prirodor.Libraries.Http
{
  using System;
  using System.ComponentModel.DataAnnotations;
  using System.Xml.Serialization;

  using Prirodor.API;
  using Prirodor.API.Export;
  using Prirodor.API.Http;
  using Prirodor.Libraries.Analysis;

  using Common.Res;

  /// <summary>
  /// A content type in the context of its complete site.
  /// </summary>
  public class SiteContentType : SiteItem, ISiteContentType, IExportable
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SiteContentType"/> class.
    /// </summary>
    public SiteContentType()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SiteContentType"/> class.
    /// </summary>
    /// <param name="contentType">
    /// Type of the content.
    /// </param>
    public SiteContentType(string contentType)
    {
      // Goes through the property so any later setter logic also applies at construction.
      this.ContentType = contentType;
    }

    /// <summary>
    /// The content type value.
    /// </summary>
    private string _contentType;

    /// <summary>
    /// Gets or sets the type of the content.
    /// </summary>
    /// <value>
    /// The type of the content.
    /// </value>
    [XmlElement("content-type")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "SiteContentType_ContentType")]
    public string ContentType
    {
      get { return this._contentType; }
      set { this._contentType = value; }
    }

    /// <inheritdoc />
    public bool Matches(SitePage item)
    {
      // Case is ignored, so "text/HTML" matches "text/html". Parameters are not stripped, so
      // "text/html; charset=utf-8" does not match "text/html".
      return String.Equals(this.ContentType, item.ContentType, System.StringComparison.OrdinalIgnoreCase);
    }
  }
}
