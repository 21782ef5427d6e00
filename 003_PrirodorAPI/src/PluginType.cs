using System.ComponentModel.DataAnnotations;

namespace Prirodor.API
{
	/// <summary>
	/// Prirodor plugin types matching to plugin base classes.
	/// </summary>
	public enum PluginType
	{
		/// <summary>
		/// Not defined, default.
		/// </summary>
		[XmlEnumValue((int)None)]
		None = 0,

		/// <summary>
		/// Prirodor analysis plugin.
		/// </summary>
		[Display(Name = "PluginType_Analysis", ResourceType = typeof(ApiResources))]
		[XmlEnumValue((int)Analysis)]
		Analysis = 1,

		/// <summary>
		/// Prirodor SEO tip plugin.
		/// </summary>
		[Display(Name = "PluginType_SeoTip", ResourceType = typeof(ApiResources))]
		[XmlEnumValue((int)SeoTip)]
		SeoTip = 2,

		/// <summary>
		/// Prirodor report plugin.
		/// </summary>
		[Display(Name = "PluginType_Report", ResourceType = typeof(ApiResources))]
		[XmlEnumValue((int)Report)]
		Report = 3
	}
}
