using System;

using Prirodor.Libraries.Xsd;
using Common;
using System.Text;

namespace Prirodor.Logic.Implementations.Xsd
{
    /// <summary>
    /// Represents a static class that encapsulates all the relevant XSD schemas of the local application.
    /// </summary>
    public static class XsdSchemas
    {
        #region Files
        private static XsdFile sitemap;
        private static XsdFile sitemapImage;
        private static XsdFile sitemapMobile;
        private static XsdFile sitemapVideo;
        private static XsdFile sitemapNews;
        private static XsdFile sitemapIndex;
        private static XsdFile xHtmlStrict;
        private static XsdFile xml;
        /// <summary>
        /// Each field is filled on first access and then reused; without a lock, concurrent first
        /// access may build more than one instance.
        /// </summary>
        private static XsdSchemaSet sitemapSet;
        private static XsdSchemaSet sitemapIndexSet;

        /// <summary>
        /// Gets an XsdFile for XML.
        /// </summary>
        internal static XsdFile Xml
        {
            // Only this file carries a Uri, so it is the one served through the resolver when
            // another schema imports the XML namespace.
            get { return xml ?? (xml = new XsdFile("http://www.w3.org/XML/1998/namespace", new Uri("http://www.w3.org/2001/xml.xsd"), Encoding.Default.GetBytes(XsdFiles.xml))); }
        }
        /// <summary>
        /// Gets an XsdFile for Sitemap.
        /// </summary>
        internal static XsdFile Sitemap
        {
            // Sitemap and SitemapIndex share a target namespace, which is why they live in
            // separate schema sets.
            get { return sitemap ?? (sitemap = new XsdFile("http://www.sitemaps.org/schemas/sitemap/0.9", null, Encoding.Default.GetBytes(XsdFiles.sitemap))); }
        }
        /// <summary>
        /// Gets an XsdFile for Sitemap Image.
        /// </summary>
        internal static XsdFile SitemapImage
        {
            get { return sitemapImage ?? (sitemapImage = new XsdFile("http://www.google.com/schemas/sitemap-image/1.1", null, Encoding.Default.GetBytes(XsdFiles.sitemap_image))); }
        }
        /// <summary>
        /// Gets an XsdFile for Sitemap Mobile.
        /// </summary>
        internal static XsdFile SitemapMobile
        {
            get { return sitemapMobile ?? (sitemapMobile = new XsdFile("http://www.google.com/schemas/sitemap-mobile/1.0", null, Encoding.Default.GetBytes(XsdFiles.sitemap_mobile))); }
        }
        /// <summary>
        /// Gets an XsdFile for Sitemap Video.
        /// </summary>
        internal static XsdFile SitemapVideo
        {
            get { return sitemapVideo ?? (sitemapVideo = new XsdFile("http://www.google.com/schemas/sitemap-video/1.1", null, Encoding.Default.GetBytes(XsdFiles.sitemap_video))); }
        }
        /// <summary>
        /// Gets an XsdFile for Sitemap News.
        /// </summary>
        internal static XsdFile SitemapNews
        {
            get { return sitemapNews ?? (sitemapNews = new XsdFile("http://www.google.com/schemas/sitemap-news/0.9", null, Encoding.Default.GetBytes(XsdFiles.sitemap_news))); }
        }
        /// <summary>
        /// Gets an XsdFile for Sitemap index.
        /// </summary>
        internal static XsdFile SitemapIndex
        {
            get { return sitemapIndex ?? (sitemapIndex = new XsdFile("http://www.sitemaps.org/schemas/sitemap/0.9", null, Encoding.Default.GetBytes(XsdFiles.siteindex))); }
        }
        /// <summary>
        /// Gets an XsdFile for XHTML.
        /// </summary>
        internal static XsdFile XHtmlStrict
        {
            get { return xHtmlStrict ?? (xHtmlStrict = new XsdFile("http://www.w3.org/1999/xhtml", null, Encoding.Default.GetBytes(XsdFiles.xhtml1_strict))); }
        }
        /// <summary>
        /// Gets an XsdFileSet for Sitemap processment.
        /// </summary>
        public static XsdSchemaSet SitemapSet
        {
            // The XML schema has a Uri, so the validator does not add it directly; it is loaded
            // only when another schema imports it.
            get { return sitemapSet ?? (sitemapSet = new XsdSchemaSet("SitemapSet", Sitemap, XHtmlStrict, Xml, SitemapImage, SitemapVideo, SitemapMobile, SitemapNews)); }
        }
        /// <summary>
        /// Gets an XsdFileSet for SitemapIndex processment.
        /// </summary>
        public static XsdSchemaSet SitemapIndexSet
        {
            // A sitemap index needs only its own schema.
            get { return sitemapIndexSet ?? (sitemapIndexSet = new XsdSchemaSet("SitemapIndexSet", SitemapIndex)); }
        }
        #endregion
    }
}
