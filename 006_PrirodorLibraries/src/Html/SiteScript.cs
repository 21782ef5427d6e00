/*
 * Represents a script reference at site level, built from a PageScript by keeping its absolute URL
 * and link-check result, so it can be matched against scripts found on other pages.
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
    public class SiteScript : SiteLinkItem, ISiteScript
    {
        #region Constructors

        public SiteScript()
        {
        }

        /// <summary>
        /// script.Link is read without a check, so it must not be null here.
        /// </summary>
        public SiteScript(PageScript script)
        {
            Url = script.Link.AbsoluteUrl;
            LinkCheck = script.Link.LinkCheck;
        }

        #endregion

        #region Methods

        public bool Matches(PageScript item)
        {
            // A script with no Link never matches. The null test comes first, so AbsoluteUrl is
            // not read on a null Link. URL equality is ordinal and case-sensitive.
            return item.Link != null && string.Equals(Url, item.Link.AbsoluteUrl, StringComparison.Ordinal);
        }

        #endregion
    }
}
