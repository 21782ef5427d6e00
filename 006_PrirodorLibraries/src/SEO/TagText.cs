using System;
using System.Xml.Serialization;

using Prirodor.API.SEO;
using Prirodor.Libraries.Analysis;

namespace Prirodor.Libraries.SEO
{
	/// <summary>
	/// Holds one piece of text found in a page tag, either tag content or an attribute value, with
	/// where it sits in the source.
	/// </summary>
	internal class TagText
	{
		private readonly string tagName;
		private readonly string text;
		private readonly bool inline;
		private readonly string attribute;
		/// <summary>
		/// The only mutable field; set after construction once the node's children are known.
		/// </summary>
		private bool dontHaveChildElements;
		private readonly SourcePosition sourcePosition;

		/// <summary>
		/// Gets the tag name of the text
		/// </summary>
		[XmlIgnore]
		public string TagName
		{
			get { return tagName; }
		}

		/// <summary>
		/// Gets the text inside of the tag
		/// </summary>
		[XmlIgnore]
		public string Text
		{
			get { return text; }
		}

		/// <summary>
		/// Gets if the tag is inline or not
		/// </summary>
		[XmlIgnore]
		public bool Inline
		{
			get { return inline; }
		}

		/// <summary>
		/// Gets the attribute of the text
		/// </summary>
		[XmlIgnore]
		public string Attribute
		{
			get { return attribute; }
		}

		/// <summary>
		/// Gets or sets if the tag has no child elements
		/// </summary>
		[XmlIgnore]
		public bool DontHaveChildElements
		{
			get { return dontHaveChildElements; }
			set { dontHaveChildElements = value; }
		}

		/// <summary>
		/// Gets the formatted text
		/// </summary>
		[XmlIgnore]
		public string FormattedText
		{
			get
			{
				// Attribute text is wrapped in brackets so it can be told apart from tag content,
				// e.g. alt text "Logo" shows as "(Logo)".
				if (!String.IsNullOrEmpty(Attribute))
					return "(" + Text + ")";

				return Text;
			}
		}

		/// <summary>
		/// Gets the source position of the text
		/// </summary>
		[XmlIgnore]
		public SourcePosition SourcePosition
		{
			get { return sourcePosition; }
		}

		/// <summary>
		/// Initializes a new instance of the TagText
		/// </summary>
		/// <param name="node">HTML node of the text</param>
		/// <param name="text">Text of the keyword</param>
		public TagText(Interfaces.Html.IHtmlNode node, string text)
		{
			this.tagName = AnalysisHelper.GetTagName(node);

			// Text is trimmed before decoding, so whitespace produced by entities such as &nbsp;
			// survives. A null text throws here.
			this.text = System.Net.WebUtility.HtmlDecode(text.Trim());

			// Uses the tag name already stored above, so this step must stay after the tag name is
			// set.
			this.inline = AnalysisHelper.IsInline(TagName);

			// XPath is overwritten with the parent's path, so the position points to the element
			// that holds the text rather than the text node.
			this.sourcePosition = SourcePosition.Create(node, true);
			this.sourcePosition.XPath = AnalysisHelper.GetParentXPath(node);
		}

		/// <summary>
		/// Initializes a new instance of the TagText with the attribute
		/// </summary>
		/// <param name="node">HTML node of the text</param>
		/// <param name="text">Text of the keyword</param>
		/// <param name="attribute">Attribute of the text</param>
		public TagText(Interfaces.Html.IHtmlNode node, string text, string attribute)
			: this(node, text)
		{
			// Runs after the chained constructor, so attribute is set last and stays null for
			// plain tag text.
			this.attribute = attribute;
		}

		/// <inheritdoc />
		public override string ToString()
		{
			// Unlike FormattedText, this shows the attribute name rather than the text in
			// brackets, e.g. "Logo(alt) at /html/body/img".
			return (!String.IsNullOrEmpty(Attribute) ? Text + "(" + Attribute + ")" : Text) +
				" at " + SourcePosition.XPath;
		}
	}
}
