using System.Runtime.CompilerServices;

namespace Prirodor.API.Analysis
{
	/// <summary>
	/// Represents analysis result which declares that plugin plugin returns text content.
	/// </summary>
	/// <seealso cref="Prirodor.API.Analysis.AnalysisPluginResult" />
	public sealed class TextAnalysisPluginResult : AnalysisPluginResult
	{
		#region Public properties

		/// <summary>
		/// Gets the resulting text to be shown on text tab.
		/// </summary>
		[System.Xml.Serialization.XmlText]
		public string Text { get; set; }

		/// <summary>
		/// Gets the value indicating whether <see cref="Text"/> should be wrapped in view.
		/// </summary>
		[System.Xml.Serialization.XmlElement("wrap")]
		public bool WrapText { get; set; }

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="TextAnalysisPluginResult"/> class.
		/// </summary>
		public TextAnalysisPluginResult()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TextAnalysisPluginResult"/> class
		/// with specofied text which will be shown in tab.
		/// </summary>
		/// <param name="text">The text.</param>
		public TextAnalysisPluginResult(string text)
		{
			// A null text is accepted as it is, and WrapText stays false.
			this.Text = text;
		}
	}
}
