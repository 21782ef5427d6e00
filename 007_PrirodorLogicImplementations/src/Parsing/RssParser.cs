#region

using System;
using System.Text;
using System.Linq;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel.Syndication;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.Interfaces;
using Common;

#endregion

namespace Prirodor.Logic.Implementations.Parsing
{
	/// <summary>
	///     Provides methods to parse an RSS.
	/// </summary>
	public class RssParser : IParser
	{
		#region Fields

		private readonly IContentParser _contentParser;
		private readonly string _sourceCode;

		#endregion

		#region Constructors

		private RssParser(IContentParser contentParser, string sourceCode)
		{
			_contentParser = contentParser;
			_sourceCode = sourceCode;
		}

		#endregion

		#region IParser Members

		/// <summary>
		///     Gets all the plain text found while parsing.
		/// </summary>
		public string PlainText { get; private set; }

		/// <summary>
		///     Gets all the hyperlinks found while parsing.
		/// </summary>
		public KeyValuePair<string, string>[] Hyperlinks { get; private set; }

		/// <summary>
		///     Gets the feed.
		/// </summary>
		public SyndicationFeed Feed { get; private set; }

		#endregion

		/// <summary>
		///     Creates a new RssParser that parses the specified RSS file.
		/// </summary>
		/// <param name="contentParser"> Provides access to a website's content parsing functions. </param>
		/// <param name="sourceCode"> The source code of the RSS. </param>
		public static RssParser Create(IContentParser contentParser, string sourceCode)
		{
			if (contentParser == null)
			{
				throw new ArgumentNullException("contentParser");
			}

			if (String.IsNullOrEmpty(sourceCode))
			{
				throw new ArgumentNullOrEmptyException("sourceCode");
			}

			RssParser parser = new RssParser(contentParser, sourceCode);

			parser.ParseCore();

			return parser;
		}

		private void ParseCore()
		{
			using (var sr = new StringReader(_sourceCode))
			using (var reader = new XmlTextReader(sr) { XmlResolver = null })
			{
				this.Feed = SyndicationFeed.Load(reader);

				// If Feed is null, Hyperlinks and PlainText both stay null.
				if (this.Feed != null)
				{
					// Feed-level links come first, followed by the links of each item in item
					// order. Duplicate URLs are kept.
					this.Hyperlinks = this.Feed.Links.Concat(this.Feed.Items.SelectMany(i => i.Links)).Select(i => i.Uri.ToString()).Select(i => new KeyValuePair<string, string>(i, i)).ToArray();

					this.PlainText = this.GatherElements(this.Feed);
				}
			}
		}

		private string GatherElements(SyndicationFeed feed)
		{
			StringBuilder output = new StringBuilder();

			this.GatherElement(output, feed.Title);
			this.GatherElement(output, feed.Description);
			this.GatherElement(output, feed.Copyright);

			foreach (SyndicationItem item in feed.Items)
			{
				this.GatherElement(output, item.Title);
				this.GatherElement(output, item.Summary, true);
			}

			return output.ToString();
		}

		private void GatherElement(StringBuilder sb, TextSyndicationContent node, bool parseHtml = false)
		{
			// Missing or whitespace-only elements add no empty lines to the output.
			if (!string.IsNullOrWhiteSpace(node?.Text))
			{
				Exception exception;
				// The summary is wrapped in a body element so that an HTML fragment is parsed as a
				// page body. Any parse error comes back through the out value and is not checked,
				// so whatever text is returned is appended.
				var text = parseHtml ? _contentParser.ParseHtml("<body>" + node.Text + "</body>", out exception) : node.Text;

				sb.AppendLine(text);
			}
		}
	}
}
