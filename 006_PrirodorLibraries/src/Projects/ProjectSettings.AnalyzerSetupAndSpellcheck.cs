/*
 * Holds the analyzer-setup, spellcheck and feature settings of ProjectSettings as change-tracked
 * properties. Each scalar setter compares the incoming value with its backing field and does
 * nothing when they are equal. Otherwise it records the old and new value through TrackChange,
 * stores the value, and then raises OnPropertyChanged, so listeners always read the new value.
 * Attributes give each property an XML element name, a display name drawn from CommonResources and
 * a settings group. The three collections have no setters, and private handlers turn their change
 * events into tracked changes. GetEncoding keeps one Encoding cached per code page.
 */
using Prirodor.API.Content;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Analysis;
using Common;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using Prirodor.Libraries.Warnings;
using Common.Res;

namespace Prirodor.Libraries.Projects {
    public partial class ProjectSettings : AChangeTracker {
        /// <summary>
        /// Backing fields for the properties below; setters write them only after TrackChange has
        /// seen the previous value.
        /// </summary>
        private bool removeDuplicates;
        /// <summary>
        /// Nullable, so null is a state distinct from every number; the lifted != in the setter
        /// treats null versus 5 as a change and null versus null as none.
        /// </summary>
        private int? urlsLimit;
        private bool includeHeaders;
        private bool serializeHtml;
        private bool skipAnalysisForOutsideRedirects;
        private ObservableCollection<StringItem> spellcheckOmittedWords;
        private int? downloadSpeedLimit;
        private ObservableCollection<SpellCheckTagExclusion> spellcheckTagExclusions;
        private int idleTime;
        private bool skipAnalysisForUnsupportedContentTypes;
        private bool serializeXPaths;
        private int requestTimeout;
        private bool skipAnalysisForDuplicates;
        private bool serializeNonHtml;
        /// <summary>
        /// This field and cachedEncoding form a pair: the code page the cached Encoding was built
        /// for, and that Encoding, both refreshed together in GetEncoding.
        /// </summary>
        private int cachedEncodingCodePage;
        private Encoding cachedEncoding;
        private int? downloadBytesLimit;
        private ObservableCollection<SpellcheckDictionaryInfo> spellcheckDictionaries;
        private bool skipAnalysisForErrorPages;


	#region Analysis

        [XmlElement("download-limit")]
        [Display(Name = nameof(CommonResources.ProjectSettings_DownloadBytesLimit), ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.AnalyzerSetup)]
        public int? DownloadBytesLimit {
            // Plain read of the backing field.
            get {
                return downloadBytesLimit;
            }
            set {
                // Lifted comparison on int?: going from 1000 to null, or from null to 1000, is
                // tracked; assigning null again when it is already null is skipped.
                if (downloadBytesLimit != value) {
                    // TrackChange runs before the assignment so it still receives the previous
                    // value; moving it after the store would log the new value as both old and
                    // new.
                    TrackChange(downloadBytesLimit, value, nameof(DownloadBytesLimit));
                    downloadBytesLimit = value;
                    // Notification comes last, after the field is updated, so a handler reading
                    // DownloadBytesLimit sees the value just set.
                    OnPropertyChanged(nameof(DownloadBytesLimit));
                }
            }
        }
        [XmlElement("request-timeout")]
        [Display(Name = nameof(CommonResources.ProjectSettings_RequestTimeout), ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.AnalyzerSetup)]
        public int RequestTimeout {
            get {
                return requestTimeout;
            }
            set {
                // A non-nullable int, so unlike the limits above there is no absent state; an
                // unset value is simply the field's current number.
                if (requestTimeout != value) {
                    TrackChange(requestTimeout, value, nameof(RequestTimeout));
                    requestTimeout = value;
                    OnPropertyChanged(nameof(RequestTimeout));
                }
            }
        }
        [ProjectSettingsGroup(ProjectSettingsGroup.AnalyzerSetup)]
        [XmlElement("urls-limit")]
        [Display(Name = nameof(CommonResources.ProjectSettings_UrlsLimit), ResourceType = typeof(CommonResources))]
        public int? UrlsLimit {
            get {
                return urlsLimit;
            }
            set {
                if (urlsLimit != value) {
                    TrackChange(urlsLimit, value, nameof(UrlsLimit));
                    urlsLimit = value;
                    OnPropertyChanged(nameof(UrlsLimit));
                }
            }
        }
        [Display(Name = nameof(CommonResources.ProjectSettings_IdleTime), ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.AnalyzerSetup)]
        [XmlElement("idle-time")]
        public int IdleTime {
            get {
                return idleTime;
            }
            set {
                // The value is clamped before the equality test, so anything below
                // AnalysisHelper.MinimumIdleTime is stored as that minimum. If idleTime already
                // equals the minimum, assigning any smaller value compares equal after clamping
                // and records nothing.
                if (value < AnalysisHelper.MinimumIdleTime) {
                    value = AnalysisHelper.MinimumIdleTime;
                }
                // Comparing the clamped value keeps a too-small assignment from being logged as a
                // change when the stored value would not actually differ.
                if (value != idleTime) {
                    TrackChange(idleTime, value, nameof(IdleTime));
                    idleTime = value;
                    OnPropertyChanged(nameof(IdleTime));
                }
            }
        }

