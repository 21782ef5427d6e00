/*
 * Describes a URL source defined by a single sitemap address, written as the text of a sitemap
 * element. The SitemapUrl setter follows the shared sequence of change recording, notification and
 * OnChanged. It then recomputes CanLoadUrls, so readiness always tracks whether the address is
 * non-blank. GetError checks only this one property.
 */
using System;
using System.Xml.Serialization;
using Prirodor.Base;
using AnalysisBase = Prirodor.Base.AnalysisBase;
using Common.Res;
using System.Runtime.CompilerServices;
using Prirodor.Base.App;
using System.ComponentModel.DataAnnotations;

namespace Prirodor.Libraries.Urls
{
    [XmlRoot("sitemap")]
    [XmlType("Sitemap")]
    public class SitemapUrlSource : UrlSourceBase
    {
        #region Props

        /// <summary>
        /// Starts null, so the source is not loadable and is invalid until an address is given.
        /// </summary>
        private System.String _sitemapUrl = null;
        [XmlText]
        [Display(Name = "SitemapUrlSource_SitemapUrl", ResourceType = typeof(CommonResources))]
        public string SitemapUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._sitemapUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != this._sitemapUrl)
                {
                    // The previous and new addresses are passed explicitly, before the field takes
                    // the new value.
                    this.TrackChange(this._sitemapUrl, value, "SitemapUrl");
                    this._sitemapUrl = value;
                    this.OnPropertyChanged("SitemapUrl");
                    this.OnChanged();
                    // Must follow the store, since it reads SitemapUrl. Going from "x" to " "
                    // switches CanLoadUrls from true to false.
                    this.UpdateCanLoadUrls();
                }
            }
        }

        [XmlIgnore]
        public override AnalysisBase.UrlSourceType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return AnalysisBase.UrlSourceType.Sitemap;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Whitespace-only input counts as missing. Any property name other than SitemapUrl returns
        /// null, meaning no error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override System.String GetError(System.String propertyName)
        {
            if (propertyName == Common.ReflectionHelper.GetPropertyName(() => this.SitemapUrl)
                && System.String.IsNullOrWhiteSpace(this.SitemapUrl))
                return LocalizationHelper.IsRequired(CommonResources.SitemapUrlSource_SitemapUrl);

            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCanLoadUrls()
        {
            this.CanLoadUrls = !System.String.IsNullOrWhiteSpace(this.SitemapUrl);
        }
        #endregion
    }
}
