using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.SEO;

using Common.Res;

using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Plugins;

namespace Prirodor.Libraries.SEO
{
	/// <summary>
	/// Page SEO tip result
	/// </summary>
	public class PageSeoTip : SeoTipResult, IPageItem, IPageSeoTip, IExportable
	{
		/// <inheritdoc />
		[XmlIgnore]
		public SitePage Page { get; internal set; }

		/// <inheritdoc />
		string IPageSeoTip.Message => Message;

		/// <inheritdoc />
		string IPageSeoTip.Details => Details;

		/// <inheritdoc />
		string IPageSeoTip.Source => Source;

		/// <inheritdoc />
		SeoTipCategory IPageSeoTip.Category => base.Category;

		/// <inheritdoc />
		[ExportProperty]
		[Display(Name = "PageSeoTip_Plugin", ResourceType = typeof(CommonResources))]
		[XmlElement("plugin")]
		public PluginMetadata Plugin { get; set; }

		/// <summary>
		/// Initializes a new instance of the PageSeoTip
		/// </summary>
		public PageSeoTip()
		{
		}

		/// <summary>
		/// Initializes a new instance of the PageSeoTip
		/// </summary>
		/// <exception cref="ArgumentNullException">Result cannot be null, Plugin cannot be null</exception>
		/// <param name="result">SEO tip result</param>
		/// <param name="plugin">SEO tip plugin information if any</param>
		public PageSeoTip(SeoTipResult result, PluginWrapper<SeoTipPlugin> plugin)
		{
			// Both arguments are checked before any field is copied, so a failed call leaves no
			// half-filled tip.
			if(result == null)
				throw new ArgumentNullException(nameof(result));

			if(plugin == null)
				throw new ArgumentNullException(nameof(plugin));

			// Only the four tip fields are copied; Page is not set here and stays null until
			// assigned internally, and it is never written to XML.
			Category = result.Category;
			Details = result.Details;
			Message = result.Message;
			Source = result.Source;
			// Only the plugin metadata is kept, not the wrapper, so the exported tip carries the
			// plugin description without a reference to the loaded plugin.
			Plugin = plugin.Metadata;
		}
	}
}
