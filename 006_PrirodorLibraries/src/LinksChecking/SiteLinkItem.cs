/*
 * Holds an item's absolute URL and derives a readable Unicode form of it each time the URL
 * changes, along with a link-check result that is also exposed through IHasLinkCheck. Only Url is
 * written to XML. UnicodeUrl and LinkCheck are ignored by serialization, and UnicodeUrl can only
 * be set from the Url setter, so it is rebuilt whenever deserialization assigns Url.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Parsing;
using Prirodor.API.Export;
using Common.Res;
using Prirodor.API.LinksChecking;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Export;

namespace Prirodor.Libraries.LinksChecking
{
    /// <summary>
    /// Item with a URL and grabbing success.
    /// </summary>
    public abstract class SiteLinkItem : SiteItem, IHasLinkCheck
    {
        #region Fields

        private string _url;

        #endregion

        #region Accessors

        /// <summary>
        /// URL.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "SiteLinkItem_Url")]
        [Download(DownloadType.AbsoluteUrl, null)]
        [ExportProperty]
        [XmlElement("absolute-url")]
        public string Url 
        {
            get { return _url; }
            set
            {
                // Skipping an unchanged value avoids parsing the same URL again.
                if (value == _url)
                    return;
                _url = value;
                // Uri.ToString gives the unescaped canonical form, so percent-encoded characters
                // show decoded and IsUnicodeUrlDifferent becomes true; a null URL clears
                // UnicodeUrl as well.
                this.UnicodeUrl = value != null ? new Uri(value).ToString() : null;
            }
        }
        /// <summary>
        /// Unicode URL.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "SiteLinkItem_UnicodeUrl")]
        [ExportProperty(Identifier = "unicode-url")]
        [XmlIgnore]
        public string UnicodeUrl { get; private set; }
        /// <summary>
        /// True if Url and UnicodeUrl are different.
        /// </summary>
        [XmlIgnore]
        public bool IsUnicodeUrlDifferent { get { return !String.Equals(Url, UnicodeUrl, StringComparison.Ordinal); } }
        
        /// <summary>
        /// Okay if download was successful; otherwise error.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "SiteLinkItem_LinkCheck")]
        [XmlIgnore]
        [ExportProperty(Identifier = "link-check")]
        public LinkCheck LinkCheck { get; protected set; }

        #endregion

        #region IHasLinkCheck Members

        /// <summary>
        /// The explicit implementation hands out the typed LinkCheck through the interface and,
        /// like it, stays out of XML.
        /// </summary>
        [XmlIgnore]
        ILinkCheck IHasLinkCheck.LinkCheck { get { return LinkCheck; } }

        #endregion
    }
}