        [ProjectSettingsGroup(ProjectSettingsGroup.AnalyzerSetup)]
        [XmlElement("speed-limit")]
        [Display(Name = nameof(CommonResources.ProjectSettings_DownloadSpeedLimit), ResourceType = typeof(CommonResources))]
        public int? DownloadSpeedLimit {
            get {
                return downloadSpeedLimit;
            }
            set {
                // Same track-store-notify order as the other nullable limits; equal values,
                // including null to null, leave tracking and listeners untouched.
                if(downloadSpeedLimit != value) {
                    TrackChange(downloadSpeedLimit, value, nameof(DownloadSpeedLimit));
                    downloadSpeedLimit = value;
                    OnPropertyChanged(nameof(DownloadSpeedLimit));
                }
            }
        }
        [XmlElement("remove-duplicates")]
        [Display(Name = nameof(CommonResources.ProjectSettings_RemoveDuplicates), ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.AnalyzerSetup)]
        public bool RemoveDuplicates {
            get {
                return removeDuplicates;
            }
            set {
                // Boolean settings follow the same pattern: only a real flip from false to true or
                // back produces a tracked change and a notification.
                if(value != removeDuplicates) {
                    TrackChange(removeDuplicates, value, nameof(RemoveDuplicates));
                    removeDuplicates = value;
                    OnPropertyChanged(nameof(RemoveDuplicates));
                }
            }
        }

        [XmlElement("skip-analysis-for-errors")]
        [ProjectSettingsGroup(ProjectSettingsGroup.AnalyzerSetup)]
        [Display(Name = nameof(CommonResources.ProjectSettings_SkipAnalysisForErrorPages), ResourceType = typeof(CommonResources))]
        public bool SkipAnalysisForErrorPages {
            get {
                return skipAnalysisForErrorPages;
            }
            set {
                // Flag for skipping analysis of error pages; it is toggled and tracked like the
                // other skip flags in this group.
                if(value != skipAnalysisForErrorPages) {
                    TrackChange(skipAnalysisForErrorPages, value, nameof(SkipAnalysisForErrorPages));
                    skipAnalysisForErrorPages = value;
                    OnPropertyChanged(nameof(SkipAnalysisForErrorPages));
                }
            }
        }
        [ProjectSettingsGroup(ProjectSettingsGroup.AnalyzerSetup)]
        [Display(Name = nameof(CommonResources.ProjectSettings_SkipAnalysisForOutsideRedirects), ResourceType = typeof(CommonResources))]
        [XmlElement("skip-analysis-for-redirects")]
        public bool SkipAnalysisForOutsideRedirects {
            get {
                return skipAnalysisForOutsideRedirects;
            }
            set {
                if(value != skipAnalysisForOutsideRedirects) {
                    TrackChange(skipAnalysisForOutsideRedirects, value, nameof(SkipAnalysisForOutsideRedirects));
                    skipAnalysisForOutsideRedirects = value;
                    OnPropertyChanged(nameof(SkipAnalysisForOutsideRedirects));
                }
            }
        }
        [ProjectSettingsGroup(ProjectSettingsGroup.AnalyzerSetup)]
        [Display(Name = nameof(CommonResources.ProjectSettings_SkipAnalysisForUnsupportedContentTypes), ResourceType = typeof(CommonResources))]
        [XmlElement("skip-analysis-for-unsupported-types")]
        public bool SkipAnalysisForUnsupportedContentTypes {
            get {
                return skipAnalysisForUnsupportedContentTypes;
            }
            set {
                if(value != skipAnalysisForUnsupportedContentTypes) {
                    TrackChange(skipAnalysisForUnsupportedContentTypes, value, nameof(SkipAnalysisForUnsupportedContentTypes));
                    skipAnalysisForUnsupportedContentTypes = value;
                    OnPropertyChanged(nameof(SkipAnalysisForUnsupportedContentTypes));
                }
            }
        }
        [ProjectSettingsGroup(ProjectSettingsGroup.AnalyzerSetup)]
        [XmlElement("skip-analysis-for-duplicates")]
        [Display(Name = nameof(CommonResources.ProjectSettings_SkipAnalysisForDuplicates), ResourceType = typeof(CommonResources))]
        public bool SkipAnalysisForDuplicates {
            get {
                return skipAnalysisForDuplicates;
            }
            set {
                if(value != skipAnalysisForDuplicates) {
                    TrackChange(skipAnalysisForDuplicates, value, nameof(SkipAnalysisForDuplicates));
                    skipAnalysisForDuplicates = value;
                    OnPropertyChanged(nameof(SkipAnalysisForDuplicates));
                }
            }
        }

