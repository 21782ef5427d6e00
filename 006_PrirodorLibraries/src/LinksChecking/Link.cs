using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using Prirodor.API;
using Prirodor.API.Content;
using Prirodor.API.Export;
using Prirodor.API.Html;
using Prirodor.API.LinksChecking;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Urls;

using Common;


namespace Prirodor.Libraries.LinksChecking
{
    /// <summary>
    /// Link.
    /// </summary>
    public sealed class Link

        : ILink, IExportable, IComparable, INotifyPropertyChanged

    {
        private string absoluteUrl;

        private LinkCheck linkCheck;

        private string unicodeAbsoluteUrl;

        private DataUrl dataUrl;

        private DestinationType destinationType;

        private Uri uri;

        private ResourceType resourceType;

        /// <summary>
        /// Creates link.
        /// </summary>
        /// <param name="context">Analysis context.</param>
        /// <param name="domainHelper">Domain helper.</param>
        /// <param name="type">Link type.</param>
        /// <param name="url">URL.</param>
        /// <returns>The link.</returns>
        public static Link Create(IAnalysisContext context, IDomainHelper domainHelper, ResourceType type, string url)
        {
            // Relative links are resolved against the page's response URI, so after a redirect
            // they resolve against the final address, not the requested one.
            return Create(context.Page.ResponseUri, context.Settings.DetailedUrlNormalizer, domainHelper, type, url);
        }

        /// <summary>
        /// Creates link.
        /// </summary>
        /// <param name="baseUri">Base URI.</param>
        /// <param name="urlNormalizer">URL normalizer.</param>
        /// <param name="domainHelper">Domain helper.</param>
        /// <param name="type">Link type.</param>
        /// <param name="url">URL.</param>
        /// <returns>The link.</returns>
        public static Link Create(Uri baseUri, IUrlNormalizer urlNormalizer, IDomainHelper domainHelper, ResourceType type, string url)
        {
            // Null services are a caller error and throw; a null URL is ordinary input and yields
            // no link instead.
            if (baseUri == null)
            {
                throw new ArgumentNullException(nameof(baseUri));
            }
            if (urlNormalizer == null)
            {
                throw new ArgumentNullException(nameof(urlNormalizer));
            }
            if (domainHelper == null)
            {
                throw new ArgumentNullException(nameof(domainHelper));
            }
            if (url == null)
            {
                return null;
            }

            // Resource type is set before the data URL check so data URL links also carry their
            // kind.
            var result = new Link();
            result.ResourceType = type;

            // Data URLs return early: they have no absolute address, so AbsoluteUrl, Uri and
            // DestinationType keep their defaults.
            var dataUrl = AnalysisHelper.GetDataUrl(url);
            if (dataUrl != null)
            {
                result.DataUrl = dataUrl;
                return result;
            }

            // Resolution comes before normalization, so the normalizer always sees an absolute
            // form; an empty result means the address could not be used and no link is made.
            var absoluteUrl = urlNormalizer.NormalizeUrl(NetHelper.CreateAbsoluteUrl(url, baseUri));
            if (String.IsNullOrEmpty(absoluteUrl))
            {
                return null;
            }
            // Addresses that pass normalization but are not treated as links by IsLink are dropped
            // and return null.
            if (!AnalysisHelper.IsLink(absoluteUrl))
            {
                return null;
            }

            result.AbsoluteUrl = absoluteUrl;
            // Must follow setting AbsoluteUrl, because SetDestinationType reads it and returns at
            // once while it is blank.
            result.SetDestinationType(baseUri.Host, domainHelper);
            return result;
        }

        #region ILink implementation

        /// <summary>
        /// Gets absolute URL.
        /// </summary>
        /// <value>Absolute URL.</value>
        [Display(Name = "Link_AbsoluteUrl", ResourceType = typeof(Common.Res.CommonResources))]
        [XmlElement("absolute-url")]
        [ExportProperty]
        public string AbsoluteUrl
        {
            get { return absoluteUrl; }
            set
            {
                // UnicodeAbsoluteUrl is derived here only, so it stays in step with AbsoluteUrl;
                // an unchanged value skips rebuilding it.
                if (value != absoluteUrl)
                {
                    absoluteUrl = value;
                    // Uri.ToString gives the unescaped display form, so internationalized hosts
                    // and escaped paths become readable; a string that is not an absolute URI
                    // makes the Uri constructor throw.
                    UnicodeAbsoluteUrl = value != null ? new Uri(value).ToString() : null;
                }
            }
        }

        /// <summary>
        /// Gets Unicode absolute URL.
        /// </summary>
        /// <value>Unicode absolute URL.</value>
        [XmlIgnore]
        [Display(Name = "Link_UnicodeAbsoluteUrl", ResourceType = typeof(Common.Res.CommonResources))]
        [ExportProperty(Identifier = "unicode-absolute-url")]
        public string UnicodeAbsoluteUrl
        {
            get { return unicodeAbsoluteUrl; }
            private set { unicodeAbsoluteUrl = value; }
        }

        /// <summary>
        /// Gets bool that indicates if absolute URL and Unicode absolute URL are different.
        /// </summary>
        /// <value>Bool that indicates if absolute URL and Unicode absolute URL are different.</value>
        [XmlIgnore]
        public Boolean IsUnicodeUrlDifferent => !String.Equals(AbsoluteUrl, UnicodeAbsoluteUrl, StringComparison.Ordinal);

        /// <summary>
        /// Gets data URL.
        /// </summary>
        /// <value>Data URL.</value>
        [ExportProperty]
        [Display(Name = "Link_DataUrl", ResourceType = typeof(Common.Res.CommonResources))]
        [XmlElement("data-url")]
        public DataUrl DataUrl
        {
            get { return dataUrl; }
            set { dataUrl = value; }
        }

        /// <summary>
        /// Gets data URL.
        /// </summary>
        /// <value>Data URL.</value>
        [XmlIgnore]
        IDataUrl ILink.DataUrl => DataUrl;

        /// <summary>
        /// Gets bool that indicates if URL is a data URL.
        /// </summary>
        /// <value>Bool that indicates if URL is a data URL.</value>
        [XmlIgnore]
        public Boolean IsDataUrl => DataUrl != null;

        /// <summary>
        /// Gets destination type.
        /// </summary>
        /// <value>Destination type.</value>
        [Display(Name = "Link_DestinationType", ResourceType = typeof(Common.Res.CommonResources))]
        [ExportProperty(typeof(Common.WPF.Converters.EnumLocalizationConverter))]
        [XmlAttribute("destination-type")]
        public DestinationType DestinationType
        {
            get { return destinationType; }
            set { destinationType = value; }
        }

        /// <summary>
        /// Gets destination type name.
        /// </summary>
        /// <value>Destination type name.</value>
        [XmlIgnore]
        public String DestinationTypeName => Common.EnumHelper.GetDisplayName(DestinationType);

        /// <summary>
        /// Gets URI.
        /// </summary>
        /// <value>URI.</value>
        [XmlIgnore]
        public Uri Uri
        {
            get { return uri; }
            private set { uri = value; }
        }

        /// <summary>
        /// Gets resource type.
        /// </summary>
        /// <value>Resource type.</value>
        [Display(Name = "Link_ResourceType", ResourceType = typeof(Common.Res.CommonResources))]
        [ExportProperty(typeof(Common.WPF.Converters.EnumLocalizationConverter))]
        [XmlAttribute("resource-type")]
        public ResourceType ResourceType
        {
            get { return resourceType; }
            set { resourceType = value; }
        }

        /// <summary>
        /// Gets link check.
        /// </summary>
        /// <value>Link check.</value>
        [Display(Name = "Link_LinkCheck", ResourceType = typeof(Common.Res.CommonResources))]
        [ExportProperty(Identifier = "link-check")]
        [XmlIgnore]
        public LinkCheck LinkCheck
        {
            get { return linkCheck; }
            set
            {
                // Cast to Object forces a reference comparison, so the same instance assigned
                // again does not subscribe twice.
                if ((Object)value != linkCheck)
                {
                    if (linkCheck != null)
                    {
                        // Unsubscribing from the old check keeps a replaced check from raising
                        // notifications on this link.
                        linkCheck.StatusChanged -= OnLinkCheckStatusChanged;
                    }
                    if (value != null)
                    {
                        value.StatusChanged += OnLinkCheckStatusChanged;
                    }
                    linkCheck = value;
                    // ContentLength comes from the check, so a new check may change it.
                    OnPropertyChanged(() => ContentLength);
                }
            }
        }

        /// <summary>
        /// Gets link check.
        /// </summary>
        /// <value>Link check.</value>
        [XmlIgnore]
        ILinkCheck ILink.LinkCheck => LinkCheck;

        /// <summary>
        /// Gets content length from the link or link check header.
        /// </summary>
        /// <value>Content length or <c>undefined</c>.</value>
        [Display(Name = "Link_ContentLength", ResourceType = typeof(Common.Res.CommonResources))]
        [ExportProperty(Identifier = "content-length")]
        [XmlIgnore]
        public Int64? ContentLength
        {
            get
            {
                // A data URL carries its own length, so it wins over any check result.
                if (IsDataUrl)
                {
                    return DataUrl.ContentLength;
                }

                return LinkCheck?.ContentLength;
            }
        }
        #endregion

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;

        [JetBrains.Annotations.NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnPropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            OnPropertyChanged(ReflectionHelper.GetPropertyName(propertyExpression));
        }

        #endregion

        #region IComparable implementation

        /// <summary>
        /// Compares current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
        /// </summary>
        /// <returns>Value that indicates the relative order of the objects being compared. The return value has these meanings:<list type="table"><listheader><term> Value </term><description> Meaning</description></listheader><item><term> Less than zero</term><description> This instance precedes <paramref name="obj"/> in the sort order.</description></item><item><term> Zero</term><description> This instance occurs in the same position in the sort order as <paramref name="obj"/>.</description></item><item><term> Greater than zero</term><description> This instance follows <paramref name="obj"/> in the sort order.</description></item></list></returns>
        /// <param name="obj">An object to compare with this instance. </param>
        /// <exception cref="ArgumentException"><paramref name="obj"/> is not of the same type as this instance.</exception>
        /// <filterpriority>2</filterpriority>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                // Null sorts before every link.
                return 1;
            }
            else if (!(obj is Link))
            {
                throw new ArgumentException("obj");
            }

