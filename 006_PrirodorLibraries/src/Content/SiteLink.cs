/*
 * Pairs a site-level URL with its LinkCheck and matches it against page links by an exact,
 * case-sensitive ordinal comparison with each link's absolute URL.
 */
using Prirodor.API.Content;
using Prirodor.API.Export;
using Prirodor.API.LinksChecking;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.LinksChecking;
using System;

namespace Prirodor.Libraries.Content
{
    public class SiteLink : SiteLinkItem, ISiteLink
    {
        public SiteLink()
        { }

        public SiteLink(string url, LinkCheck linkCheck)
        {
            Url = url;
            LinkCheck = linkCheck;
        }

        public bool Matches(PageLink item)
        {
            return string.Equals(Url, item.Link.AbsoluteUrl, StringComparison.Ordinal);
        }
    }
}
