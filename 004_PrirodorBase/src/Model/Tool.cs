/*
 * The tools, with implicit values from HtmlInfo = 0 to UrlListComparison = 15 in declared order.
 */
namespace Prirodor.Base.Model
{
    public enum Tool
    {
        HtmlInfo,
        UrlInfo,
        DnsLookup,
        Whois,
        UrlNormalizer,
        SitemapGenerator,
        RedirectAnalyzer,
        HexViewer,
        DomViewer,
        KeywordsAnalyzer,
        CodeMinifier,
        DataUrlMaker,
        Traceroute,
        DnsListLookup,
        CertificateViewer,
        UrlListComparison,
    }
}
