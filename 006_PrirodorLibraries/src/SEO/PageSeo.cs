/*
 * Holds one page's SEO analysis result: keyword and tip arrays plus a list of area content, with
 * XML names for serialization and export attributes on the first two. The IPageSeo members read
 * these same collections, casting each into a new interface-typed array on every access. The count
 * properties read array lengths directly, so none of the three may be null.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.SEO;

using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Plugins;

using Common.Res;

namespace Prirodor.Libraries.SEO
{
	/// <summary>
	/// Page SEO analysis result
	/// </summary>
	public class PageSeo : IPageSeo, IExportable, INotifyPropertyChanged
	{
		/// <inheritdoc />
		/// <summary>
		/// Gets or sets page keywords
		/// </summary>
		[ExportProperty]
		[Display(Name = "PageSeo_Keywords", ResourceType = typeof(CommonResources))]
		[XmlArray("keywords")]
		[XmlArrayItem("i")]
		public PageKeyword[] Keywords { get; set; }

		/// <inheritdoc />
		[XmlIgnore]
		public int KeywordsCount => Keywords.Length;

		/// <inheritdoc />
		[XmlIgnore]
		IPageKeyword[] IPageSeo.Keywords => Keywords.Cast<IPageKeyword>().ToArray();

		/// <inheritdoc />
		[ExportProperty]
		[Display(Name = "PageSeo_SeoTips", ResourceType = typeof(CommonResources))]
		[XmlArray("tips")]
		[XmlArrayItem("i")]
		public PageSeoTip[] SeoTips { get; set; }

		/// <inheritdoc />
		[XmlIgnore]
		public int SeoTipsCount => SeoTips.Length;

		/// <inheritdoc />
		[XmlIgnore]
		IPageSeoTip[] IPageSeo.SeoTips => SeoTips.Cast<IPageSeoTip>().ToArray();

		/// <inheritdoc />
		[XmlArray("content")]
		[XmlArrayItem("i")]
		public List<PageAreaContent> Content { get; set; }

		/// <inheritdoc />
		[XmlIgnore]
		IPageAreaContent[] IPageSeo.Content => Content.Cast<IPageAreaContent>().ToArray();

		/// <inheritdoc />
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Initializes a new instance of the PageSeo
		/// </summary>
		public PageSeo()
		{
			// Starting empty lets the counts and interface casts work before any analysis fills
			// them, giving 0 and empty arrays.
			this.Keywords = new PageKeyword[0];
			this.SeoTips = new PageSeoTip[0];
			// Content is a list rather than an array, so areas can be added in place.
			this.Content = new List<PageAreaContent>();
		}
	}
}
