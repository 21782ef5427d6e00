/*
 * Builds a uniform DomNode tree from either an HTML document or XML text, recording for each node
 * and attribute its header, name, type, XPath, line, column and stream position. HTML goes through
 * IHtmlDocumentService and is walked recursively by GetNodeCollection. XML is loaded with
 * XDocument, keeping line info, placed under a synthetic Document root and walked by
 * GetXmlChildNodes. XDocument keeps no text offsets, so XML positions are found by turning line
 * and column back into an offset and then scanning the raw text for each node's end. The XML paths
 * return null rather than throwing when loading or locating fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Prirodor.API.Analysis;
using Prirodor.Base.Controls;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Html;
using Prirodor.Libraries.Web.Html;
using Common;

namespace Prirodor.Logic.Implementations.Html
{
	public class DomHelper : IDomHelper
	{
		#region Fields -> Private

		/// <summary>
		/// Parses raw HTML into an IHtmlDocument for Create and TryCreate when no parsed document
		/// is supplied.
		/// </summary>
		private readonly IHtmlDocumentService mHtmlDocumentService;

		#endregion

		#region Constructors

		public DomHelper(IHtmlDocumentService htmlDocumentService)
		{
			if (htmlDocumentService == null)
				throw new ArgumentNullException("htmlDocumentService");

			mHtmlDocumentService = htmlDocumentService;
		}

		#endregion

		#region Methods -> Public

		/// <summary>
		/// Picks XML or HTML by sniffing the text with TextHelper.IsXml; XML is UTF-8 encoded, so
		/// the root span covers its byte length. Any exception on either path yields null, so a
		/// parse failure looks the same to callers as empty input.
		/// </summary>
		public DomNode TryCreate(string content)
		{
			try
			{
				return TextHelper.IsXml(content)
					? CreateForXmlByBytes(System.Text.Encoding.UTF8.GetBytes(content), content)
					: CreateForHtmlByString(content);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// A supplied document takes priority even for an XML page; only an HTML page with no
		/// document gets one parsed from SourceCode. With no document, XML pages are built from
		/// ContentBytes and anything else returns null.
		/// </summary>
		public DomNode Create(SitePage page, IHtmlDocument document = null)
		{
			if (page == null)
				throw new ArgumentNullException("page");

			if (page.IsHtml && ReferenceEquals(document, null))
			{
				document = mHtmlDocumentService.Create(page.SourceCode);
			}

			return document != null
				? CreateForHtmlByHtmlDocument(document)
				: (page.IsXml
					? CreateForXmlByString(page.ContentBytes, page.SourceCode)
					: null);
		}

		#endregion

		#region Methods -> Private

		private DomNode CreateForHtmlByHtmlDocument(IHtmlDocument document)
		{
			if (document == null)
				throw new ArgumentNullException("document");

			return GetNodeCollection(document.DocumentNode);
		}

		private DomNode CreateForXmlByBytes(byte[] documentBytes, string content)
		{
			using (var documentStream = new MemoryStream(documentBytes))
			{
				// SetLineInfo is required because GetXmlChildNodes casts each node to IXmlLineInfo
				// to recover line and column, which would otherwise read as zero.
				var xDocument = XDocument.Load(documentStream, LoadOptions.SetLineInfo);

				// The synthetic root spans the whole byte buffer from position 0 and gets the same
				// "Content" header as the HTML document node.
				var root = new DomNode
				{
					Header = "Content",
					Type = DomNodeType.Document,
					XPath = "/Document",
					StreamPosition = new StreamPosition(0, documentBytes.Length),
					Parent = null,
					LineNumber = 1,
					ColumnNumber = 1
				};

				foreach (var node in GetXmlChildNodes(xDocument.Nodes(), root, content))
					if (node != null)
						root.Children.Add(node);

				return root;
			}
		}

		/// <summary>
		/// Turns malformed XML, an unlocatable position or an unsupported node type into null
		/// instead of an exception.
		/// </summary>
		private DomNode CreateForXmlByString(byte[] documentBytes, string content)
		{
			try
			{
				return CreateForXmlByBytes(documentBytes, content);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Blank or whitespace-only input returns null without calling the service.
		/// </summary>
		private DomNode CreateForHtmlByString(string content)
		{
			if (string.IsNullOrWhiteSpace(content))
				return null;

			var document = mHtmlDocumentService.Create(content);
			if (document.DocumentNode == null)
				return null;

			return CreateForHtmlByHtmlDocument(document);
		}

		/// <summary>
		/// Walks XML nodes depth-first in document order, filling each DomNode's attributes before
		/// recursing into element children with the new node as parent. If a line and column cannot
		/// be mapped to an offset, this throws and the callers turn it into null.
		/// </summary>
		private DomNode[] GetXmlChildNodes(IEnumerable<XNode> nodes, DomNode parent, string content)
		{
			var childs = new List<DomNode>();

			foreach (var node in nodes)
			{
				var cur = new DomNode
				{
					Header = GetHeaderXml(node),
					Name = GetNameXml(node),
					Type = GetNodeTypeXml(node.NodeType),
					XPath = node.GetAbsoluteXPath(),
					Parent = parent
				};

				var lineInfo = (IXmlLineInfo)node;

				// Text nodes report the column of their first character; other nodes are moved
				// back one column, so for an element the start lands on '<' rather than on the
				// name.
				var posStart = TextHelper.GetStreamPosition(content, lineInfo.LineNumber, lineInfo.LinePosition - (node is XText ? 0 : 1));
				if (posStart == null)
					throw new Exception("Unable to locate position in stream.");
				// The returned end is an offset counted from posStart, not from the start of
				// content.
				var posEnd = GetXmlTrueNodeEnd(node, posStart.Value, content);
				cur.StreamPosition = new StreamPosition(posStart.Value, posEnd);

				cur.LineNumber = lineInfo.LineNumber;
				cur.ColumnNumber = lineInfo.LinePosition;

				if (node is XElement)
				{
					var element = node as XElement;

					cur.InnerHtml = element.InnerHtml();
					cur.InnerText = element.InnerText();

					foreach (var attribute in element.Attributes())
					{
						lineInfo = attribute;
						var curAttribute = new DomNodeAttribute(attribute.GetOriginalName(), attribute.Value, false)
						{
							LineNumber = lineInfo.LineNumber,
							ColumnNumber = lineInfo.LinePosition,
							XPath = attribute.GetAbsoluteXPath()
						};

						// Attribute line info points at the attribute name itself, so no column
						// adjustment is made here.
						posStart = TextHelper.GetStreamPosition(content, lineInfo.LineNumber, lineInfo.LinePosition);
						if (posStart == null)
							throw new Exception("Unable to locate position in stream.");

						// The span length is taken from the serialized name="value" form rather
						// than scanned from the source.
						curAttribute.StreamPosition = new StreamPosition(posStart.Value, attribute.ToString().Length);
						cur.Attributes.Add(curAttribute);
					}

					foreach (var childNode in GetXmlChildNodes(element.Nodes(), cur, content))
						if (childNode != null)
							cur.Children.Add(childNode);
				}
				else
				{
					// Non-element nodes use their serialized form for both InnerHtml and
					// InnerText.
					var text = node.ToString();

					cur.InnerHtml = text;
					cur.InnerText = text;
				}

				childs.Add(cur);
			}

			return childs.ToArray();
		}

		/// <summary>
		/// Returns how far past posStart the node's markup ends, scanning the raw text from
		/// posStart for the node's terminator. Doctype, processing instruction and comment use
		/// their first closing sequence, and any type not listed throws NotSupportedException.
		/// </summary>
		private int GetXmlTrueNodeEnd(XNode node, int posStart, string content)
		{
			var contentFromStart = content.Substring(posStart, content.Length - posStart);

			int end;
			if (node.NodeType == XmlNodeType.Element)
			{
				var element = (XElement)node;

				// A self-closing element ends at the first "/>" after its start; for "<br/>" at
				// posStart that is 3 + 2 = 5.
				if (node.ToString().EndsWith(@"/>"))
				{
					var rgxForShort = new Regex(@"/>");
					var matchedForShort = rgxForShort.Match(contentFromStart);
					if (matchedForShort.Success)
					{
						end = matchedForShort.Index + matchedForShort.Value.Length;
						return end;
					}
				}

				// The name is not regex-escaped; close tags of nested same-name elements are
				// skipped so the element ends at its own close.
				var rgxForElement = new Regex(@"</\s*" + element.GetOriginalName() + @"\s*>");
				// Each non-empty same-name descendant has a close tag that comes before this
				// element's own, so that many matches are skipped. For <a><b><a>x</a></b></a>, one
				// nested a is counted, the first </a> is passed over, and the second, at offset
				// 18, gives an end of 22.
				var nestedCount = 0;
				foreach (var descendant in element.Descendants())
					if (!descendant.IsEmpty && string.Equals(descendant.GetOriginalName(), element.GetOriginalName(), StringComparison.Ordinal))
						nestedCount++;
				var matchedForElement = rgxForElement.Match(contentFromStart);
				for (var i = 0; i < nestedCount && matchedForElement.Success; i++)
					matchedForElement = matchedForElement.NextMatch();
				// No matching close tag gives 0 rather than an exception.
				if (!matchedForElement.Success)
					return 0;

				end = matchedForElement.Index + matchedForElement.Value.Length;
			}
			else if (node.NodeType.In(XmlNodeType.DocumentType))
			{
				// If no '>' follows, IndexOf gives -1 and the result is 0; the same -1 makes the
				// two cases below give 1 and 2.
				end = contentFromStart.IndexOf(">", StringComparison.Ordinal) + 1;
			}
			else if (node.NodeType.In(XmlNodeType.ProcessingInstruction))
			{
				end = contentFromStart.IndexOf("?>", StringComparison.Ordinal) + 2;
			}
			else if (node.NodeType.In(XmlNodeType.Comment))
			{
				end = contentFromStart.IndexOf("-->", StringComparison.Ordinal) + 3;
			}
			else if (node.NodeType.In(XmlNodeType.Text, XmlNodeType.CDATA))
			{
				// Text and CDATA spans use the length of the node's serialized form, not a search
				// of the source.
				end = node.ToString().Length;
			}
			else
				throw new NotSupportedException();

			return end;
		}

		/// <summary>
		/// Recursively mirrors an IHtmlNode subtree into DomNodes, each linked to domParent.
		/// Whitespace-only text nodes return null and are left out of their parent's Children.
		/// </summary>
		private DomNode GetNodeCollection(IHtmlNode parent, DomNode domParent = null)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");

			if (parent.NodeType == HtmlNodeType.Text && string.IsNullOrWhiteSpace(parent.InnerText))
				return null;

			var item = new DomNode();
			item.Header = GetHeaderHtml(parent);
			item.Name = GetNameHtml(parent);
			item.InnerHtml = parent.InnerHtml;
			item.InnerText = parent.InnerText;
			item.Type = GetNodeType(parent.NodeType);
			item.XPath = parent.XPath;
			item.StreamPosition = AnalysisHelper.GetPosition(parent);
			item.Parent = domParent;
			// Only script elements are flagged CantSelfClose, compared case-insensitively.
			item.CantSelfClose = string.Equals(item.Header, HtmlElements.Script, StringComparison.OrdinalIgnoreCase);
			item.LineNumber = parent.Line;
			item.ColumnNumber = parent.LinePosition;

			foreach (var curAttribute in parent.Attributes)
			{
				// An element-specific attribute definition is preferred over a global one, and an
				// attribute with neither is treated as not minimizable.
				var htmlAttributeDefinition = HtmlDefinitions.GetAttribute(parent.Name, curAttribute.Name) ?? HtmlDefinitions.GetAttribute(curAttribute.Name);
				bool minimizationAllowed;
				if (htmlAttributeDefinition != null)
					minimizationAllowed = htmlAttributeDefinition.MinimizationAllowed;
				else
					minimizationAllowed = false;

				var attribute = new DomNodeAttribute(curAttribute.Name, curAttribute.Value, minimizationAllowed)
				{
					LineNumber = curAttribute.Line,
					ColumnNumber = curAttribute.LinePosition,
					StreamPosition = AnalysisHelper.GetPosition(curAttribute),
					XPath = curAttribute.XPath
				};

				item.Attributes.Add(attribute);
			}

			foreach (var childNode in parent.ChildNodes)
			{
				var child = GetNodeCollection(childNode, item);
				if (child != null)
					item.Children.Add(child);
			}

			return item;
		}

		/// <summary>
		/// Only elements carry a name; any HTML node type other than the four listed throws.
		/// </summary>
		private string GetNameHtml(IHtmlNode node)
		{
			switch (node.NodeType)
			{
				case HtmlNodeType.Element:
					return node.Name;
				case HtmlNodeType.Document:
				case HtmlNodeType.Comment:
				case HtmlNodeType.Text:
					return string.Empty;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private string GetNameXml(XNode node)
		{
			switch (node.NodeType)
			{
				case XmlNodeType.Element:
					return ((XElement)node).GetOriginalName();
				case XmlNodeType.Text:
				case XmlNodeType.CDATA:
				case XmlNodeType.ProcessingInstruction:
				case XmlNodeType.Comment:
				case XmlNodeType.Document:
				case XmlNodeType.DocumentType:
					return string.Empty;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Gives each node a display label: the document is "Content", elements use their name, and
		/// comments and text use their trimmed content.
		/// </summary>
		private string GetHeaderHtml(IHtmlNode node)
		{
			switch (node.NodeType)
			{
				case HtmlNodeType.Document:
					return "Content";
				case HtmlNodeType.Element:
					return node.Name;
				case HtmlNodeType.Comment:
					return node.InnerHtml.Trim();
				case HtmlNodeType.Text:
					return node.InnerText.Trim();
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private string GetHeaderXml(XNode node)
		{
			switch (node.NodeType)
			{
				case XmlNodeType.Document:
					return "Content";
				case XmlNodeType.Element:
					return ((XElement)node).GetOriginalName();
				case XmlNodeType.ProcessingInstruction:
				case XmlNodeType.Comment:
					return node.ToString();
				case XmlNodeType.DocumentType:
					return RemoveHtml4Comments(node.ToString());
				case XmlNodeType.Text:
					return ((XText)node).Value.Trim();
				case XmlNodeType.CDATA:
					return ((XCData)node).Value.Trim();
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Removes the last "--&lt;" entirely, or failing that drops the "&gt;-" of the last
		/// "&gt;-&lt;" and keeps the "&lt;". For example, "ab--&lt;cd" becomes "abcd" and
		/// "ab&gt;-&lt;cd" becomes "ab&lt;cd"; input with neither is returned unchanged.
		/// </summary>
		private string RemoveHtml4Comments(string input)
		{
			var output = input;

			var index = output.LastIndexOf("--<", StringComparison.Ordinal);
			if (index != -1)
			{
				output = output.Substring(0, index);

				var rest = input.Length - index - 3;
				if (rest > 0)
					output += input.Substring(index + 3, rest);
			}
			else
			{
				index = output.LastIndexOf(">-<", StringComparison.Ordinal);
				if (index != -1)
				{
					output = output.Substring(0, index);

					var rest = input.Length - index - 2;
					if (rest > 0)
						output += input.Substring(index + 2, rest);
				}
			}

			return output;
		}

		private DomNodeType GetNodeType(HtmlNodeType type)
		{
			switch (type)
			{
				case HtmlNodeType.Document:
					return DomNodeType.Document;
				case HtmlNodeType.Element:
					return DomNodeType.Element;
				case HtmlNodeType.Comment:
					return DomNodeType.Comment;
				case HtmlNodeType.Text:
					return DomNodeType.Text;
				default:
					throw new ArgumentOutOfRangeException("type");
			}
		}

		/// <summary>
		/// Processing instructions, comments and doctypes all map to Comment, so the DomNode tree
		/// cannot tell them apart by type.
		/// </summary>
		private DomNodeType GetNodeTypeXml(XmlNodeType type)
		{
			switch (type)
			{
				case XmlNodeType.Document:
					return DomNodeType.Document;
				case XmlNodeType.Element:
					return DomNodeType.Element;
				case XmlNodeType.ProcessingInstruction:
				case XmlNodeType.Comment:
				case XmlNodeType.DocumentType:
					return DomNodeType.Comment;
				case XmlNodeType.Text:
					return DomNodeType.Text;
				case XmlNodeType.CDATA:
					return DomNodeType.CData;
				default:
					throw new ArgumentOutOfRangeException("type");
			}
		}
		
		#endregion
	}
}
