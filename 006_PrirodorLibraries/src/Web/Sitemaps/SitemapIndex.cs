namespace Prirodor.Libraries.Web.Sitemaps
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using Prirodor.API;
    using Prirodor.API.Export;
    using Prirodor.Base.Net;
    using Prirodor.Libraries.Analysis;
    using Common.Res;

    /// <summary>
    /// https://www.sitemaps.org/index.html
    /// </summary>
    public sealed class SitemapIndex : IExportable
    {
        /// <summary>
        /// Creates a <see cref="SitemapIndex"/> instance from the specified XML document.
        /// </summary>
        /// <param name="doc">The XML document.</param>
        /// <param name="options">The parsing options.</param>
        /// <returns>A new <see cref="SitemapIndex"/> instance.</returns>
        public static SitemapIndex LoadFromXml(XmlDocument doc, SitemapParsingOptions options)
        {
            // The options are checked here as well as in the string and file overloads, because
            // callers can pass an XmlDocument directly.
            if (doc == null)
            {
                throw new ArgumentNullException(nameof(doc));
            }

            AnalysisHelper.CheckOptions(options);

            // Both flags are read once so every entry uses them. With OnlyLocation set, lastmod is
            // skipped and only loc is kept.
            bool onlyLocation = ((options & SitemapParsingOptions.OnlyLocation) == SitemapParsingOptions.OnlyLocation);
            bool strict = ((options & SitemapParsingOptions.Strict) == SitemapParsingOptions.Strict);
            bool lowerCase = options.HasFlag(SitemapParsingOptions.ConvertUriToLowerCase);

            SitemapIndex sitemap = new SitemapIndex();

            // GetElementsByTagName matches "sitemap" elements at any depth by their qualified
            // name. A document with none gives an empty index and raises no error.
            foreach (XmlNode sitemapNode in doc.GetElementsByTagName("sitemap"))
            {
                SitemapIndexItem item = new SitemapIndexItem();

                // The raw markup of the whole entry is kept, including any children that are not
                // parsed into properties.
                if (options.HasFlag(SitemapParsingOptions.IncludeOuterXml))
                {
                    item.OuterXml = sitemapNode.OuterXml;
                }

                // Every child node reaches the switch. Any name other than loc or lastmod,
                // including a comment node named "#comment", goes to default and is skipped; in
                // strict mode it throws, and that one throw aborts the whole load.
                foreach (XmlNode node in sitemapNode.ChildNodes)
                {
                    string value = node.InnerText;
                    switch (node.Name)
                    {
                        // The text is stored as it stands (only lowercased with
                        // ConvertUriToLowerCase), without trimming or checks. A second loc in the
                        // same entry overwrites the first.
                        case "loc":
                            item.Location = lowerCase ? value.ToLowerInvariant() : value;
                            break;

                        case "lastmod":
                            if (!onlyLocation)
                            {
                                // DateTime.TryParse uses the current thread culture. When parsing
                                // fails outside strict mode, the value is dropped and
                                // LastModification stays null.
                                if (DateTime.TryParse(value, out DateTime ts))
                                {
                                    item.LastModification = ts;
                                }
                                else if (strict)
                                {
                                    throw new FormatException(string.Format("Invalid value in strict mode. Element: {0}, Value: {1}", node.Name, value));
                                }
                            }
                            break;

                        // Unlike Sitemap, the index accepts no extensions. Any other child element
                        // stops the load in strict mode.
                        default:
                            if (strict)
                            {
                                throw new NotSupportedException(string.Format("Cannot handle sitemap extensions with namespaces or non XML names. Element: {0}", node.Name));
                            }
                            break;
                    }
                }

                // The entry is added even when it had no loc child, so Location can be null.
                sitemap._items.Add(item);
            }

            return sitemap;
        }

        /// <summary>
        /// Loads the URL.
        /// </summary>
        /// <param name="netProvider">The net provider.</param>
        /// <param name="url">The URL.</param>
        /// <param name="options">The options.</param>
        public static SitemapIndex Load(INetProvider netProvider, string url, SitemapParsingOptions options)
        {
            if (netProvider == null)
            {
                throw new ArgumentNullException(nameof(netProvider));
            }

            AnalysisHelper.CheckOptions(options);

            // new Uri throws on a null or relative url. The options are checked before the
            // download, so bad options never cost a request.
            return LoadFromXml(DownloadXml(netProvider, new Uri(url)), options);
        }

        /// <summary>
        /// Loads a XML file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="options">The parsing options.</param>
        /// <returns>A new <see cref="SitemapIndex"/> instance.</returns>
        public static SitemapIndex LoadFromFile(string filePath, SitemapParsingOptions options)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentException($"'{nameof(filePath)}' cannot be null or whitespace");
            }

            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("The file was not found.", filePath);
            }

            AnalysisHelper.CheckOptions(options);

            // ReadAllText detects the encoding from a byte order mark and otherwise reads the file
            // as UTF-8.
            return LoadFromXml(File.ReadAllText(filePath), options);
        }

        /// <summary>
        /// Creates a <see cref="SitemapIndex"/> instance from the specified XML string.
        /// </summary>
        /// <param name="xml">The XML string.</param>
        /// <param name="options">The parsing options.</param>
        /// <returns>A new <see cref="SitemapIndex"/> instance.</returns>
        public static SitemapIndex LoadFromXml(string xml, SitemapParsingOptions options)
        {
            if (string.IsNullOrWhiteSpace(xml))
            {
                throw new ArgumentException($"'{nameof(xml)}' cannot be null or whitespace");
            }

            AnalysisHelper.CheckOptions(options);

            XmlDocument doc = new XmlDocument();
            // LoadXml throws XmlException on malformed markup, before any entry is read.
            doc.LoadXml(xml);

            return LoadFromXml(doc, options);
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <exception cref="ArgumentNullException">item</exception>
        public void Add(SitemapIndexItem item)
        {
            // Null entries are refused here. The range overload below does not check individual
            // elements.
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            _items.Add(item);
        }

        /// <summary>
        /// Adds the specified collection.
        /// </summary>
        /// <param name="items">The collection.</param>
        /// <exception cref="ArgumentNullException">items</exception>
        public void Add(IEnumerable<SitemapIndexItem> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            _items.AddRange(items);
        }

        /// <summary>
        /// Publishes the sitemap indexe to the specified file path.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public void Publish(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentException($"'{nameof(filePath)}' cannot be null or whitespace");
            }

            string xml = GenerateSitemap();
            File.WriteAllText(filePath, xml);
        }

        /// <summary>
        /// Generates the sitemap index.
        /// </summary>
        /// <returns>The XML string.</returns>
        public string GenerateSitemap()
        {
            StringWriter stringWriter = new StringWriter();
            // The writer is kept in a field. Each call replaces it, so concurrent calls on one
            // instance would write through the same writer.
            _writer = new XmlTextWriter(stringWriter);

            WriteStart(); //Start xml

            foreach (SitemapIndexItem item in _items)
            {
                WriteEntry(item); //Writes the entry
            }

            WriteEnd();
            _writer.Close();

            // A StringWriter reports UTF-16, so the declaration it emits says utf-16. It is
            // rewritten because File.WriteAllText in Publish stores the text as UTF-8.
            return ReplaceEncodingDeclaration(stringWriter.ToString());
        }

        /// <summary>
        /// Replaces the UTF-16 XML declaration with a UTF-8 one.
        /// </summary>
        /// <param name="xml">The XML string.</param>
        /// <returns>The XML string with the replaced declaration.</returns>
        private static string ReplaceEncodingDeclaration(string xml)
        {
            return xml.Replace(@"<?xml version=""1.0"" encoding=""utf-16""?>", @"<?xml version=""1.0"" encoding=""utf-8""?>");
        }

        /// <summary>
        /// Writes the start of the document and the root element.
        /// </summary>
        private void WriteStart()
        {
            _writer.WriteStartDocument();
            _writer.WriteStartElement("sitemapindex");
            // The default namespace is written as an ordinary attribute, so the child elements are
            // unprefixed.
            _writer.WriteAttributeString("xmlns", "http://www.sitemaps.org/schemas/sitemap/0.9");
        }

        /// <summary>
        /// Writes a single sitemap entry.
        /// </summary>
        /// <param name="item">The item.</param>
        private void WriteEntry(SitemapIndexItem item)
        {
            _writer.WriteStartElement("sitemap");
            _writer.WriteElementString("loc", item.Location);

            // An entry with no date gets no lastmod element. The value is converted to UTC first,
            // so 14:00 local at +02:00 is written as 12:00:00Z.
            if (item.LastModification != null)
            {
                _writer.WriteElementString("lastmod", item.LastModification.Value.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", _culture));
            }

            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the end of the root element and the document.
        /// </summary>
        private void WriteEnd()
        {
            _writer.WriteEndElement();
            _writer.WriteEndDocument();
        }

        /// <summary>
        /// Downloads the XML from the specified URL.
        /// </summary>
        /// <param name="netProvider">The net provider.</param>
        /// <param name="url">The URL.</param>
        /// <returns>The downloaded text.</returns>
        private static string DownloadXml(INetProvider netProvider, Uri url)
        {
            if (url == null)
            {
                throw new ArgumentNullException(nameof(url));
            }

            // Result blocks until the download finishes. A failure surfaces as an
            // AggregateException wrapping the original error.
            return netProvider.DownloadText(UrlLogSource.Analyzer, url).Result;
        }

        private XmlTextWriter _writer;
        private readonly List<SitemapIndexItem> _items;
        private static readonly CultureInfo _culture;

        /// <summary>
        /// Gets the item documents.
        /// </summary>
        [ExportProperty(Identifier = "items")]
        [Display(Name = nameof(CommonResources.SitemapIndex_Items), ResourceType = typeof(CommonResources))]
        public SitemapIndexItem[] Items => _items.ToArray();

        /// <summary>
        /// Initializes a new instance of the <see cref="SitemapIndex" /> class.
        /// </summary>
        /// <param name="items">The items.</param>
        public SitemapIndex(IEnumerable<SitemapIndexItem> items) : this()
        {
            // A null sequence throws ArgumentNullException from Add.
            Add(items);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SitemapIndex" /> class.
        /// </summary>
        public SitemapIndex()
        {
            _items = new List<SitemapIndexItem>();
        }

        static SitemapIndex()
        {
            _culture = CultureInfo.GetCultureInfo("en-US"); //Never change this is required by the sitemaps XML standard
        }
    }
}
