namespace Prirodor.API.LinksChecking
{
	using System.ComponentModel.DataAnnotations;
	using System.Xml.Serialization;

	/// <summary> Represents a link check status. </summary>
	public enum LinkCheckStatus
	{
		/// <summary> Link not checked yet. </summary>
		[Display(Name = "LinkCheckStatus_Pending", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(0)]
		Pending = 0,

		/// <summary> Link checking in progress. </summary>
		[Display(Name = "LinkCheckStatus_InProgress", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(1)]
		InProgress = 1,

		/// <summary> Link checking finished. </summary>
		[Display(Name = "LinkCheckStatus_Finished", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(2)]
		Finished = 2,

		/// <summary> Link checking canceled (user or timeout). </summary>
		[Display(Name = "LinkCheckStatus_Canceled", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(3)]
		Canceled = 3,
	}
}
