/*
 * Builds a ProjectSettings instance with its default option values and empty collections, and
 * validates single settings for data binding through IDataErrorInfo. The constructor creates its
 * collections first and then calls AttachCollectionHandlers and the warnings methods, so those
 * calls run on fully assigned fields. Validation runs on demand. The indexer receives a property
 * name and returns a resource message for the first rule that property breaks, or null when it
 * breaks none. Changes to the directory-index collection and to the Errors array are reported
 * through OnPropertyChanged, and the collection handler also calls OnWarningsRelatedStateChanged.
 */
using Prirodor.API;
using Prirodor.API.Content;
using Prirodor.API.LinksChecking;
using Prirodor.API.SEO;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.SEO;
using Common;
using Common.Res;
using Common.WPF;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using System.Collections.ObjectModel;

namespace Prirodor.Libraries.Projects
{
    public partial class ProjectSettings : AChangeTracker, INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Backs Errors; the constructor sets it to a zero-length array, so Errors is never null
        /// before any errors are assigned.
        /// </summary>
        private ProjectSettingsError[] _errors;

        // Set by the constructor below; no property of this class reads them.
        private bool _detectDuplicatePages;
        private bool _scanJavaScript;
        private int _connectionsPerServer;
        private int _interRequestDelay;
        private int _intraRequestDelay;
        private int _timeout;
        private bool _detectExcludedPagesNotExplicitlyDisallowedInRobotsTxt;
        private bool _restrictToInternalPages;
        private bool _scanPlainTextFiles;
        private bool _scanCascadingStyleSheets;
        private bool _checkExternalResourceLinks;
        private bool _treatRedirectsAsLinkErrors;
        private bool _checkSemanticUrlCasing;
        private bool _spellCheckUrls;
        private bool _spellCheckMetaNames;
        private bool _spellCheckMetaDescription;
        private bool _spellCheckPageTitle;
        private bool _spellCheckImageAlt;
        private bool _spellCheckArticleParagraphs;
        private bool _spellCheckArticleHeadings;
        private bool _checkH1;
        private bool _checkH2;
        private bool _checkH3;
        private bool _checkH4;
        private bool _checkH5;
        private bool _checkH6;
        private bool _checkTitle;
        private bool _checkMetaDescription;
        private bool _checkMetaKeywords;
        private bool _checkCanonical;
        private bool _checkImageAlt;
        private bool _checkBrokenImages;
        private bool _checkDuplicateTitles;
        private bool _checkDuplicateDescriptions;
        private bool _checkDuplicateContent;
        private bool _checkMixedContent;
        private bool _checkHreflang;
        private bool _checkStructuredData;
        private bool _checkRobotsMeta;
        private bool _checkNoFollowLinks;
        private bool _checkSitemap;
        private bool _checkUrlLength;
        private bool _checkPageSize;
        private bool _checkWordCount;
        private bool _checkInlineStyles;
        private bool _checkInlineScripts;
        private bool _checkDeprecatedTags;
        private bool _checkAccessibility;
        private bool _applyHttpCompression;
        private bool _allowMultipleHttpRequestsPerTask;
        private bool _exportReportsRelPath;
        private bool _exportLinkReferencesReportsRelPath;
        private bool _exportToRawRelPath;
        private int _maxRedirectsPerUrl;
        private int _collectLimit;
        private int _imagePreviewSize;
        private bool _checkPerformance;
        private bool _checkMobileAdaptation;
        private bool _checkOpenGraph;

