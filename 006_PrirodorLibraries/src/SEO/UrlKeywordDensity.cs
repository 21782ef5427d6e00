using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.SEO;

using Common.Res;

namespace Prirodor.Libraries.SEO
{
	/// <summary>
	/// List item for page keyword density results
	/// </summary>
	public class UrlKeywordDensity : IUrlKeywordDensity, IExportable, INotifyPropertyChanged
	{
		/// <summary>
		/// Gets Id of page
		/// </summary>
		[XmlIgnore]
		public int PageId { get; }

		/// <summary>
		/// Gets or sets URL of a page
		/// </summary>
		[ExportProperty]
		[Display(Name = "UrlKeywordDensity_Url", ResourceType = typeof(CommonResources))]
		[XmlElement("url")]
		public string Url { get; set; }

		/// <summary>
		/// Gets or sets total keyword count of the page
		/// </summary>
		[ExportProperty]
		[Display(Name = "UrlKeywordDensity_Count", ResourceType = typeof(CommonResources))]
		[XmlElement("count")]
		public int Count { get; set; }

		/// <summary>
		/// Gets or sets keyword density of a page
		/// </summary>
		[ExportProperty]
		[Display(Name = "UrlKeywordDensity_Density", ResourceType = typeof(CommonResources))]
		[XmlElement("density")]
		public double Density { get; set; }

		/// <inheritdoc />
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Initializes a new instance of the UrlKeywordDensity
		/// </summary>
		public UrlKeywordDensity()
		{
		}

		/// <summary>
		/// Initializes a new instance of the UrlKeywordDensity
		/// </summary>
		/// <param name="page">Page of keyword density</param>
		/// <param name="count">Keyword count on the page</param>
		/// <param name="density">keyword density of the keywords</param>
		public UrlKeywordDensity(Analysis.SitePage page, int count, double density)
		{
			// PageId has no setter and is ignored by XML, so it is only set here; an instance
			// built by the parameterless constructor, including one read back from XML, always has
			// PageId 0. A null page throws NullReferenceException here.
			this.PageId = page.Id;
			this.Url = page.Url;
			this.Count = count;
			this.Density = density;
		}

		#region Interfaces Implementations

		/// <inheritdoc />
		public override string ToString()
		{
			// Density is formatted with the current culture, so a page "/a" with density 2.5 reads
			// "/a(2.5)" or "/a(2,5)" depending on the machine.
			return String.Format("{0}({1})", Url, Density);
		}

		#endregion
	}
}
