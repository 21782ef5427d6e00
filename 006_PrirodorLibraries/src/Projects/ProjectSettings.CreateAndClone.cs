/*
 * Builds a ProjectSettings filled with default values, turns a settings instance into a configured
 * HttpWebRequest, validates every public property through the IDataErrorInfo indexer, and copies
 * an instance. CreateNew sets thresholds and fills its collections before calling
 * InitializeWarnings, and it needs the plugins manager for the SEO tips and the options manager
 * for the idle time. CheckForErrors keeps its result: the errorsChecked flag makes any later call
 * return at once. Clone starts from a shallow copy, then gives the copy its own collections,
 * refills them through CopyCollections and attaches handlers afterwards.
 */
namespace Prirodor.Libraries.Projects
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Net;
    using System.Net.Cache;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text;
    using Prirodor.API;
    using Prirodor.API.Content;
    using Prirodor.API.LinksChecking;
    using Prirodor.API.SEO;
    using Prirodor.Base.Net;
    using Prirodor.Base.Options;
    using Prirodor.Libraries.Analysis;
    using Prirodor.Libraries.Content;
    using Prirodor.Libraries.Http;
    using Prirodor.Libraries.Interfaces;
    using Prirodor.Libraries.Parsing;
    using Prirodor.Libraries.Plugins;
    using Prirodor.Libraries.SEO;
    using Prirodor.Libraries.Urls;
    using Common;
    using Common.Res;

    /// <summary>
    /// Default project settings.
    /// </summary>
    public partial class ProjectSettings : AChangeTracker, IDataErrorInfo
    {
        /// <summary>
        /// Once true, CheckForErrors returns at once and the Errors array from the first run stays
        /// in place; MemberwiseClone copies this flag, so a clone of a checked instance also skips
        /// the check.
        /// </summary>
        private bool errorsChecked;

        #region Static Methods

        #region Public Methods

        /// <summary>
        /// Creates a new default project setting.
        /// </summary>
        /// <param name="pluginsManager">An instance of a plugins manager.</param>
        /// <param name="optionsManager">An instance of an options manager.</param>
        /// <returns>A project settings instance.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ProjectSettings CreateNew(IPluginsManager pluginsManager, IOptionsManager optionsManager)
        {
            // Both managers are used further down (idle time and built-in SEO tips), so each is
            // rejected up front rather than failing partway through filling the instance.
            if (pluginsManager == null)
            {
                throw new ArgumentNullException("pluginsManager");
            }

            if (optionsManager == null)
            {
                throw new ArgumentNullException("optionsManager");
            }

            ProjectSettings result = new ProjectSettings();
            // The idle time comes from the options manager, and the links checker gets that same
            // value rather than a separate default.
            result.IdleTime = AnalysisHelper.GetSystemIdleTime(optionsManager);
            result.LinksCheckerIdleTime = result.IdleTime;
            result.LinksCheckerDestinationTypes.AddRange(EnumHelper.GetAllValues<DestinationType>(default(DestinationType)));
            result.LinksCheckerResourceTypes.AddRange(EnumHelper.GetAllValues<ResourceType>(default(ResourceType)));
            // Unlike the other enum fills, this call passes Heading2 and Heading3 to GetAllValues
            // along with the default value.
            result.DuplicateContentAreas.AddRange(EnumHelper.GetAllValues<PageArea>(default(PageArea), PageArea.Heading2, PageArea.Heading3));
            result.ContentTypes.AddRange(EnumHelper.GetAllValues<SupportedContentType>(default(SupportedContentType)));
            result.CollectLinksContentTypes.AddRange(EnumHelper.GetAllValues<SupportedContentType>(default(SupportedContentType)));
            result.CollectKeywordsContentTypes.AddRange(EnumHelper.GetAllValues<SupportedContentType>(default(SupportedContentType)));
            result.CollectSpellcheckContentTypes.AddRange(EnumHelper.GetAllValues<SupportedContentType>(default(SupportedContentType)));
            result.IgnoredTagsAndAttributes.Add(new StringItem("id"));
            // The resource string is split by TextHelper.DeserializeList, and each entry is
            // wrapped in a StringItem, which is the item type the keyword collection holds.
            result.ExcludedKeywords.AddRange(TextHelper.DeserializeList(CommonResources.KeywordsExcludeList).Select(s => new StringItem(s)));
            // Each Min/Max pair below sets a length range for one page element; for example, a
            // title is accepted from 10 up to 70 under these defaults.
            result.MinMetaDescriptionLength = 10;
            result.MaxMetaDescriptionLength = 160;
            result.MinTitleLength = 10;
            result.MaxTitleLength = 70;
            result.MinH1Length = 3;
            result.MaxH1Length = 80;
            result.MinH2Length = 3;
            result.MaxH2Length = 80;
            result.MinH3Length = 3;
            result.MaxH3Length = 80;
            result.CheckSemanticUrl = true;
            result.MaxUrlLength = 100;
            result.SemanticUrlValidCharacters = CommonResources.DefaultValidUrlCharacters;
            result.SemanticUrlDisallowUpperCase = false;
            result.SemanticUrlMaxDirectoryLevels = 2;
            result.SemanticUrlDisallowedStatements.AddRange(CreateSemanticUrlDisallowedStatements());
            result.PluginExecutionTimeout = 3000;
            result.SourceUrlsNormalization = true;
            result.AnalysisUrlsNormalization = true;
            // The seven normalization flags are combined with bitwise OR into one value, so each
            // rule can be tested on its own as a bit.
            result.UrlNormalizationSettings = UrlNormalizationSettings.RemoveDirectoryIndex | UrlNormalizationSettings.RemoveTheFragment | UrlNormalizationSettings.RemoveDuplicateSlashes | UrlNormalizationSettings.AddWwwAsTheFirstDomainLabel | UrlNormalizationSettings.SortTheQueryParameters | UrlNormalizationSettings.RemoveUnusedQueryVariables | UrlNormalizationSettings.RemoveTheQuestionMarkWhenTheQueryIsEmpty;
            result.UrlNormalizationRemovedVariables.AddRange(CreateRemoveVariablesUrlNormalizations());
            result.UrlNormalizationDirectoryIndexes.AddRange(CreateDirectoryIndexUrlNormalizations());
            // SEO tips are stored as the metadata of the built-in SeoTipPlugin instances, not as
            // the plugin objects themselves.
            result.SeoTips.AddRange(pluginsManager.GetBuildinPlugins<SeoTipPlugin>(true).Select(p => p.Metadata));
            result.SpellcheckTagExclusions.Add(new SpellCheckTagExclusion("SCRIPT"));

            // InitializeWarnings is called only after every default above has been assigned.
            result.InitializeWarnings();
            return result;
        }

        #endregion

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Creates a http web request.
        /// </summary>
        /// <param name="netProvider">An instance of a net provider.</param>
        /// <param name="url">The target url.</param>
        /// <returns>A http web request.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpWebRequest CreateWebRequest(INetProvider netProvider, string url)
        {
            if (netProvider == null)
            {
                throw new ArgumentNullException("netProvider");
            }

            // A blank or whitespace-only url is rejected here; a non-blank string that is not an
            // absolute URI will still throw when the Uri is built below.
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentNullOrWhiteSpaceException("url");
            }

            HttpWebRequest result = netProvider.CreateWebRequest(new Uri(url), RequestCacheLevel.BypassCache);
            result.Timeout = this.RequestTimeout;
            result.AllowAutoRedirect = this.AllowAutoRedirect;
            // Assigning CachePolicy replaces the policy on the returned request, so the settings'
            // level, cast to RequestCacheLevel, is the one in effect when it is sent.
            result.CachePolicy = new RequestCachePolicy((RequestCacheLevel)this.CachePolicyLevel);

            // Referer, Accept and the two Accept headers are set only when the setting holds
            // non-whitespace text, so empty settings leave the request without those headers.
            if (!string.IsNullOrWhiteSpace(this.RefererUrl))
            {
                result.Referer = this.RefererUrl;
            }

            if (!string.IsNullOrWhiteSpace(this.Accept))
            {
                result.Accept = this.Accept;
            }

            if (!string.IsNullOrWhiteSpace(this.AcceptEncoding))
            {
                result.Headers.Add(HttpRequestHeader.AcceptEncoding, this.AcceptEncoding);
            }

            if (!string.IsNullOrWhiteSpace(this.AcceptLanguage))
            {
                result.Headers.Add(HttpRequestHeader.AcceptLanguage, this.AcceptLanguage);
            }

            // Headers.Set replaces any value already present, so a custom header such as
            // Accept-Language overrides the value added above; entries with a blank key are
            // skipped.
            foreach (CustomHeader header in this.customHeaders)
            {
                if (!string.IsNullOrWhiteSpace(header.Key))
                {
                    result.Headers.Set(header.Key, header.Value);
                }
            }

            result.MaximumAutomaticRedirections = this.MaximumAutomaticRedirections;
            if (this.Date.HasValue)
            {
                result.Date = this.Date.Value;
            }

            if (this.IfModifiedSince.HasValue)
            {
                result.IfModifiedSince = this.IfModifiedSince.Value;
            }

            // The HTTP method string is the name of the RequestMethod enum value.
            result.Method = this.RequestMethod.ToString();
            result.Expect = this.Expect;
            result.ContentType = this.RequestContentType;
            result.ReadWriteTimeout = this.ReadWriteTimeout;
            result.SendChunked = this.SendChunked;

            // The body is written last because HttpWebRequest does not allow header changes once
            // the request stream is open. Text is ASCII-encoded, so "a=1&b=2" becomes 7 bytes and
            // ContentLength is 7; any non-ASCII character becomes '?'.
            if (!string.IsNullOrEmpty(this.SentData))
            {
                byte[] bytes = Encoding.ASCII.GetBytes(this.SentData);
                result.ContentLength = bytes.Length;
                result.GetRequestStream().Write(bytes, 0, bytes.Length);
            }

            return result;
        }

        /// <summary>
        /// Checks for configuration errors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CheckForErrors()
        {
            if (this.errorsChecked)
            {
                return;
            }

            List<ProjectSettingsError> errors = new List<ProjectSettingsError>();
            // Every public property name is looked up through this class's IDataErrorInfo indexer,
            // and a non-empty string counts as an error.
            foreach (PropertyInfo property in typeof(ProjectSettings).GetProperties())
            {
                string errorMessage = this[property.Name];
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    // Raising PropertyChanged for each failing property makes listeners read the
                    // error text for that property again.
                    this.OnPropertyChanged(property.Name);
                    errors.Add(CreateError(property, errorMessage));
                }
            }

            // When no property reports an error, Errors becomes an empty array, not null.
            this.Errors = errors.ToArray();
            this.errorsChecked = true;
        }

        /// <summary>
        /// Creates a copy of the settings.
        /// </summary>
        /// <returns>
        /// An instance of <see cref="ProjectSettings"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectSettings Clone()
        {
            // MemberwiseClone copies value fields and shares reference fields, so without the
            // steps below the copy would share collections with this instance.
            ProjectSettings result = (ProjectSettings)this.MemberwiseClone();
            // Subscribers of the original would otherwise also receive the copy's change events.
            result.ClearEventHandlers();

            // Each collection field gets a new empty instance so edits to the copy do not reach
            // the original; CopyCollections then refills them from this instance.
            result.customHeaders = new ObservableCollection<CustomHeader>();
            result.plugins = new ObservableCollection<PluginMetadata>();
            result.targetKeywords = new ObservableCollection<TargetKeyword>();
            result.seoTips = new ObservableCollection<PluginMetadata>();
            result.dataExtractionRegexDefinitions = new ObservableCollection<RegexDataExtractionDefinition>();
            result.spellcheckDictionaries = new ObservableCollection<SpellcheckDictionaryInfo>();
            result.spellcheckOmittedWords = new ObservableCollection<StringItem>();
            result.contentTypes = new ObservableCollection<SupportedContentType>();
            result.dataExtractionTagDefinitions = new ObservableCollection<TagDataExtractionDefinition>();
            result.dataExtractionXPathDefinitions = new ObservableCollection<XPathDataExtractionDefinition>();
            result.linksCheckerDestinationTypes = new ObservableCollection<DestinationType>();
            result.linksCheckerResourceTypes = new ObservableCollection<ResourceType>();
            result.duplicateContentAreas = new ObservableCollection<PageArea>();
            result.collectLinksContentTypes = new ObservableCollection<SupportedContentType>();
            result.collectKeywordsContentTypes = new ObservableCollection<SupportedContentType>();
            result.collectSpellcheckContentTypes = new ObservableCollection<SupportedContentType>();
            result.ignoredTagsAndAttributes = new ObservableCollection<StringItem>();
            result.ignoredGlobalAttributesAndEvents = new ObservableCollection<StringItem>();
            result.linksCheckerExclusions = new ObservableCollection<StringItem>();
            result.excludedKeywords = new ObservableCollection<StringItem>();
            result._urlNormalizationRemovedVariables = new ObservableCollection<StringItem>();
            result._urlNormalizationDirectoryIndexes = new ObservableCollection<StringItem>();
            result._semanticUrlDisallowedStatements = new ObservableCollection<StringItem>();
            result.spellcheckTagExclusions = new ObservableCollection<SpellCheckTagExclusion>();
            result.CopyCollections(this);
            // Handlers are attached only after CopyCollections has filled the new collections.
            result.AttachCollectionHandlers();

            return result;
        }

        #endregion

        #endregion
    }
}
