using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using System.Web;

using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.SEO;

using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Plugins;

using Common;
using Common.Res;
using Common.WPF.Converters;

namespace Prirodor.Libraries.SEO
{
	/// <summary>
	/// Site duplicate content
	/// </summary>
	public class SiteDuplicateContent : SiteItem, ISiteDuplicateContent, IExportable
	{
		/// <inheritdoc />
		[ExportProperty(typeof(EnumLocalizationConverter))]
		[Display(Name = "SiteDuplicateContent_Area", ResourceType = typeof(CommonResources))]
		[XmlElement("area")]
		public PageArea Area { get; set; }

		/// <inheritdoc />
		[XmlIgnore]
		public string AreaName => EnumHelper.GetDisplayName(Area);

		/// <inheritdoc />
		[XmlIgnore]
		public string TagName => EnumHelper.GetDescription(Area);

		/// <inheritdoc />
		[ExportProperty]
		[Display(Name = "SiteDuplicateContent_Content", ResourceType = typeof(CommonResources))]
		[XmlElement("content")]
		public string Content { get; set; }

		/// <summary>
		/// Initializes a new instance of the SiteDuplicateContent
		/// </summary>
		public SiteDuplicateContent(IPageAreaContent info)
		{
			// There is no parameterless constructor, so this type cannot be read back by
			// XmlSerializer. A null info throws here.
			this.Area = info.Area;
			this.Content = info.Content;
		}

		/// <summary>
		/// Compares this item with the specified content
		/// </summary>
		/// <param name="item">Content to compare with</param>
		/// <returns>True if area and content match</returns>
		public bool Matches(PageAreaContent item)
		{
			// Area must be equal, but content ignores case, so "Home" and "HOME" in the same area
			// count as one duplicate. A null item throws; two null contents match.
			return Area == item.Area &&
				String.Equals(Content, item.Content, StringComparison.OrdinalIgnoreCase);
		}
	}
}