        [Display(Name = nameof(CommonResources.ProjectSettings_SerializeHtml), ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.AnalyzerSetup)]
        [XmlElement("serialize-html")]
        public bool SerializeHtml {
            get {
                return serializeHtml;
            }
            set {
                // The three serialize flags are independent; changing one does not touch the
                // others or raise their notifications.
                if (value != serializeHtml) {
                    TrackChange(serializeHtml, value, nameof(SerializeHtml));
                    serializeHtml = value;
                    OnPropertyChanged(nameof(SerializeHtml));
                }
            }
        }
        [XmlElement("serialize-non-html")]
        [Display(Name = nameof(CommonResources.ProjectSettings_SerializeNonHtml), ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.AnalyzerSetup)]
        public bool SerializeNonHtml {
            get {
                return serializeNonHtml;
            }
            set {
                if (value != serializeNonHtml) {
                    TrackChange(serializeNonHtml, value, nameof(SerializeNonHtml));
                    serializeNonHtml = value;
                    OnPropertyChanged(nameof(SerializeNonHtml));
                }
            }
        }
        [XmlElement("serialize-xpaths")]
        [Display(Name = nameof(CommonResources.ProjectSettings_SerializeXPaths), ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.AnalyzerSetup)]
        public bool SerializeXPaths {
            get {
                return serializeXPaths;
            }
            set {
                if (value != serializeXPaths) {
                    TrackChange(serializeXPaths, value, nameof(SerializeXPaths));
                    serializeXPaths = value;
                    OnPropertyChanged(nameof(SerializeXPaths));
                }
            }
        }

        /// <summary>
        /// Returns an Encoding for DefaultEncodingCodePage, building it only when nothing is cached
        /// yet or when the cached code page no longer matches. For example, the first call finds
        /// cachedEncoding null and builds it, and later calls return the same instance until the
        /// code page changes. Encoding.GetEncoding throws for a code page the runtime does not
        /// support, and in that case the cache is left as it was.
        /// </summary>
        public Encoding GetEncoding() {
            if(cachedEncodingCodePage != defaultEncodingCodePage || cachedEncoding == null) {
                cachedEncoding = Encoding.GetEncoding(DefaultEncodingCodePage);
                // The code page is stored only after GetEncoding succeeds, so a failed lookup
                // never leaves a code page recorded against an Encoding built for a different one.
                cachedEncodingCodePage = DefaultEncodingCodePage;
            }
            return cachedEncoding;
        }
        #endregion

        #region Spellcheck

