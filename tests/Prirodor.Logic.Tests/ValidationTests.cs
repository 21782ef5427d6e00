using System.Linq;
using System.Text;
using System.Xml.Schema;
using Prirodor.Logic.Implementations.Analysis;
using Prirodor.Logic.Implementations.Html.Dtd;
using Prirodor.Logic.Implementations.Xsd;
using Xunit;

namespace Prirodor.Logic.Tests
{
    /// <summary>
    /// DTD validation as PageHtmlAnalysisProcessor runs it (DtdValidator over the DtdFilesCatalog
    /// singleton) and XSD validation of a sitemap against the bundled sitemap schema set.
    /// DtdFilesCatalog.Initialize cannot run here: the DTD addresses it registers are hidden strings,
    /// which read as empty, and new Uri("") throws; so the pages below carry their DTD inline.
    /// </summary>
    public class ValidationTests
    {
        private const string Dtd = "<!DOCTYPE html [<!ELEMENT html (head, body)><!ATTLIST html xmlns CDATA #FIXED 'http://www.w3.org/1999/xhtml'>" +
                                   "<!ELEMENT head (title)><!ELEMENT title (#PCDATA)><!ELEMENT body (p)*><!ELEMENT p (#PCDATA)>" +
                                   "<!ATTLIST p id ID #IMPLIED><!ENTITY nbsp '&#160;'>]>";

        private static DtdValidator Validate(string page, out string error)
        {
            var validator = new DtdValidator(new DtdFilesCatalog(), Encoding.UTF8.GetBytes(page));
            validator.Validate(out error);
            return validator;
        }

        [Fact]
        public void DtdValidator_ChecksAnXhtmlPageAgainstItsDoctype()
        {
            const string head = "<html xmlns=\"http://www.w3.org/1999/xhtml\"><head><title>Home</title></head>";
            var valid = Validate(Dtd + head + "<body><p id=\"a\">Hello&nbsp;world</p></body></html>", out var error);
            Assert.Null(error);
            Assert.Empty(valid.Results);

            // An undeclared element, and an id used twice.
            var invalid = Validate(Dtd + head + "<body><center>x</center><p id=\"a\"/><p id=\"a\"/></body></html>", out error);
            Assert.Null(error);
            Assert.True(invalid.Results.Count(i => i.Severity == XmlSeverityType.Error) >= 2);

            // Markup that is not well formed gives one result, not a validating error.
            var malformed = Validate(Dtd + head + "<body><p>open</body></html>", out error);
            Assert.Null(error);
            Assert.Single(malformed.Results);
        }

        [Fact]
        public void DtdValidator_NeverFetchesADtdThatTheCatalogueLacks()
        {
            using (var site = new LocalWebServer(_ => (200, null, "application/xml-dtd", Encoding.ASCII.GetBytes("<!ELEMENT html EMPTY>"))))
            {
                var page = Validate($"<!DOCTYPE html PUBLIC \"-//Example//DTD Unknown//EN\" \"{site.BaseUri}unknown.dtd\"><html/>", out _);

                Assert.Empty(site.Requests);
                Assert.NotEmpty(page.Results);
            }
        }

        [Fact]
        public void XsdValidator_AcceptsAValidSitemapAndReportsSchemaErrors()
        {
            const string ns = "http://www.sitemaps.org/schemas/sitemap/0.9";
            var valid = new XsdValidator(Encoding.UTF8.GetBytes(
                $"<?xml version=\"1.0\" encoding=\"UTF-8\"?><urlset xmlns=\"{ns}\"><url><loc>http://example.test/</loc><lastmod>2024-01-31</lastmod><priority>0.5</priority></url></urlset>"),
                XsdSchemas.SitemapSet);
            valid.Validate(out var error);
            Assert.Null(error);
            Assert.Empty(valid.Results);

            // A url that starts with lastmod instead of loc, and a priority above 1.
            var invalid = new XsdValidator(Encoding.UTF8.GetBytes(
                $"<?xml version=\"1.0\" encoding=\"UTF-8\"?><urlset xmlns=\"{ns}\"><url><lastmod>yesterday</lastmod></url><url><loc>http://example.test/</loc><priority>2</priority></url></urlset>"),
                XsdSchemas.SitemapSet);
            invalid.Validate(out error);
            Assert.Null(error);
            Assert.True(invalid.Results.Length >= 2);
            Assert.All(invalid.Results, i => Assert.NotNull(i.SourcePosition));

            var notXml = new XsdValidator(Encoding.UTF8.GetBytes("<urlset"), XsdSchemas.SitemapSet);
            notXml.Validate(out error);
            Assert.NotNull(error);
        }
    }
}
