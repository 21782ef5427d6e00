using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Prirodor.API.Warnings;

namespace Prirodor.API.Analysis
{
	/// <summary>
	/// Represents the base class for all types of results of <see cref="AnalysisPlugin"/>.
	/// </summary>
	[XmlInclude(typeof(CollectionAnalysisPluginResult))]
	[XmlInclude(typeof(TextAnalysisPluginResult))]
	[XmlInclude(typeof(EmptyAnalysisPluginResult))]
	public abstract class AnalysisPluginResult
	{
		#region Public properties

		/// <summary>
		/// Gets the warnings occurred during analysis.
		/// </summary>
		[XmlIgnore]
		public PluginWarning[] Warnings
		{
			get
			{
				return _warnings.ToArray();
			}
		}

		#endregion

		/// <summary>
		/// Creates the new instance of <see cref="CollectionAnalysisPluginResult"/> analysis result.
		/// </summary>
		/// <param name="data">
		/// The collection which will be shown in grid-view.
		/// Non-supported variables and <code>null</code> values will be shown as empty string.
		/// <code>null</code> are allowed and render empty grid.
		/// </param>
		/// <returns>The new instance of <see cref="CollectionAnalysisPluginResult"/>.</returns>
		public static CollectionAnalysisPluginResult CreateCollection(IEnumerable data)
		{
			return new CollectionAnalysisPluginResult(data);
		}

		/// <summary>
		/// Creates the new instance of <see cref="TextAnalysisPluginResult"/> result.
		/// </summary>
		/// <param name="text">The text to show on result tab.</param>
		/// <returns>The new instance of <see cref="TextAnalysisPluginResult"/>.</returns>
		public static TextAnalysisPluginResult CreateText(string text)
		{
			return new TextAnalysisPluginResult(text);
		}

		/// <summary>
		/// Creates the new instance of <see cref="EmptyAnalysisPluginResult"/> result.
		/// </summary>
		/// <returns>The new instance of <see cref="EmptyAnalysisPluginResult"/>.</returns>
		public static EmptyAnalysisPluginResult CreateEmpty()
		{
			return new EmptyAnalysisPluginResult();
		}
		
		/// <summary>
		/// Adds a warning to result.
		/// </summary>
		/// <param name="warning">The warning.</param>
		public void AddWarning(PluginWarning warning)
		{
			if (warning == null)
			{
				throw new ArgumentNullException("warning");
			}

			_warnings.Add(warning);
		}

		/// <summary>
		/// Adds a warning to result.
		/// </summary>
		/// <param name="message">The warning message.</param>
		public void AddWarning(string message)
		{
			AddWarning(message, null);
		}

		/// <summary>
		/// Adds a warning to result.
		/// </summary>
		/// <param name="message">The warning message.</param>
		/// <param name="helpLink">Link to help on warning resolving.</param>
		public void AddWarning(string message, string helpLink)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}

			// This only catches the empty string, since null was rejected above; unlike
			// SeoTipResult, whitespace-only messages are accepted.
			if (string.IsNullOrEmpty(message))
			{
				throw new ArgumentException("Message is empty.", "message");
			}

			AddWarning(new PluginWarning {Message = message, HelpLink = helpLink});
		}

		/// <summary>
		/// Declared in the base class, so every result type can carry warnings; Warnings returns a
		/// copy.
		/// </summary>
		private readonly List<PluginWarning> _warnings = new List<PluginWarning>();
	}
}