        /// <summary>
        /// Assigns defaults field by field: every boolean option field declared in this file starts
        /// true. The numeric defaults are 50 connections per server, at most 2 redirects per URL, a
        /// collect limit of 5000 and an image preview size of 300. The default encoding is the
        /// UTF-8 code page (65001).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectSettings()
		{ 
			this.dataExtractionTagDefinitions = new ObservableCollection<TagDataExtractionDefinition>();
			this.dataExtractionXPathDefinitions = new ObservableCollection<XPathDataExtractionDefinition>();
			this.dataExtractionRegexDefinitions = new ObservableCollection<RegexDataExtractionDefinition>();
			this._detectDuplicatePages = true;
			this._scanJavaScript = true;
			this._connectionsPerServer = 50;
			this._interRequestDelay = 300000;
			this._intraRequestDelay = 5000;
			this.defaultEncodingCodePage = System.Text.Encoding.UTF8.CodePage;
			this.cachePolicyLevel = CacheLevel.BypassCache;
			this._timeout = 300;
			this._detectExcludedPagesNotExplicitlyDisallowedInRobotsTxt = true;
			this._restrictToInternalPages = true;
			this._scanPlainTextFiles = true;
			this._scanCascadingStyleSheets = true;
			this._checkExternalResourceLinks = true;
			this._treatRedirectsAsLinkErrors = true;
			this._checkSemanticUrlCasing = true;
			this.spellcheckDictionaries = new ObservableCollection<SpellcheckDictionaryInfo>();
			this.spellcheckOmittedWords = new ObservableCollection<StringItem>();
			this.spellcheckTagExclusions = new ObservableCollection<SpellCheckTagExclusion>();
			this._spellCheckUrls = true;
			this._spellCheckMetaNames = true;
			this._spellCheckMetaDescription = true;
			this._spellCheckPageTitle = true;
			this._spellCheckImageAlt = true;
			this._spellCheckArticleParagraphs = true;
			this._spellCheckArticleHeadings = true;
			this._checkH1 = true;
			this._checkH2 = true;
			this._checkH3 = true;
			this._checkH4 = true;
			this._checkH5 = true;
			this._checkH6 = true;
			this._checkTitle = true;
			this._checkMetaDescription = true;
			this._checkMetaKeywords = true;
			this._checkCanonical = true;
			this._checkImageAlt = true;
			this._checkBrokenImages = true;
			this._checkDuplicateTitles = true;
			this._checkDuplicateDescriptions = true;
			this._checkDuplicateContent = true;
			this._checkMixedContent = true;
			this._checkHreflang = true;
			this._checkStructuredData = true;
			this._checkRobotsMeta = true;
			this._checkNoFollowLinks = true;
			this._checkSitemap = true;
			this._checkUrlLength = true;
			this._checkPageSize = true;
			this._checkWordCount = true;
			this._checkInlineStyles = true;
			this._checkInlineScripts = true;
			this._checkDeprecatedTags = true;
			this._checkAccessibility = true;
			this._applyHttpCompression = true;
			this._allowMultipleHttpRequestsPerTask = true;
			this.contentTypes = new ObservableCollection<SupportedContentType>();
			this._exportReportsRelPath = true;
			this.collectLinksContentTypes = new ObservableCollection<SupportedContentType>();
			this._exportLinkReferencesReportsRelPath = true;
			this.collectKeywordsContentTypes = new ObservableCollection<SupportedContentType>();
			this._exportToRawRelPath = true;
			this.collectSpellcheckContentTypes = new ObservableCollection<SupportedContentType>();
			this.ignoredTagsAndAttributes = new ObservableCollection<StringItem>();
			this._urlNormalizationDirectoryIndexes = new ObservableCollection<StringItem>();
			this.customHeaders = new ObservableCollection<CustomHeader>();
			this.linksCheckerDestinationTypes = new ObservableCollection<DestinationType>();
			this.linksCheckerResourceTypes = new ObservableCollection<ResourceType>();
			this._maxRedirectsPerUrl = 2;
			this._collectLimit = 5000;
            this._imagePreviewSize = 300;
			this._checkPerformance = true;
			this._checkMobileAdaptation = true;
			this._checkOpenGraph = true;
			this.ignoredGlobalAttributesAndEvents = new ObservableCollection<StringItem>();
			this.plugins = new ObservableCollection<PluginMetadata>();
			this.linksCheckerExclusions = new ObservableCollection<StringItem>();
			this.targetKeywords = new ObservableCollection<TargetKeyword>();
			this.seoTips = new ObservableCollection<PluginMetadata>();
			this.duplicateContentAreas = new ObservableCollection<PageArea>();
			this.excludedKeywords = new ObservableCollection<StringItem>();
			this._urlNormalizationRemovedVariables = new ObservableCollection<StringItem>();
			this._semanticUrlDisallowedStatements = new ObservableCollection<StringItem>();
			this._errors = new ProjectSettingsError[0];
			// This call comes only after every collection above has been assigned; a collection
			// replaced after this point would be a different instance from the one this call saw.
			this.AttachCollectionHandlers();
			this.OnWarningsRelatedStateChanged();
			// Warnings is assigned last, after OnWarningsRelatedStateChanged has already run once
			// on the fully initialized settings.
			this.Warnings = GetDefaultWarnings();
		}
        
