using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Prirodor.Base.Controls;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Html;
using System.Xml.XPath;
using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.API.Export;
using Prirodor.API.Warnings;
using Prirodor.Base;

namespace Prirodor.Libraries.Analysis
{
	/// <summary>
	/// Represents the position of a certain element in the source HTML or XML code of a page.
	/// </summary>
	public sealed class SourcePosition : ISourcePosition, IExportable
	{

		/// <summary>
		/// Gets or sets the XPath expression that uniquely references this position in the source code.
		/// </summary>
		/// <value>
		/// The X path.
		/// </value>
		[global::System.Xml.Serialization.XmlElement("xpath")]
		[ExportProperty]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "SourcePosition_XPath", ResourceType = typeof(global::Common.Res.CommonResources))]
		public string XPath { get; set; }

		/// <summary>
		/// Gets or sets the line number where the element is located.
		/// </summary>
		/// <value>The line number.</value>
		[ExportProperty]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "SourcePosition_LineNumber", ResourceType = typeof(global::Common.Res.CommonResources))]
		[global::System.Xml.Serialization.XmlElement("line-number")]
		public int LineNumber { get; set; }

		/// <summary>
		/// Gets or sets the column number where the element is located.
		/// </summary>
		/// <value>The column number.</value>
		[ExportProperty]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "SourcePosition_ColumnNumber", ResourceType = typeof(global::Common.Res.CommonResources))]
		[global::System.Xml.Serialization.XmlElement("column-number")]
		public int ColumnNumber { get; set; }

		/// <summary>
		/// Gets or sets the position of the element relative to the stream on the web server that was received after an HTTP request.
		/// </summary>
		/// <value>The stream position.</value>
		[ExportProperty]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "SourcePosition_StreamPosition", ResourceType = typeof(global::Common.Res.CommonResources))]
		[global::System.Xml.Serialization.XmlElement("stream-position")]
		public StreamPosition StreamPosition { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the position represents an attribute.
		/// </summary>
		/// <value><c>true</c> if this position points to an attribute; otherwise, <c>false</c>.</value>
		[global::System.ComponentModel.DataAnnotations.Display(Name = "SourcePosition_IsAttribute", ResourceType = typeof(global::Common.Res.CommonResources))]
		[ExportProperty]
		[global::System.Xml.Serialization.XmlElement("is-attribute")]
		public bool IsAttribute { get; set; }

		#region Create (several overloads)

		/// <summary>
		/// Creates a new SourcePosition instance based on the position of the current reader.
		/// </summary>
		/// <param name="reader">The XML text reader that reads the source code.</param>
		/// <param name="context">The current <see cref="IAnalysisContext"/>.</param>
		/// <returns></returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SourcePosition Create(XmlTextReader reader, IAnalysisContext context)
		{
			SourcePosition sp = new SourcePosition();
			sp.LineNumber = reader.LineNumber;
			sp.ColumnNumber = reader.LinePosition;
			// The stream position and XPath both come from the page for the reader's line and
			// column; the XPath is always computed but stored only when the settings ask for it.
			sp.StreamPosition = context.Page.GetStreamPosition(sp.LineNumber, sp.ColumnNumber, out String xPath);
			if (context.Settings.SerializeXPaths)
			{
				sp.XPath = xPath;
			}
			return sp;
		}

		/// <summary>
		/// Creates a new SourcePosition instance that corresponds to the position of node in the source code.
		/// XPath is included depending on the settings.
		/// </summary>
		/// <param name="context">The current <see cref="IAnalysisContext"/>.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SourcePosition Create(DomNode node, IAnalysisContext context)
		{
			// The settings decide whether the XPath is kept; the node overload does the null
			// check.
			return SourcePosition.Create(node, context.Settings.SerializeXPaths);
		}

		/// <summary>
		/// Creates SourcePosition instances that correspond to the positions of the nodes in the source code.
		/// XPath is included depending on the settings.
		/// </summary>
		/// <param name="context">The current <see cref="IAnalysisContext"/>.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SourcePosition[] Create(IEnumerable<DomNode> nodes, IAnalysisContext context)
		{
			// A null sequence is rejected up front; an empty one yields an empty array.
			if (nodes == null) { throw new ArgumentNullException(nameof(nodes)); }
			
			List<SourcePosition> list = new List<SourcePosition>();
			foreach (DomNode node in nodes)
			{
				// Each node goes through the checked overload, so a null element inside the
				// sequence throws rather than being skipped.
				SourcePosition sp = SourcePosition.Create(node, context.Settings.SerializeXPaths);
				if (sp != null) { list.Add(sp); }
			}
			return list.ToArray();
		}

		/// <summary>
		/// Creates a new SourcePosition instance that corresponds to the position of node in the source code.
		/// XPath is included depending on the settings.
		/// </summary>
		/// <param name="context">The current <see cref="IAnalysisContext"/>.</param>
		/// <returns></returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SourcePosition Create(IHtmlNode node, IAnalysisContext context)
		{
			// Delegates to the boolean overload using the XPath setting from the context.
			return SourcePosition.Create(node, context.Settings.SerializeXPaths);	
		}

		/// <summary>
		/// Creates a new SourcePosition instance that corresponds to the position of node in the source code.
		/// Includes XPath on request.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <param name="includeXPath">if set to <c>true</c> [include x path].</param>
		/// <returns></returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SourcePosition Create(IHtmlNode node, bool includeXPath)
		{
			// Without the flag XPath stays null, which keeps serialised results smaller.
			if (node == null) { throw new global::System.ArgumentNullException(nameof(node)); }
			
			SourcePosition result = new SourcePosition();
			if (includeXPath)
			{
				result.XPath = node.XPath;
			}
			result.LineNumber = node.Line;
			result.ColumnNumber = node.LinePosition;
			// For parser nodes the stream position is worked out by the helper rather than read
			// from the node.
			result.StreamPosition = AnalysisHelper.GetPosition(node);

			return result;
		}

		/// <summary>
		/// Creates a new SourcePosition instance that corresponds to the position of node in the source code.
		/// Includes XPath on request.
		/// </summary>
		/// <param name="includeXPath">if set to <c>true</c> [include x path].</param>
		/// <returns></returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SourcePosition Create(DomNode node, bool includeXPath)
		{
			if (node == null) { throw new global::System.ArgumentNullException(nameof(node)); }
			
			SourcePosition result = new SourcePosition();
			if (includeXPath)
			{
				result.XPath = node.XPath;
			}
			result.LineNumber = node.LineNumber;
			result.ColumnNumber = node.ColumnNumber;
			// Unlike the parser node overload, the DOM node already carries its stream position,
			// so it is copied as is.
			result.StreamPosition = node.StreamPosition;
			return result;
		}

		/// <summary>
		/// Creates a <see cref="SourcePosition"/> instance that corresponds with the specified Html attribute.
		/// XPath is included depending on the settings.
		/// </summary>
		/// <param name="context">The current <see cref="IAnalysisContext"/>.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SourcePosition Create(DomNodeAttribute attribute, IAnalysisContext context)
		{
			return SourcePosition.Create(attribute, context.Settings.SerializeXPaths);
		}

		/// <summary>
		/// Creates a <see cref="SourcePosition"/> instance that corresponds with the specified Html attribute.
		/// XPath is included depending on the settings.
		/// </summary>
		/// <param name="context">The current <see cref="IAnalysisContext"/>.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SourcePosition Create(IHtmlAttribute attribute, IAnalysisContext context)
		{
			return SourcePosition.Create(attribute, context.Settings.SerializeXPaths);
		}

		/// <summary>
		/// Creates a <see cref="SourcePosition"/> instance that corresponds with the specified Html attribute.
		/// Only include XPath if <c>includeXPath</c> is <c>true</c>.
		/// </summary>
		/// <param name="includeXPath">if set to <c>true</c> [include x path].</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SourcePosition Create(DomNodeAttribute attribute, bool includeXPath)
		{
			if (attribute == null) { throw new global::System.ArgumentNullException(nameof(attribute)); }
			
			SourcePosition result = new SourcePosition();
			if (includeXPath)
			{
				result.XPath = attribute.XPath;
			}
			result.LineNumber = attribute.LineNumber;
			result.ColumnNumber = attribute.ColumnNumber;
			result.StreamPosition = attribute.StreamPosition;
			// Only the attribute overloads and an attribute navigator set this flag; every other
			// Create leaves it false.
			result.IsAttribute = true;
			return result;
		}

		/// <summary>
		/// Creates a <see cref="SourcePosition"/> instance that corresponds with the specified Html attribute.
		///  Only include XPath if <c>includeXPath</c> is <c>true</c>.
		/// </summary>
		/// <param name="includeXPath">if set to <c>true</c> [include x path].</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SourcePosition Create(IHtmlAttribute attribute, bool includeXPath)
		{
			if (attribute == null) { throw new global::System.ArgumentNullException(nameof(attribute)); }
			
			SourcePosition result = new SourcePosition();
			if (includeXPath)
			{
				result.XPath = attribute.XPath;
			}
			result.LineNumber = attribute.Line;
			result.ColumnNumber = attribute.LinePosition;
			// As with parser nodes, the helper supplies the stream position for parser attributes.
			result.StreamPosition = AnalysisHelper.GetPosition(attribute);
			result.IsAttribute = true;
			return result;
		}

		/// <summary>
		/// Creates a new SourcePosition instance that corresponds to the position of navigator in the source code.
		/// XPath is included depending on the settings.
		/// </summary>
		/// <param name="context">The current <see cref="IAnalysisContext"/>.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SourcePosition Create(XPathNavigator navigator, IAnalysisContext context)
		{
			if (navigator == null) { throw new global::System.ArgumentNullException(nameof(navigator)); }
			
			SourcePosition sp = new SourcePosition() { IsAttribute = navigator.NodeType == XPathNodeType.Attribute };
			// The cast assumes the navigator implements IXmlLineInfo; one that does not throws an
			// invalid cast. The values are zero when no line information is available.
			IXmlLineInfo xli = (IXmlLineInfo)navigator;
			sp.LineNumber = xli.LineNumber;
			sp.ColumnNumber = xli.LinePosition;
			// Stream position and XPath are filled from line and column through the page,
			// honouring the XPath setting.
			sp.ComputeStreamPosition(context);
			return sp;
		}

		/// <summary>
		/// Creates a new SourcePosition instance that corresponds to the position of the plugin warning in the source code.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SourcePosition Create(PluginWarning pluginWarning)
		{
			if (pluginWarning == null) { throw new global::System.ArgumentNullException(nameof(pluginWarning)); }
			
			// A plugin warning gives only a stream position and XPath, so line and column stay
			// zero.
			return new SourcePosition()
			{
				StreamPosition = pluginWarning.StreamPosition,
				XPath = pluginWarning.XPath,
			};
		}

		/// <summary>
		/// Creates a new SourcePosition instance that corresponds to the position of the parsing error in the source code.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SourcePosition Create(IHtmlParsingError error)
		{
			if (error == null) { throw new global::System.ArgumentNullException(nameof(error)); }
			
			// The stream position spans the error's source text, for example an error at offset
			// 120 with text "<br" covers 3 characters from 120; null source text throws.
			return new SourcePosition()
			{
				LineNumber = error.Line,
				ColumnNumber = error.LinePosition,
				StreamPosition = new StreamPosition(error.StreamPosition, error.SourceText.Length)
			};
		}

		/// <summary>
		/// Creates a new SourcePosition instance that corresponds to the position of exception in the source code.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SourcePosition Create(global::System.Xml.Schema.XmlSchemaException exception)
		{
			if (exception == null) { throw new global::System.ArgumentNullException(nameof(exception)); }
			
			// Schema errors carry only line and column; call ComputeStreamPosition afterwards if a
			// stream position is needed.
			return new SourcePosition()
			{
				LineNumber = exception.LineNumber,
				ColumnNumber = exception.LinePosition
			};
		}

		/// <summary>
		/// Creates a new SourcePosition instance that corresponds to the position of exception in the source code.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SourcePosition Create(global::System.Xml.XmlException exception)
		{
			if (exception == null) { throw new global::System.ArgumentNullException(nameof(exception)); }
			
			// XML errors carry only line and column, so stream position and XPath stay unset.
			return new SourcePosition()
			{
				LineNumber = exception.LineNumber,
				ColumnNumber = exception.LinePosition
			};
		}

		#endregion

		#region Utilities

		/// <summary>
		/// The position is filed based on the file position.
		/// Use this to calculate the corresponding stream position and xpath if not already available.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ComputeStreamPosition(IAnalysisContext context)
		{
			// Overwrites any existing stream position; the XPath is replaced only when the
			// settings request XPaths, otherwise it is kept.
			this.StreamPosition = context.Page.GetStreamPosition(this.LineNumber, this.ColumnNumber, out String xPath);
			if (context.Settings.SerializeXPaths)
			{
				this.XPath = xPath;
			}
		}

		/// <summary>
		/// Clears the position data (e.g. because the result is the same as before).
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ClearPositionData()
		{
			// Zero is used for line and column as the no-position value, matching an instance that
			// never had them set.
			this.XPath = null;
			this.LineNumber = 0;
			this.ColumnNumber = 0;
			this.StreamPosition = null;
		}

		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String" /> that represents this instance.
		/// </returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// A null XPath prints as empty, for example "Line 3 Column 7 XPath ".
			return String.Format("Line {0} Column {1} XPath {2}", this.LineNumber, this.ColumnNumber, this.XPath);
		}
		#endregion
	}
}
