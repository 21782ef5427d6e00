// The bundled XML schemas: plainest working forms of the sitemap protocol's schemas and of the
// W3C schemas they import.
namespace Prirodor.Logic.Implementations.Xsd
{
    using System.IO;

    internal static class XsdFiles
    {
        internal static string xml => GetFile("xml.xsd");

        internal static string sitemap => GetFile("sitemap.xsd");

        internal static string sitemap_image => GetFile("sitemap-image.xsd");

        internal static string sitemap_mobile => GetFile("sitemap-mobile.xsd");

        internal static string sitemap_video => GetFile("sitemap-video.xsd");

        internal static string sitemap_news => GetFile("sitemap-news.xsd");

        internal static string siteindex => GetFile("siteindex.xsd");

        internal static string xhtml1_strict => GetFile("xhtml1-strict.xsd");

        private static string GetFile(string name)
        {
            using (var reader = new StreamReader(typeof(XsdFiles).Assembly.GetManifestResourceStream("Prirodor.Logic.Implementations.Xsd.Files." + name)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
