using System.ComponentModel.DataAnnotations;

namespace Prirodor.API.Analysis
{
	/// <summary>
	/// The type of error.
	/// </summary>
	public enum ErrorType
	{
		/// <summary>
		/// No error.
		/// </summary>
		[XmlEnumValue((int)None)]
		None = 0,

		/// <summary>
		/// Web error.
		/// </summary>
		[Display(Name = "ErrorType_Web", ResourceType = typeof(ApiResources))]
		[XmlEnumValue((int)Web)]
		Web = 1,

		/// <summary>
		/// HTML parsing error.
		/// </summary>
		[Display(Name = "ErrorType_Parsing", ResourceType = typeof(ApiResources))]
		[XmlEnumValue((int)Parsing)]
		Parsing = 2,

		/// <summary>
		/// Custom analysis plugin error.
		/// </summary>
		[Display(Name = "ErrorType_Analysis", ResourceType = typeof(ApiResources))]
		[XmlEnumValue((int)Analysis)]
		Analysis = 3
	}
}
