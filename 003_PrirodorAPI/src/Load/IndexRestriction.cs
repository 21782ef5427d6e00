namespace Prirodor.API.Load
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Xml.Serialization;

	/// <summary> Specifies types of restrictions which prevent URL indexing. </summary>
	public enum IndexRestriction
	{
		/// <summary> No restriction. </summary>
		[Display(Name = "IndexRestriction_NoRestriction", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(0)]
		NoRestriction = 0,

		/// <summary> The destination Url is denied, because it was present in the RobotsTxt file on another page (or domain). </summary>
		[Display(Name = "IndexRestriction_RobotsTxtAll", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(1)]
		RobotsTxtAll = 1,

		/// <summary> The destination Url is denied, because it was present in the RobotsTxt file on this page (or domain). </summary>
		[Display(Name = "IndexRestriction_RobotsTxtThis", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(2)]
		RobotsTxtThis = 2,
		
		/// <summary> The destination Url is denied, because it was present in a page's Meta tag (robots="noindex") on another page (or domain). </summary>
		[Display(Name = "IndexRestriction_MetaAll", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(3)]
		MetaAll = 3,

		/// <summary> The destination Url is denied, because it was present in a page's Meta tag (robots="noindex") on this page. </summary>
		[Display(Name = "IndexRestriction_MetaThis", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(4)]
		MetaThis = 4,

		/// <summary> The destination Url is denied, because it was present in a page's HTTP response header (X-Robots=noindex). </summary>
		[Obsolete("Use HttpHeaderAll or HttpHeaderThis members.")]
		[Display(Name = "IndexRestriction_HttpHeader", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(5)]
		HttpHeader = 5,
		
		/// <summary> The destination Url is denied, because it was present in a page's HTTP response header (X-Robots=noindex). </summary>
		[Display(Name = "IndexRestriction_HttpHeaderAll", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(5)]
		HttpHeaderAll = 5,

		/// <summary> The destination Url is denied, because it was present in a page's HTTP response header on this page (X-Robots=noindex). </summary>
		[Display(Name = "IndexRestriction_HttpHeaderThis", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(6)]
		HttpHeaderThis = 6,
	}
}
