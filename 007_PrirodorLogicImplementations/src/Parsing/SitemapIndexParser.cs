#region

using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.Web.Sitemaps;

#endregion

namespace Prirodor.Logic.Implementations.Parsing
{
	/// <summary>
	///     Provides methods to parse a sitemap index.
	/// </summary>
	public class SitemapIndexParser : IParser
	{
		#region Fields

		private readonly XmlDocument _document;

		#endregion

		#region Constructors

		private SitemapIndexParser(XmlDocument document)
		{
			_document = document;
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
		///     Gets the sitemap index.
		/// </summary>
		public SitemapIndex SitemapIndex { get; private set; }

		#endregion

		/// <summary>
		///     Creates a new SitemapIndexParser that parses the specified sitemap XML.
		/// </summary>
		/// <param name="document"> The sitemap XML. </param>
		public static SitemapIndexParser Create(XmlDocument document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}

			SitemapIndexParser parser = new SitemapIndexParser(document);

			parser.ParseCore();

			return parser;
		}

		private void ParseCore()
		{
			// URIs are lowercased while loading, so Hyperlinks hold lowercase locations, and two
			// entries that differ only in case come out identical.
			this.SitemapIndex = SitemapIndex.LoadFromXml(_document, SitemapParsingOptions.ConvertUriToLowerCase);

			// Each location is used as both key and value, the same pair shape the other parsers
			// produce.
			this.Hyperlinks = this.SitemapIndex.Items.Select(i => new KeyValuePair<string, string>(i.Location, i.Location)).ToArray();

			// A sitemap index holds no readable text, so PlainText is an empty string rather than
			// null.
			this.PlainText = string.Empty;
		}
	}
}
