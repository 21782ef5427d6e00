/*
 * Holds the project settings for semantic URL checks and URL normalization. Each scalar setter
 * acts only when the value differs. It records the old and new value through TrackChange, stores
 * the value, then raises OnPropertyChanged under the same tracker name. The collection handlers
 * pass added and removed items to TrackCollectionChange and, in most cases, attach trackers to the
 * items before notifying. The two normalization flags, UrlNormalizationSettings and changes to the
 * removed-variables list all end by calling CreateNormalizers, which rebuilds the two cached
 * IUrlNormalizer instances from the current values.
 */
using Prirodor.API;
using Prirodor.API.SEO;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.SEO;
using Prirodor.Libraries.Urls;
using Common;
using Common.Res;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.ObjectModel;

namespace Prirodor.Libraries.Projects
{
    public partial class ProjectSettings : AChangeTracker, INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// The three collections are exposed through get-only properties, so callers change their
        /// contents rather than replace them; the CollectionChanged handlers below are written for
        /// their change events.
        /// </summary>
        private ObservableCollection<StringItem> _semanticUrlDisallowedStatements;
        private ObservableCollection<StringItem> _urlNormalizationDirectoryIndexes;
        private ObservableCollection<StringItem> _urlNormalizationRemovedVariables;
        private bool _analysisUrlsNormalization;
        private bool _checkSemanticUrl;
        /// <summary>
        /// Cached results of CreateNormalizers. They are not serialized, and they keep the settings
        /// from their last rebuild until CreateNormalizers runs again.
        /// </summary>
        private IUrlNormalizer _detailedUrlNormalizer;
        private IUrlNormalizer _inputUrlNormalizer;
        private bool _semanticUrlDisallowUpperCase;
        /// <summary>
        /// The setter has no range check, so any int, including zero or a negative value, is stored
        /// and tracked.
        /// </summary>
        private int _semanticUrlMaxDirectoryLevels;
        private string _semanticUrlValidCharacters;
        private bool _sourceUrlsNormalization;
        private UrlNormalizationSettings _urlNormalizationSettings;

