/*
 * Describes a URL source that starts from one address and carries crawl options: depth, a URL cap,
 * a host option and an extension option. In XML the start address is the text of the crawler
 * element, and each option is a child element. Every setter runs the same sequence: skip if the
 * value is equal, pass the old and new values to TrackChange, store, raise PropertyChanged, then
 * call OnChanged. Only the start address feeds CanLoadUrls and validation. The source is loadable
 * once that text is non-blank, whatever the other options hold.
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
    /// <summary>
    /// XmlRoot names the element when a crawler is the document root. XmlType gives the type name
    /// used when it is written through a UrlSourceBase reference.
    /// </summary>
    [XmlRoot("crawler")]
    [XmlType("Crawler")]
    public class CrawlerUrlSource : UrlSourceBase
    {
        #region Props

        /// <summary>
        /// Null until set. Null, empty and whitespace all leave CanLoadUrls false and make GetError
        /// report the field as required.
        /// </summary>
        private System.String _startUrl = null;
        [XmlText]
        [Display(Name = "CrawlerUrlSource_StartUrl", ResourceType = typeof(CommonResources))]
        public string StartUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._startUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != this._startUrl)
                {
                    // The old value is handed over before the field is overwritten, so the field
                    // still holds the previous text during this call.
                    this.TrackChange(this._startUrl, value, "StartUrl");
                    this._startUrl = value;
                    this.OnPropertyChanged("StartUrl");
                    this.OnChanged();
                    // Runs after the store so the check reads the new text. For example, setting "
                    // " turns CanLoadUrls off, because whitespace counts as blank.
                    this.UpdateCanLoadUrls();
                }
            }
        }

        /// <summary>
        /// Defaults to 5 when the XML has no max-depth element. No range is enforced, so zero or
        /// negative values are stored as given and GetError never flags them.
        /// </summary>
        private System.Int32 _maxDepth = 5;
        [XmlElement("max-depth")]
        public System.Int32 MaxDepth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._maxDepth;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != this._maxDepth)
                {
                    this.TrackChange(this._maxDepth, value, "MaxDepth");
                    this._maxDepth = value;
                    this.OnPropertyChanged("MaxDepth");
                    this.OnChanged();
                }
            }
        }

        /// <summary>
        /// Defaults to 1000 and may be null. The lifted != treats null against null as equal, so
        /// assigning null twice records only one change, while null against 1000 counts as a
        /// change.
        /// </summary>
        private System.Nullable<System.Int32> _limit = 1000;
        [XmlElement("limit")]
        public System.Nullable<System.Int32> Limit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._limit;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != this._limit)
                {
                    this.TrackChange(this._limit, value, "Limit");
                    this._limit = value;
                    this.OnPropertyChanged("Limit");
                    this.OnChanged();
                }
            }
        }


        /// <summary>
        /// Defaults to false. Like MaxDepth and Limit, it affects neither CanLoadUrls nor
        /// validation.
        /// </summary>
        private System.Boolean _includeDifferentHostsOnSameDomain = false;
        [XmlElement("diff-hosts")]
        public System.Boolean IncludeDifferentHostsOnSameDomain
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._includeDifferentHostsOnSameDomain;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != this._includeDifferentHostsOnSameDomain)
                {
                    this.TrackChange(this._includeDifferentHostsOnSameDomain, value, "IncludeDifferentHostsOnSameDomain");
                    this._includeDifferentHostsOnSameDomain = value;
                    this.OnPropertyChanged("IncludeDifferentHostsOnSameDomain");
                    this.OnChanged();
                }
            }
        }


        /// <summary>
        /// Defaults to true, so a source read from XML without this element keeps the filter on.
        /// </summary>
        private System.Boolean _excludeCommonUnsupportedTypesByExtension = true;
        [XmlElement("exc-unsupported")]
        public System.Boolean ExcludeCommonUnsupportedTypesByExtension
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._excludeCommonUnsupportedTypesByExtension;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != this._excludeCommonUnsupportedTypesByExtension)
                {
                    this.TrackChange(this._excludeCommonUnsupportedTypesByExtension, value, "ExcludeCommonUnsupportedTypesByExtension");
                    this._excludeCommonUnsupportedTypesByExtension = value;
                    this.OnPropertyChanged("ExcludeCommonUnsupportedTypesByExtension");
                    this.OnChanged();
                }
            }
        }
        #endregion

        #region Methods
        [XmlIgnore]
        public override AnalysisBase.UrlSourceType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return AnalysisBase.UrlSourceType.Crawler;
            }
        }

        /// <summary>
        /// Reached through the IDataErrorInfo indexer in UrlSourceBase, one property name at a
        /// time. Only StartUrl can produce a message, and only when it is blank, so every other
        /// name yields null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override System.String GetError(System.String propertyName)
        {
            if (propertyName == Common.ReflectionHelper.GetPropertyName(() => this.StartUrl)
                && System.String.IsNullOrWhiteSpace(this.StartUrl))
                return LocalizationHelper.IsRequired(CommonResources.CrawlerUrlSource_StartUrl);

            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCanLoadUrls()
        {
            this.CanLoadUrls = !System.String.IsNullOrWhiteSpace(this.StartUrl);
        }
        #endregion
    }
}
