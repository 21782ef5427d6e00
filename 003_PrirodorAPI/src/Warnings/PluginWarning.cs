using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.API.Analysis;

namespace Prirodor.API.Warnings
{
	/// <summary>
	/// Represents warning item happened during site analysis.
	/// </summary>
	public sealed class PluginWarning
	{
		#region Public properties

		/// <summary>
		/// Gets the severity of the warning.
		/// </summary>
		[XmlElement("severity")]
		public WarningSeverity Severity { get; set; }

		/// <summary>
		/// Gets the warning message.
		/// </summary>
		[XmlElement("message")]
		public string Message { get; set; }

		/// <summary>
		/// Gets the link to help page which describes current type of warning.
		/// </summary>
		[XmlElement("help-link")]
		public string HelpLink { get; set; }

		/// <summary>
		/// Gets the "xpath" string represenation for html docs (primarly for html analysis).
		/// Don't mix it up with html's xpath used in DOM manipulations.
		/// </summary>
		[XmlElement("xpath")]
		public string XPath { get; set; }

		/// <summary>
		/// Gets the source stream position where warning occurred.
		/// </summary>
		[XmlElement("position")]
		public StreamPosition StreamPosition { get; set; }

		#endregion
	}
}