        [Display(Name = nameof(CommonResources.ProjectSettings_CheckSemanticUrl), ResourceType = typeof(CommonResources))]
        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [XmlElement("semantic-url")]
        public bool CheckSemanticUrl
        {
            get
            {
                return _checkSemanticUrl;
            }
            // Assigning the current value does nothing: no change record and no notification.
            // TrackChange runs before the field is overwritten, so it still receives the old
            // value.
            set
            {
                if (value != _checkSemanticUrl)
                {
                    TrackChange(
                        _checkSemanticUrl, value,
                        GetChangeTrackerName()
                        );

                    _checkSemanticUrl = value;

                    OnPropertyChanged(
                        GetChangeTrackerName()
                        );
                }
            }
        }

        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_SemanticUrlValidCharacters), ResourceType = typeof(CommonResources))]
        [XmlElement("semantic-url-chars")]
        public string SemanticUrlValidCharacters
        {
            get
            {
                return _semanticUrlValidCharacters;
            }
            set
            {
                // String inequality compares contents, so an equal string from another instance is
                // ignored, while null and an empty string count as different values.
                if (value != _semanticUrlValidCharacters)
                {
                    TrackChange(
                        _semanticUrlValidCharacters, value,
                        GetChangeTrackerName()
                        );

                    _semanticUrlValidCharacters = value;

                    OnPropertyChanged(
                        GetChangeTrackerName()
                        );
                }
            }
        }

        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_SemanticUrlMaxDirectoryLevels), ResourceType = typeof(CommonResources))]
        [XmlElement("semantic-url-max-dir-levels")]
        public int SemanticUrlMaxDirectoryLevels
        {
            get
            {
                return _semanticUrlMaxDirectoryLevels;
            }
            set
            {
                // Same pattern as the other setters: compare, track old and new, assign, then
                // notify.
                if (value != _semanticUrlMaxDirectoryLevels)
                {
                    TrackChange(
                        _semanticUrlMaxDirectoryLevels, value,
                        GetChangeTrackerName()
                        );

                    _semanticUrlMaxDirectoryLevels = value;

                    OnPropertyChanged(
                        GetChangeTrackerName()
                        );
                }
            }
        }

        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_SemanticUrlDisallowUpperCase), ResourceType = typeof(CommonResources))]
        [XmlElement("semantic-url-disallow-upper-case")]
        public bool SemanticUrlDisallowUpperCase
        {
            get
            {
                return _semanticUrlDisallowUpperCase;
            }
            set
            {
                // Same guarded track, assign and notify sequence; a repeated assignment of the
                // same bool is a no-op.
                if (value != _semanticUrlDisallowUpperCase)
                {
                    TrackChange(
                        _semanticUrlDisallowUpperCase, value,
                        GetChangeTrackerName()
                        );

                    _semanticUrlDisallowUpperCase = value;

                    OnPropertyChanged(
                        GetChangeTrackerName()
                        );
                }
            }
        }

        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_SemanticUrlDisallowedStatements), ResourceType = typeof(CommonResources))]
        [XmlArray("semantic-url-disallowed-statements")]
        [XmlArrayItem("i")]
        public ObservableCollection<StringItem> SemanticUrlDisallowedStatements
        {
            get
            {
                // Returns the live collection, so edits made by callers go straight into the
                // settings and reach tracking only through
                // SemanticUrlDisallowedStatementsCollectionChanged.
                return _semanticUrlDisallowedStatements;
            }
        }

        /// <summary>
        /// Uses the string == operator, so the match is exact and case-sensitive: with an item
        /// "Shop", "shop" returns false. An empty ExcludedKeywords list gives false, and a null
        /// text matches only an item whose Content is null.
        /// </summary>
        public bool IsExcludedKeyword(string text)
        {
            return ExcludedKeywords.Any(p => p.Content == text);
        }


        /// <summary>
        /// For an Add, OldItems is null, and for a Remove, NewItems is null; both are passed
        /// through unchanged. The property name comes from the lambda, so it follows a rename of
        /// ExcludedKeywords.
        /// </summary>
        private void ExcludedKeywordsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            TrackCollectionChange(
                e.OldItems,
                e.NewItems,
                ReflectionHelper.GetPropertyName<ObservableCollection<StringItem>>(() => this.ExcludedKeywords)
                );

            // Attaching trackers after recording the change makes items that join the list report
            // their own edits too.
            AttachChangeTrackers(e);

            OnPropertyChanged(
                ReflectionHelper.GetPropertyName<ObservableCollection<StringItem>>(() => this.ExcludedKeywords)
                );
        }

        private void SemanticUrlDisallowedStatementsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Identical sequence to the excluded-keywords handler, but for the
            // disallowed-statements list: record, attach item trackers, then notify.
            TrackCollectionChange(
               e.OldItems,
               e.NewItems,
               ReflectionHelper.GetPropertyName<ObservableCollection<StringItem>>(() => this.SemanticUrlDisallowedStatements)
               );

            AttachChangeTrackers(e);

            OnPropertyChanged(
                ReflectionHelper.GetPropertyName<ObservableCollection<StringItem>>(() => this.SemanticUrlDisallowedStatements)
                );
        }

        /// <summary>
        /// Unlike the StringItem handlers, this one does not call AttachChangeTrackers, so only
        /// adds and removes of SeoTips entries are recorded.
        /// </summary>
        private void SeoTipsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            TrackCollectionChange(
               e.OldItems,
               e.NewItems,
               ReflectionHelper.GetPropertyName<ObservableCollection<PluginMetadata>>(() => this.SeoTips)
               );

            OnPropertyChanged(
                ReflectionHelper.GetPropertyName<ObservableCollection<PluginMetadata>>(() => this.SeoTips)
                );
        }

        private void TargetKeywordsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // TargetKeyword items get trackers attached, so edits made inside a keyword are
            // followed as well as list membership.
            TrackCollectionChange(
               e.OldItems,
               e.NewItems,
               ReflectionHelper.GetPropertyName<ObservableCollection<TargetKeyword>>(() => this.TargetKeywords)
               );

            AttachChangeTrackers(e);

            OnPropertyChanged(
                ReflectionHelper.GetPropertyName<ObservableCollection<TargetKeyword>>(() => this.TargetKeywords)
                );
        }

        private void DuplicateContentAreasCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // No trackers are attached to PageArea items here; only changes to list membership are
            // recorded and announced.
            TrackCollectionChange(
               e.OldItems,
               e.NewItems,
               ReflectionHelper.GetPropertyName<ObservableCollection<PageArea>>(() => this.DuplicateContentAreas)
               );

            OnPropertyChanged(
                ReflectionHelper.GetPropertyName<ObservableCollection<PageArea>>(() => this.DuplicateContentAreas)
                );
        }

        [ProjectSettingsGroup(ProjectSettingsGroup.UrlNormalization)]
        [Display(Name = nameof(CommonResources.ProjectSettings_AnalysisUrlsNormalization), ResourceType = typeof(CommonResources))]
        [XmlElement("detailed-results-normalization")]
        public bool AnalysisUrlsNormalization
        {
            get
            {
                return _analysisUrlsNormalization;
            }
            set
            {
                // The guard also stops a repeated assignment from rebuilding the normalizers.
                if (value != _analysisUrlsNormalization)
                {
                    TrackChange(
                        _analysisUrlsNormalization, value,
                        GetChangeTrackerName()
                        );

                    _analysisUrlsNormalization = value;

                    OnPropertyChanged(
                        GetChangeTrackerName()
                        );

                    // Rebuilding comes after OnPropertyChanged, so a listener reacting to this
                    // notification still sees the normalizers built from the previous value.
                    CreateNormalizers();
                }
            }
        }

        [ProjectSettingsGroup(ProjectSettingsGroup.UrlNormalization)]
        [Display(Name = nameof(CommonResources.ProjectSettings_SourceUrlsNormalization), ResourceType = typeof(CommonResources))]
        [XmlElement("source-urls-normalization")]
        public bool SourceUrlsNormalization
        {
            get
            {
                return _sourceUrlsNormalization;
            }
            set
            {
                // This flag feeds only InputUrlNormalizer, but CreateNormalizers rebuilds both
                // instances anyway.
                if (value != _sourceUrlsNormalization)
                {
                    TrackChange(
                        _sourceUrlsNormalization, value,
                        GetChangeTrackerName()
                        );

                    _sourceUrlsNormalization = value;

                    OnPropertyChanged(
                        GetChangeTrackerName()
                        );

                    // As with the analysis flag, the rebuild runs after listeners have been
                    // notified.
                    CreateNormalizers();
                }
            }
        }

        /// <summary>
        /// XmlSerializer still maps the element to this property. Any value read from it is
        /// dropped, and false is always written back.
        /// </summary>
        [Obsolete]
        [XmlElement("summarized-results-normalization")]
        public bool SummarizedResultsNormalization
        {
            get { return false; }
            set { }
        }

        [ProjectSettingsGroup(ProjectSettingsGroup.UrlNormalization)]
        [Display(Name = nameof(CommonResources.ProjectSettings_UrlNormalizationSettings), ResourceType = typeof(CommonResources))]
        [XmlElement("url-normalization-settings")]
        public UrlNormalizationSettings UrlNormalizationSettings
        {
            get
            {
                return _urlNormalizationSettings;
            }
            set
            {
                // Uses the type's != operator to decide whether anything changed; an equal value
                // skips tracking, notification and the rebuild.
                if (value != _urlNormalizationSettings)
                {
                    TrackChange(
                        _urlNormalizationSettings, value,
                        GetChangeTrackerName()
                        );

                    _urlNormalizationSettings = value;

                    OnPropertyChanged(
                        GetChangeTrackerName()
                        );

                    // Both normalizers take these settings, so both are rebuilt.
                    CreateNormalizers();
                }
            }
        }

        [ProjectSettingsGroup(ProjectSettingsGroup.UrlNormalization)]
        [Display(Name = nameof(CommonResources.ProjectSettings_UrlNormalizationDirectoryIndexes), ResourceType = typeof(CommonResources))]
        [XmlArray("url-normalization-directory-indexes")]
        [XmlArrayItem("i")]
        public ObservableCollection<StringItem> UrlNormalizationDirectoryIndexes
        {
            get
            {
                // Live collection; CreateNormalizers copies its Content strings into an array, so
                // later edits are not seen by the normalizers until the next rebuild.
                return _urlNormalizationDirectoryIndexes;
            }
        }

        [ProjectSettingsGroup(ProjectSettingsGroup.UrlNormalization)]
        [Display(Name = nameof(CommonResources.ProjectSettings_UrlNormalizationRemovedVariables), ResourceType = typeof(CommonResources))]
        [XmlArray("url-normalization-removed-variables")]
        [XmlArrayItem("i")]
        public ObservableCollection<StringItem> UrlNormalizationRemovedVariables
        {
            get
            {
                return _urlNormalizationRemovedVariables;
            }
        }

        [XmlIgnore]
        public IUrlNormalizer DetailedUrlNormalizer
        {
            get
            {
                return _detailedUrlNormalizer;
            }
            // Internal setter with no tracking or notification; within this file only
            // CreateNormalizers assigns it.
            internal set
            {
                _detailedUrlNormalizer = value;
            }
        }

        [XmlIgnore]
        public IUrlNormalizer InputUrlNormalizer
        {
            get
            {
                return _inputUrlNormalizer;
            }
            internal set
            {
                _inputUrlNormalizer = value;
            }
        }

        /// <summary>
        /// Builds two ProjectUrlComparer instances that differ only in their on/off flag:
        /// AnalysisUrlsNormalization for the detailed one and SourceUrlsNormalization for the input
        /// one. Both share UrlNormalizationSettings and fresh arrays of item Content taken at call
        /// time. For example, removed-variable items "a" and "b" become {"a", "b"} in each
        /// comparer. Both collections must be non-null, because Select is called on them.
        /// </summary>
        private void CreateNormalizers()
        {
            this.DetailedUrlNormalizer = new ProjectUrlComparer(
                                                AnalysisUrlsNormalization,
                                                UrlNormalizationSettings,
                                                UrlNormalizationDirectoryIndexes.Select(p => p.Content).ToArray(),
                                                UrlNormalizationRemovedVariables.Select(p => p.Content).ToArray()
                                                );

            // Each comparer gets its own arrays, because the Select and ToArray calls are repeated
            // for it.
            this.InputUrlNormalizer = new ProjectUrlComparer(
                                                SourceUrlsNormalization,
                                                UrlNormalizationSettings,
                                                UrlNormalizationDirectoryIndexes.Select(p => p.Content).ToArray(),
                                                UrlNormalizationRemovedVariables.Select(p => p.Content).ToArray()
                                                );
        }

        /// <summary>
        /// This is the only collection handler in this file that also rebuilds the normalizers,
        /// because the removed variables are part of their input.
        /// </summary>
        private void UrlNormalizationRemovedVariablesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            TrackCollectionChange(
               e.OldItems,
               e.NewItems,
               ReflectionHelper.GetPropertyName<ObservableCollection<StringItem>>(() => this.UrlNormalizationRemovedVariables)
               );

            AttachChangeTrackers(e);
            // Unlike the other handlers, this one also subscribes OnNestedItemValueChanged
            // to the items in the change. Edits made inside an item are then reported, not only
            // adds and removes.
            AttachValueChangeTrackers(e, OnNestedItemValueChanged);

            // The notification goes out before the rebuild, the same order the scalar setters use.
            OnPropertyChanged(
                ReflectionHelper.GetPropertyName<ObservableCollection<StringItem>>(() => this.UrlNormalizationRemovedVariables)
                );

            // Runs last, so the arrays it builds already include the items from this change.
            CreateNormalizers();
        }
    }
}