        /// <summary>
        /// Keeps change tracking in step with the UrlNormalizationDirectoryIndexes collection. It
        /// records the removed and added items under that property's name, then attaches trackers
        /// as the event args dictate, with item value changes routed to OnItemValueChanged. Only
        /// after that does it raise PropertyChanged and the warnings notification, so listeners
        /// react once tracking is up to date.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void OnUrlNormalizationDirectoryIndexesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			this.TrackCollectionChange(e.OldItems, e.NewItems, ReflectionHelper.GetPropertyName<ObservableCollection<StringItem>>(() => this.UrlNormalizationDirectoryIndexes));
			this.AttachChangeTrackers(e);
			this.AttachValueChangeTrackers(e, new ValueChangeTrackerEventHandler(this.OnItemValueChanged));
			this.OnPropertyChanged(() => this.UrlNormalizationDirectoryIndexes);
			this.OnWarningsRelatedStateChanged();
		}
        
        /// <summary>
        /// The Errors setter and the directory-index handler raise this event through
        /// OnPropertyChanged; the attribute applies to the event's add and remove accessors.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        public event PropertyChangedEventHandler PropertyChanged;

        [method: MethodImpl(MethodImplOptions.NoInlining)]
        public event EventHandler WarningsRelatedPropertyChanged;

        /// <summary>
        /// Implements IDataErrorInfo's per-property check. It compares columnName with each
        /// validated property's name in turn and returns the message of the first failing rule;
        /// null means valid. A name with no rule, such as Errors, always yields null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string this[string columnName]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // RequestMethod fails only when chunked sending is combined with GET; POST with
                // chunked sending passes.
                if (columnName == ReflectionHelper.GetPropertyName(() => this.RequestMethod) && this.SendChunked && this.RequestMethod == RequestMethod.GET)
                    return CommonResources.ProjectSettings_Error_GetMethodChunked;
                // The three SentData rules are checked in order and the first hit wins. With
                // SendChunked set, a POST with empty data reports the chunked-data message, not
                // the POST one. Null and empty data are treated alike.
                if (columnName == ReflectionHelper.GetPropertyName(() => this.SentData))
                {
                    if (this.SendChunked && string.IsNullOrEmpty(this.SentData))
                        return CommonResources.ProjectSettings_Error_DataEmptyChunked;
                    if (this.RequestMethod == RequestMethod.GET && !string.IsNullOrEmpty(this.SentData))
                        return CommonResources.ProjectSettings_Error_MethodGetData;
                    if (this.RequestMethod == RequestMethod.POST && string.IsNullOrEmpty(this.SentData))
                        return CommonResources.ProjectSettings_Error_MethodPostData;
                }
                // An empty value is accepted, and the comparison ignores case, so "GZIP" passes
                // while "br" fails. The message lists the allowed values quoted and
                // comma-separated: "gzip", "deflate", "compress", "identity".
                if (columnName == ReflectionHelper.GetPropertyName(() => this.AcceptEncoding) && !string.IsNullOrEmpty(this.AcceptEncoding) && !ProjectSettings.AcceptableEncodings.Contains(this.AcceptEncoding, StringComparer.OrdinalIgnoreCase))
                    return TextHelper.StringFormat(CommonResources.ProjectSettings_Error_AcceptEncoding, string.Join(", ", ProjectSettings.AcceptableEncodings.Select(encoding => $@"""{encoding}""")));
                if (columnName == ReflectionHelper.GetPropertyName(() => this.CustomHeaders))
                {
                    // A header name is valid only if each character is '-' or an ASCII letter. The
                    // test rejects anything below 'A', anything above 'z', and anything between
                    // 'Z' and 'a', such as '_' or '['. So "X-Custom" passes but "X-Api2" fails on
                    // '2'. Null keys are skipped, and only the first bad name is reported.
                    string invalidHeaderName = this.CustomHeaders.SelectMany(customHeader => new[] { customHeader.Key }).FirstOrDefault(headerName => headerName != null && headerName.Any(customHeaderCharacter => customHeaderCharacter != '-' && (customHeaderCharacter < 'A' || customHeaderCharacter > 'z' || customHeaderCharacter > 'Z' && customHeaderCharacter < 'a')));
                    if (invalidHeaderName != null)
                        return string.Format(CommonResources.ProjectSettings_Error_CustomHeaders, invalidHeaderName);
                }
                // An empty query is accepted; otherwise NetHelper.IsValidUrlQuery decides.
                if (columnName == ReflectionHelper.GetPropertyName(() => this.QueryString) && !string.IsNullOrEmpty(this.QueryString) && !NetHelper.IsValidUrlQuery(this.QueryString))
                    return CommonResources.ProjectSettings_Error_Query;
                if (columnName == ReflectionHelper.GetPropertyName(() => this.SemanticUrlValidCharacters))
                {
                    // A null value is accepted. Letters and digits are checked before '/', so a
                    // value like "a/" reports the letters-and-digits message.
                    if (this.SemanticUrlValidCharacters != null && this.SemanticUrlValidCharacters.Any(char.IsLetterOrDigit))
                        return CommonResources.ProjectSettings_Error_SemanticUrlLettersAndDigits;
                    if (this.SemanticUrlValidCharacters != null && this.SemanticUrlValidCharacters.Any(validCharacter => validCharacter == '/'))
                        return CommonResources.ProjectSettings_Error_SemanticUrlSlash;
                }
                // Reached when columnName matches no rule or every matching rule passed.
                return null;
            }
        }
                
        /// <summary>Not used - implemented for <seealso cref="IDataErrorInfo"/>.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Error { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } }

        /// <summary>Not persisted.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public ProjectSettingsError[] Errors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._errors;
            // The check compares array references. Assigning the same array after changing its
            // elements raises no PropertyChanged, while a new array with equal contents does.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != this._errors) { this._errors = value; this.OnPropertyChanged(() => this.Errors); } }
        }

        /// <summary>
        /// Used for the case-insensitive AcceptEncoding check and quoted into that check's error
        /// message.
        /// </summary>
        private static readonly string[] AcceptableEncodings = new[] { "gzip", "deflate", "compress", "identity" };

        /// <summary>Only those should never be ignored that have serializable values, any properties added to support the IError interfaces must be excluded too.</summary>
        internal static readonly string[] IgnoredPropertyNames = new[] { ReflectionHelper<ProjectSettings>.GetPropertyName(ps => ps.Errors), ReflectionHelper<ProjectSettings>.GetPropertyName(ps => ps.Error) };
    }
}