        /// <summary>
        /// Exposed without a setter, so callers and XML deserialization can change only the
        /// contents of the existing instance, never replace it. Each entry is written as an "i"
        /// element inside "spellcheck-dictionaries".
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Spellcheck)]
        [XmlArrayItem("i")]
        [Display(Name =nameof(CommonResources.ProjectSettings_SpellcheckDictionaries), ResourceType = typeof(CommonResources))]
        [XmlArray("spellcheck-dictionaries")]
        public ObservableCollection<SpellcheckDictionaryInfo> SpellcheckDictionaries {
            // Returns the live collection; any Add or Remove a caller makes on it goes through the
            // collection's change events rather than through a property setter.
            get {
                return spellcheckDictionaries;
            }
        }
	
        [Display(Name = nameof(CommonResources.ProjectSettings_SpellcheckOmittedWords), ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.Spellcheck)]
        [XmlArray("spellcheck-omitted")]
        [XmlArrayItem("i")]
        public ObservableCollection<StringItem> SpellcheckOmittedWords {
            get {
                return spellcheckOmittedWords;
            }
        }
        /// <summary>
        /// Converts a collection change into tracked history: the removed and added items are
        /// recorded under the property name, new items are passed to AttachChangeTrackers, and a
        /// PropertyChanged for the whole collection is raised. On ObservableCollection.Clear the
        /// event is a Reset with both item lists null, so the recorded change carries no items.
        /// </summary>
        private void OnSpellcheckOmittedWordsChanged(object sender, NotifyCollectionChangedEventArgs e) {
            TrackCollectionChange(e.OldItems, e.NewItems, ReflectionHelper.GetPropertyName<ObservableCollection<StringItem>>(() => SpellcheckOmittedWords));
            // Receives the full event args, so it sees both removed and added items and can act on
            // each.
            AttachChangeTrackers(e);
            // Listeners get one collection-level notification per change event, after tracking and
            // attachment are finished, so they observe the updated contents.
            OnPropertyChanged(ReflectionHelper.GetPropertyName<ObservableCollection<StringItem>>(() => SpellcheckOmittedWords));
        }

        [ProjectSettingsGroup(ProjectSettingsGroup.Spellcheck)]
        [XmlArrayItem("i")]
        [XmlArray("spellcheck-tag-exclusions")]
        [Display(Name =nameof(CommonResources.ProjectSettings_SpellcheckTagExclusions), ResourceType = typeof(CommonResources))]
        public ObservableCollection<SpellCheckTagExclusion> SpellcheckTagExclusions {
            get {
                return spellcheckTagExclusions;
            }
        }
        /// <summary>
        /// Mirrors the omitted-words handler for tag exclusions: track, attach, then notify, in
        /// that order.
        /// </summary>
        private void OnSpellcheckTagExclusionsChanged(object sender, NotifyCollectionChangedEventArgs e) {
            TrackCollectionChange(e.OldItems, e.NewItems, ReflectionHelper.GetPropertyName<ObservableCollection<SpellCheckTagExclusion>>(() => SpellcheckTagExclusions));
            AttachChangeTrackers(e);
            OnPropertyChanged(ReflectionHelper.GetPropertyName<ObservableCollection<SpellCheckTagExclusion>>(() => SpellcheckTagExclusions));
        }
        /// <summary>
        /// Unlike the other two collection handlers, dictionary changes are tracked and announced
        /// but not passed to AttachChangeTrackers.
        /// </summary>
        private void OnSpellcheckDictionariesChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // The property name is taken from the lambda, so it tracks the name of
            // SpellcheckDictionaries if that property is renamed.
            TrackCollectionChange(e.OldItems, e.NewItems, ReflectionHelper.GetPropertyName<ObservableCollection<SpellcheckDictionaryInfo>>(() => SpellcheckDictionaries));
            OnPropertyChanged(ReflectionHelper.GetPropertyName<ObservableCollection<SpellcheckDictionaryInfo>>(() => SpellcheckDictionaries));
        }

        #endregion

        #region Features
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [XmlElement("include-headers")]
        [Display(Name = nameof(CommonResources.ProjectSettings_IncludeHeaders), ResourceType = typeof(CommonResources))]
        [AffectedWarnings()]
        public bool IncludeHeaders {
            get {
                return includeHeaders;
            }
            set {
                // The feature flag is tracked and announced only when the incoming value differs
                // from the stored one.
                if (value != includeHeaders) {
                    TrackChange(includeHeaders, value, nameof(IncludeHeaders));
                    includeHeaders = value;
                    OnPropertyChanged(nameof(IncludeHeaders));
                    OnPropertyChanged(nameof(IncludeHeaders));
                }
            }
        }
        #endregion
    }
}
