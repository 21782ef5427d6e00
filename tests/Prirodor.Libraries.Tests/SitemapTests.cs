using System.Linq;
using System.Xml;
using Prirodor.Libraries.Web.Sitemaps;
using Xunit;

namespace Prirodor.Libraries.Tests
{
    public class SitemapTests
    {
        const string SitemapXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><urlset xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\">"
            + "<url><loc>http://example.com/</loc><priority>0.8</priority><changefreq>daily</changefreq></url>"
            + "<url><loc>http://example.com/about</loc></url></urlset>";

        [Fact]
        public void LoadsASitemapAndGeneratesItAgain()
        {
            var sitemap = Sitemap.LoadFromXml(SitemapXml, SitemapParsingOptions.None);

            Assert.Equal(new[] { "http://example.com/", "http://example.com/about" }, sitemap.Items.Select(i => i.Location));
            Assert.Equal(0.8m, sitemap.Items.First().Priority);

            var again = Sitemap.LoadFromXml(sitemap.GenerateSitemap(), SitemapParsingOptions.None);
            Assert.Equal(sitemap.Items.Select(i => i.Location), again.Items.Select(i => i.Location));
            Assert.Equal(0.8m, again.Items.First().Priority);
        }

        [Fact]
        public void LoadsASitemapIndex()
        {
            var index = SitemapIndex.LoadFromXml("<sitemapindex xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\">"
                + "<sitemap><loc>http://example.com/a.xml</loc></sitemap><sitemap><loc>http://example.com/b.xml</loc></sitemap></sitemapindex>",
                SitemapParsingOptions.None);

            Assert.Equal(new[] { "http://example.com/a.xml", "http://example.com/b.xml" }, index.Items.Select(i => i.Location));
        }

        [Fact]
        public void IndexWritesLastmodInW3cDatetime()
        {
            var index = new SitemapIndex(new[] { new SitemapIndexItem { Location = "http://example.com/a.xml", LastModification = new System.DateTime(2024, 1, 31, 12, 0, 0, System.DateTimeKind.Utc) } });

            Assert.Contains("<lastmod>2024-01-31T12:00:00Z</lastmod>", index.GenerateSitemap());
        }

        [Fact]
        public void CommentsAndUnknownElementsAreSkippedOutsideStrictMode()
        {
            var sitemap = Sitemap.LoadFromXml("<urlset><url><loc>http://example.com/</loc><!-- home --><note>x</note></url></urlset>", SitemapParsingOptions.None);
            var index = SitemapIndex.LoadFromXml("<sitemapindex><sitemap><loc>http://example.com/a.xml</loc><!-- a --></sitemap></sitemapindex>", SitemapParsingOptions.None);

            Assert.Equal("http://example.com/", sitemap.Items.Single().Location);
            Assert.Empty(sitemap.Items.Single().Extensions);
            Assert.Equal("http://example.com/a.xml", index.Items.Single().Location);
        }

        [Fact]
        public void MalformedXmlAndStrictValuesAreRejected()
        {
            Assert.Throws<XmlException>(() => Sitemap.LoadFromXml("<urlset><url><loc>http://example.com/</url>", SitemapParsingOptions.None));
            Assert.Throws<System.FormatException>(() => Sitemap.LoadFromXml(
                "<urlset><url><loc>http://example.com/</loc><priority>high</priority></url></urlset>", SitemapParsingOptions.Strict));
        }
    }
}