            // Culture-aware order suits display sorting but can differ between machines with other
            // cultures; null addresses, as on data URLs, sort first.
            return String.Compare(AbsoluteUrl, ((Link)obj).AbsoluteUrl, StringComparison.CurrentCulture);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Raises a ContentLength change only once the check has a result, then stops listening,
        /// since later status changes are not expected to alter the length.
        /// </summary>
        private void OnLinkCheckStatusChanged(Object sender, EventArgs e)
        {
            var linkCheck = (LinkCheck)sender;
            if (CollectionsHelper.In(linkCheck.Status, LinkCheckStatus.Finished))
            {
                OnPropertyChanged(() => ContentLength);
                linkCheck.StatusChanged -= OnLinkCheckStatusChanged;
            }
        }

        #endregion

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Display form is returned, so data URL links give null here.
            return UnicodeAbsoluteUrl;
        }

        #region Implementation

        private void SetDestinationType(string baseHost, IDomainHelper domainHelper)
        {
            // Guards direct calls; Create only reaches here with a non-empty address.
            if (String.IsNullOrWhiteSpace(AbsoluteUrl))
            {
                return;
            }

            Uri uri;
            // RelativeOrAbsolute keeps parsing from failing on relative strings, which are handled
            // as internal below; on failure Uri and DestinationType stay unset.
            if (Uri.TryCreate(AbsoluteUrl, UriKind.RelativeOrAbsolute, out uri))
            {
                Uri = uri;
                if (Uri.IsAbsoluteUri)
                {
                    if (String.Equals(Uri.Host, baseHost, StringComparison.OrdinalIgnoreCase))
                    {
                        DestinationType = DestinationType.SameHost;
                    }
                    else if (StringComparer.Ordinal.Equals(domainHelper.GetDomainName(baseHost), domainHelper.GetDomainName(uri)))
                    {
                        DestinationType = DestinationType.SameDomain;
                    }
                    else
                    {
                        DestinationType = DestinationType.DifferentDomain;
                    }
                }
                else
                {
                    // A relative address has no host of its own, so it points into the page's
                    // site.
                    DestinationType = DestinationType.SameHost;
                }
            }
        }

        #endregion
    }
}
