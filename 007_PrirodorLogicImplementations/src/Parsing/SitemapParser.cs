/*
 * Wraps an XmlDocument in a parser whose results are all computed once inside Create. The sitemap
 * is loaded in strict mode, each entry's location becomes a hyperlink, and the plain text is left
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.Web.Sitemaps;

namespace Prirodor.Logic.Implementations.Parsing
{
	public class SitemapParser : IParser
	{
		private readonly XmlDocument _document;

		public string PlainText { get; private set; }

		public KeyValuePair<string, string>[] Hyperlinks { get; private set; }

		public Sitemap Sitemap { get; private set; }

		private SitemapParser(XmlDocument document)
		{
			_document = document;
		}

		/// <summary>
		/// This is the only way to build an instance, so every property is filled before the caller
		/// sees it.
		/// </summary>
		public static SitemapParser Create(XmlDocument document)
		{
			if (document == null) throw new ArgumentNullException("document");

			var instance = new SitemapParser(document);

			instance.InitializeInstance();

			return instance;
		}

		private void InitializeInstance()
		{
			Sitemap = Sitemap.LoadFromXml(_document, SitemapParsingOptions.Strict);

			// The location is used as both the link text and the target.
			Hyperlinks = Sitemap.Items.Select(i => new KeyValuePair<string, string>(i.Location, i.Location)).ToArray();

            this.PlainText = string.Empty;
		}
	}
}
