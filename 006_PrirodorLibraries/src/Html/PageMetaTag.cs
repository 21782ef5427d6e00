/*
 * Holds a meta tag's name, http-equiv, content and charset values and its source position. The
 * class extends PageItem and is serialized and exported through attributes. The single-position
 * interface returns the stored SourcePosition, while the plural one passes the whole object to
 * AnalysisHelper.GetPositions.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.API.Html;
using Prirodor.Libraries.Analysis;
using Common.Res;
using Common.WPF.Converters;
using Prirodor.API.Export;

namespace Prirodor.Libraries.Html
{
	public class PageMetaTag : 
		PageItem,
		IPageMetaTag,
		IHasSourcePosition,
		IHasSourcePositions,
		IExportable
	{
		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to rebuild instances from XML.
		/// </summary>
		public PageMetaTag () : base ()
		{
		}

		/// <summary>
		/// The four arguments are stored as given, and SourcePosition is left unset for the caller
		/// to assign.
		/// </summary>
		public PageMetaTag (string name, string content, string httpEquiv, string charset)
			: this () {
			this.Name = name;
			this.Content = content;
			this.HttpEquiv = httpEquiv;
			this.Charset = charset;
		}

		#region IPageMetaTag Members

		[XmlElement ("name")]
		[Display (Name = "PageMetaTag_Name", ResourceType = typeof (CommonResources))]
		[ExportProperty]
		public string Name { get; set; }

		[XmlElement ("http-equiv")]
		[Display (Name = "PageMetaTag_HttpEquiv", ResourceType = typeof (CommonResources))]
		[ExportProperty]
		public string HttpEquiv { get; set; }

		/// <summary>
		/// Content and Charset are exported through HtmlDecodeConverter, while Name and HttpEquiv
		/// are exported as stored.
		/// </summary>
		[XmlElement ("content")]
		[Display (Name = "PageMetaTag_Content", ResourceType = typeof (CommonResources))]
		[ExportProperty (typeof (HtmlDecodeConverter), null)]
		public string Content { get; set; }

		[XmlElement ("charset")]
		[Display (Name = "PageMetaTag_Charset", ResourceType = typeof (CommonResources))]
		[ExportProperty (typeof (HtmlDecodeConverter), null)]
		public string Charset { get; set; }

		[XmlElement ("position")]
		[Display (Name = "PageMetaTag_SourcePosition", ResourceType = typeof (CommonResources))]
		[ExportProperty]
		public SourcePosition SourcePosition { get; set; }

		[XmlIgnore]
		ISourcePosition IHasSourcePosition.SourcePosition
		{
			get { return this.SourcePosition; }
		}

		[XmlIgnore]
		ISourcePosition[] IHasSourcePositions.SourcePositions
		{
			get { return AnalysisHelper.GetPositions(this); }
		}

		#endregion
	}
}
