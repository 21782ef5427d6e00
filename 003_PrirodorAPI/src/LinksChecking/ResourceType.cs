namespace Prirodor.API.LinksChecking
{
	using System.ComponentModel.DataAnnotations;
	using System.Xml.Serialization;

	/// <summary> Represents a resource type. </summary>
	public enum ResourceType
	{
		/// <summary> The resource type is undetermined. </summary>
		[XmlEnumValue(0)]
		None = 0,

		/// <summary> A web link (&lt;A&gt; HTML element and similar). </summary>
		[Display(Name = "ResourceType_Link", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(1)]
		Link = 1,

		/// <summary> An image (&lt;IMG&gt; HTML element and similar). </summary>
		[Display(Name = "ResourceType_Image", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(2)]
		Image = 2,

		/// <summary> A cascading style sheet (&lt;LINK&gt; HTML element with relation type). </summary>
		[Display(Name = "ResourceType_ResourceLink", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(3)]
		ResourceLink = 3,

		/// <summary> A JavaScript file (&lt;SCRIPT&gt; HTML element). </summary>
		[Display(Name = "ResourceType_Script", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(4)]
		Script = 4,

		/// <summary> An embedded resource (&lt;IFRAME&gt;, &lt;FORM&gt; and other HTML elements). </summary>
		[Display(Name = "ResourceType_Embedded", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(5)]
		Embedded = 5,
	}
}
