namespace Prirodor.API.Load
{
	using System.ComponentModel.DataAnnotations;
	using System.Xml.Serialization;

	/// <summary> Represents the state of content sizes check for an entire site (aggregated content sizes) or a page. </summary>
	public enum ContentSizeState
	{
		/// <summary> The content size information is not yet available. </summary>
		[XmlEnumValue(0)]
		StandBy = 0,

		/// <summary> The Links Checker Service has been disabled. Services can be enabled or disabled in Application Preferences. </summary>
		[Display(Name = "ContentSizeState_LinksCheckerDisabled", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(1)]
		LinksCheckerDisabled = 1,

		/// <summary> The content size detail of embedded resources is not available, because the links checker has not finished checking embedded resources yet. </summary>
		[Display(Name = "ContentSizeState_LinksCheckerPending", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(2)]
		LinksCheckerPending = 2,

		/// <summary> The content size detail (of embedded resources) is calculated and available. </summary>
		[Display(Name = "ContentSizeState_Finished", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(3)]
		Finished = 3,
	}
}
