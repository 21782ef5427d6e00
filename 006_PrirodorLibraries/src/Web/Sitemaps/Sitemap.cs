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
    using Prirodor.Base;
    using Prirodor.Base.Net;
    using Prirodor.Libraries.Analysis;
    using Common;
    using Common.Res;

    /// <summary>
    /// Represents a site map object.
    /// </summary>
    public sealed class Sitemap : IExportable
    {
        /// <summary>
        /// Returns a <see cref="Uri" /> that is looking for a sitemap.
        /// </summary>
        /// <param name="url">The url.</param>
        /// <exception cref="System.ArgumentNullException">url</exception>
        public static Uri CreateSitemapUrl(Uri url)
        {
            if (url == null)
            {
                throw new ArgumentNullException(nameof(url));
            }

            return new Uri(string.Format("{0}/sitemap.xml", url.GetLeftPart(UriPartial.Authority)));
        }

        /// <summary>
        /// Loads the file path.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="options">The parsing options.</param>
        /// <returns>A new <see cref="Sitemap"/> instance.</returns>
        public static Sitemap LoadFromFile(string filePath, SitemapParsingOptions options)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(filePath));
            }

            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("The file was not found.", filePath);
            }

            AnalysisHelper.CheckOptions(options);

            return LoadFromXml(File.ReadAllText(filePath), options);
        }

        /// <summary>
        /// Creates a <see cref="Sitemap" /> instance from the specified XML.
        /// </summary>
        /// <param name="xml">The XML document.</param>
        /// <param name="options">The parsing options.</param>
        /// <returns>A new <see cref="Sitemap"/> instance.</returns>
        public static Sitemap LoadFromXml(string xml, SitemapParsingOptions options)
        {
            if (string.IsNullOrWhiteSpace(xml))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(xml));
            }

            AnalysisHelper.CheckOptions(options);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            return LoadFromXml(doc, options);
        }

        /// <summary>
        /// Creates a <see cref="Sitemap" /> instance from the specified XML document.
        /// </summary>
        /// <param name="doc">The XML document.</param>
        /// <param name="options">The parsing options.</param>
        /// <returns>A new <see cref="Sitemap"/> instance.</returns>
        public static Sitemap LoadFromXml(XmlDocument doc, SitemapParsingOptions options)
        {
            if (doc == null)
            {
                throw new ArgumentNullException(nameof(doc));
            }

            AnalysisHelper.CheckOptions(options);

            // OnlyLocation skips priority, changefreq, lastmod and all extensions, so only loc is
            // read.
            bool onlyLocation = ((options & SitemapParsingOptions.OnlyLocation) == SitemapParsingOptions.OnlyLocation);
            bool strict = ((options & SitemapParsingOptions.Strict) == SitemapParsingOptions.Strict);

            Sitemap sitemap = new Sitemap();

            // "url" elements match at any depth. A document without them yields an empty sitemap.
            foreach (XmlNode urlNode in doc.GetElementsByTagName("url"))
            {
                SitemapItem item = new SitemapItem();

                if (options.HasFlag(SitemapParsingOptions.IncludeOuterXml))
                {
                    item.OuterXml = urlNode.OuterXml;
                }

                foreach (XmlNode node in urlNode.ChildNodes)
                {
                    string value = node.InnerText;
                    switch (node.Name)
                    {
                        case "loc":
                            // The text is stored unchecked, and a repeated loc overwrites the
                            // earlier one.
                            item.Location = value;
                            break;

                        case "priority":
                            if (!onlyLocation)
                            {
                                // NumberStyles.Any with en-US accepts "0.8" but also signs,
                                // thousands separators and currency symbols. Values outside 0 to 1
                                // are not rejected.
                                if (decimal.TryParse(value, NumberStyles.Any, _culture, out decimal d))
                                {
                                    item.Priority = d;
                                }
                                else if (strict)
                                {
                                    throw new FormatException(string.Format("Invalid value in strict mode. Element: {0}, Value: {1}", node.Name, value));
                                }
                            }
                            break;

                        case "changefreq":
                            if (!onlyLocation)
                            {
                                // The parse ignores case. It also accepts numeric text, so "7"
                                // parses even when no member has that value.
                                if (Enum.TryParse(value, true, out ChangeFrequency chFreq))
                                {
                                    item.ChangeFrequency = chFreq;
                                }
                                else if (strict)
                                {
                                    throw new FormatException(string.Format("Invalid value in strict mode. Element: {0}, Value: {1}", node.Name, value));
                                }
                            }
                            break;

                        case "lastmod":
                            if (!onlyLocation)
                            {
                                // This uses the current culture, not _culture. Outside strict mode
                                // a failed parse leaves the date null.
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

                        default:
                            // Every prefixed element other than the four known ones becomes an
                            // extension, unless OnlyLocation is set. Unprefixed elements and
                            // comments are skipped, or throw in strict mode.
                            if (!onlyLocation && (strict || !node.Name.Equals(node.LocalName)))
                            {
                                item.Extensions.Add(ParseExtension(node));
                            }
                            break;
                    }
                }

                // The entry is kept even without a loc, so Location may be null.
                sitemap._items.Add(item);
            }

            return sitemap;
        }

        /// <summary>
        /// Creates a sitemap item extension from the specified element.
        /// </summary>
        /// <param name="element">The extension element.</param>
        /// <returns>A new <see cref="SitemapItemExtension"/> instance.</returns>
        private static SitemapItemExtension ParseExtension(XmlNode element)
        {
            // Name equals LocalName only when the element has no prefix. Unprefixed elements
            // therefore throw, and a prefixed one such as image:image becomes an extension named
            // "image".
            if (element.Name.Equals(element.LocalName))
            {
                throw new NotSupportedException(string.Format("Cannot handle sitemap extensions without a namespace prefix or non XML names. Element: {0}", element.Name));
            }
            else
            {
                SitemapItemExtension extension = new SitemapItemExtension();
                extension.Name = element.LocalName;

                // Attributes is null only for non-element nodes. Namespace declarations made on
                // the element itself are listed here too.
                if (element.Attributes != null)
                {
                    foreach (XmlAttribute attribute in element.Attributes)
                    {
                        SitemapItemExtensionValue extensionValue = new SitemapItemExtensionValue();
                        extensionValue.Key = attribute.LocalName;
                        extensionValue.Value = attribute.Value;
                        extensionValue.IsAttribute = true;
                        extension.Values.Add(extensionValue);
                    }
                }

                // Text children are included, and their LocalName is "#text". Nested elements are
                // flattened to their inner text.
                foreach (XmlNode node in element.ChildNodes)
                {
                    SitemapItemExtensionValue extensionValue = new SitemapItemExtensionValue();
                    extensionValue.Key = node.LocalName;
                    extensionValue.Value = node.InnerText;
                    extension.Values.Add(extensionValue);
                }

                return extension;
            }
        }

        /// <summary>
        /// Loads the URL.
        /// </summary>
        /// <param name="netProvider">The net provider.</param>
        /// <param name="url">The URL.</param>
        /// <param name="options">The options.</param>
        public static Sitemap Load(INetProvider netProvider, string url, SitemapParsingOptions options)
        {
            if (netProvider == null)
            {
                throw new ArgumentNullException(nameof(netProvider));
            }

            AnalysisHelper.CheckOptions(options);

            return LoadFromXml(DownloadXml(netProvider, new Uri(url)), options);
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <exception cref="ArgumentNullException">item</exception>
        public void Add(SitemapItem item)
        {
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
        public void Add(IEnumerable<SitemapItem> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            _items.AddRange(items);
        }

        /// <summary>
        /// Publishes the sitemap to the specified file path.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public void Publish(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(filePath));
            }

            string xml = GenerateSitemap();
            File.WriteAllText(filePath, xml);
        }

        /// <summary>
        /// Generates the sitemap.
        /// </summary>
        /// <returns>The generated sitemap.</returns>
        public string GenerateSitemap()
        {
            StringWriter stringWriter = new StringWriter();
            _writer = new XmlTextWriter(stringWriter);

            WriteStart(); //Write start document

            // Only loc, priority, changefreq and lastmod are written back. Extensions and OuterXml
            // are not part of the output.
            foreach (SitemapItem item in _items)
            {
                WriteEntry(item); //Writes the entry
            }

            WriteEnd(); //Write end document
            _writer.Close();

            return ReplaceEncodingDeclaration(stringWriter.ToString()); //Returns the sitemap as string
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
            _writer.WriteStartElement("urlset");
            _writer.WriteAttributeString("xmlns", "http://www.sitemaps.org/schemas/sitemap/0.9");
        }

        /// <summary>
        /// Writes a single URL entry.
        /// </summary>
        /// <param name="item">The item.</param>
        private void WriteEntry(SitemapItem item)
        {
            _writer.WriteStartElement("url");
            _writer.WriteElementString("loc", item.Location);

            if (item.Priority != null)
            {
                // The "0.0" format keeps one decimal, so 0.85 is written as "0.9" and 1 as "1.0".
                _writer.WriteElementString("priority", item.Priority.Value.ToString("0.0", CultureInfo.InvariantCulture));
            }

            if (item.ChangeFrequency != null)
            {
                // The enum name is written in its declared casing. Reading accepts any casing, so
                // a loaded file may round-trip with different text.
                _writer.WriteElementString("changefreq", item.ChangeFrequency.Value.ToString());
            }

            if (item.LastModification != null)
            {
                // The value is converted to UTC and written in the W3C Datetime format, for
                // example "2024-01-01T12:00:00Z".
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

            // This waits on the task. Errors arrive wrapped in an AggregateException.
            return netProvider.DownloadText(UrlLogSource.Analyzer, url).Result;
        }

        private XmlTextWriter _writer;
        private readonly List<SitemapItem> _items;
        private static readonly CultureInfo _culture;

        /// <summary>
        /// Gets the items.
        /// </summary>
        [ExportProperty(Identifier = "items")]
        [Display(Name = nameof(CommonResources.Sitemap_Items), ResourceType = typeof(CommonResources))]
        public SitemapItem[] Items => _items.ToArray();

        /// <summary>
        /// Initializes a new instance of the <see cref="Sitemap" /> class.
        /// </summary>
        /// <param name="items">The items.</param>
        public Sitemap(IEnumerable<SitemapItem> items) : this()
        {
            // A null sequence is rejected by Add. Null elements inside it are not checked.
            Add(items);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Sitemap" /> class.
        /// </summary>
        public Sitemap()
        {
            _items = new List<SitemapItem>();
        }

        /// <summary>
        /// Initializes the <see cref="Sitemap" /> class.
        /// </summary>
        static Sitemap()
        {
            _culture = CultureInfo.GetCultureInfo("en-US"); //Never change this is required by the sitemaps XML standard
        }
    }
}
