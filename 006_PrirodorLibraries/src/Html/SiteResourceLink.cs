/*
 * Represents a resource link at site level, built from a PageResourceLink by keeping its absolute
 * URL and link-check result. This lets the same resource used on many pages be matched to one
 * entry.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.API.Export;
using Prirodor.API.Html;
using Prirodor.API.LinksChecking;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.LinksChecking;
using Common.Res;
using Common.WPF.Converters;

namespace Prirodor.Libraries.Html
{
    public class SiteResourceLink : SiteLinkItem, ISiteResourceLink
    {
        #region Constructors

        public SiteResourceLink()
        {
        }

        /// <summary>
        /// link and link.Link must be non-null, because both are dereferenced without checks.
        /// </summary>
        public SiteResourceLink(PageResourceLink link)
        {
            Url = link.Link.AbsoluteUrl;
            LinkCheck = link.Link.LinkCheck;
        }

        #endregion

        #region Methods

        #region SiteResourceLink matching

        /// <summary>
        /// Uses an ordinal comparison, so URLs that differ only in case count as different
        /// resources. item.Link must be non-null.
        /// </summary>
        public bool Matches(PageResourceLink item)
        {
            return string.Equals(Url, item.Link.AbsoluteUrl, StringComparison.Ordinal);
        }

        #endregion

        #endregion
    }
}
