/*
 * Holds the plugin and SEO part of the project settings as XML-serializable, change-tracked
 * properties. Each scalar setter ignores an unchanged value, records the old and new value through
 * TrackChange, stores the new value, then raises PropertyChanged. The collections are exposed
 * without setters, and the handlers in the events region turn their CollectionChanged events into
 * TrackCollectionChange records plus property notifications. The obsolete proxy properties keep
 * their XML element names but hold no state: getters return fixed defaults and setters discard
 * input.
 */
using Prirodor.API;
using Prirodor.API.Content;
using Prirodor.API.SEO;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.SEO;
using Common;
using Common.Res;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Projects
{
    public partial class ProjectSettings : AChangeTracker, INotifyPropertyChanged, IDataErrorInfo
    {
        private int maxH2Length;
        /// <summary>
        /// Shares the PluginMetadata element type with plugins, but it is a separate list that
        /// HasPluginsEnabled does not count.
        /// </summary>
        private ObservableCollection<PluginMetadata> seoTips;
        private int maxH3Length;
        private int maxH1Length;
        private int minH2Length;
        private int minH1Length;
        private int minMetaDescriptionLength;
        private int minH3Length;
        /// <summary>
        /// Read directly by HasPluginsEnabled without a null check, so it must hold an instance
        /// before that property is evaluated or Count throws.
        /// </summary>
        private ObservableCollection<PluginMetadata> plugins;
        private ObservableCollection<TargetKeyword> targetKeywords;
        private int maxTitleLength;
        private int minTitleLength;
        private int pluginExecutionTimeout;
        private int maxUrlLength;
        private ObservableCollection<PageArea> duplicateContentAreas;
        private int maxMetaDescriptionLength;
        private ObservableCollection<StringItem> excludedKeywords;

        /// <summary>
        /// There is no setter, so callers change the contents instead of replacing the list, and
        /// the backing field has to be created beforehand. In XML each entry is an &lt;i&gt;
        /// element inside &lt;plugins&gt;.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Plugins)]
        [Display(Name = nameof(CommonResources.ProjectSettings_Plugins), ResourceType = typeof(CommonResources))]
        [XmlArray("plugins"), XmlArrayItem("i")]
        public ObservableCollection<PluginMetadata> Plugins => plugins;


        /// <summary>
        /// Stored as a plain int; this setter applies no range check, so zero or negative values
        /// are kept as given.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Plugins)]
        [Display(Name = nameof(CommonResources.ProjectSettings_PluginExecutionTimeout), ResourceType = typeof(CommonResources))]
        [XmlElement("plugin-execution-timeout")]
        public int PluginExecutionTimeout
        {
            get { return pluginExecutionTimeout; }
            set
            {
                // Skipping equal values keeps no-op assignments out of the change log and avoids
                // redundant PropertyChanged events.
                if (value != pluginExecutionTimeout)
                {
                    // TrackChange must run before the field is overwritten so it gets the previous
                    // value; for 30 to 60 it receives (30, 60, "PluginExecutionTimeout").
                    // Assigning first would pass 60 twice.
                    TrackChange(pluginExecutionTimeout, value, nameof(PluginExecutionTimeout));
                    pluginExecutionTimeout = value;
                    OnPropertyChanged(nameof(PluginExecutionTimeout));
                }
            }
        }

        /// <summary>
        /// Derived and not serialized; true only when IncludePlugins is set and at least one plugin
        /// exists. For example, IncludePlugins true with an empty list gives false, and so does
        /// IncludePlugins false with three plugins.
        /// </summary>
        [XmlIgnore]
        internal bool HasPluginsEnabled => IncludePlugins && plugins.Count > 0;

        #region events
        /// <summary>
        /// Forwards the removed and added items to TrackCollectionChange under the property name
        /// taken from the lambda. On a Reset action both item lists are null and are passed on as
        /// such.
        /// </summary>
        private void OnLinksCheckerDestinationTypesChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            TrackCollectionChange(e.OldItems, e.NewItems, ReflectionHelper.GetPropertyName(() => this.LinksCheckerDestinationTypes));
            OnPropertyChanged(ReflectionHelper.GetPropertyName(() => this.LinksCheckerDestinationTypes));
        }

        /// <summary>
        /// Unlike the destination-types handler, this one also calls AttachChangeTrackers with the
        /// event, so added exclusion items are hooked for tracking. Recording comes first, and
        /// notification is raised last, once tracking is in place.
        /// </summary>
        private void OnLinksCheckerExclusionsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            TrackCollectionChange(e.OldItems, e.NewItems, ReflectionHelper.GetPropertyName(() => this.LinksCheckerExclusions));
            AttachChangeTrackers(e);
            OnPropertyChanged(ReflectionHelper.GetPropertyName(() => this.LinksCheckerExclusions));
        }

        /// <summary>
        /// Plugins changes also raise HasPluginsEnabled, because that value depends on
        /// plugins.Count. Removing the last plugin flips it from true to false, and a binding would
        /// miss that without the second notification.
        /// </summary>
        private void OnPluginsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            TrackCollectionChange(e.OldItems, e.NewItems, ReflectionHelper.GetPropertyName(() => this.Plugins));
            OnPropertyChanged(ReflectionHelper.GetPropertyName(() => this.Plugins));
            OnPropertyChanged(ReflectionHelper.GetPropertyName(() => this.HasPluginsEnabled));
        }
        #endregion

        /// <summary>
        /// This and the following proxy members keep their XML element names, but the getter
        /// returns a constant and the setter drops the value. Anything read from or assigned to
        /// them is not kept by this class.
        /// </summary>
        [XmlElement("default-proxy")]
        [Obsolete]
        public bool UseDefaultProxy { get { return false; } set { } }
        [XmlElement("proxy-host")]
        [Obsolete]
        public string WebProxyHost { get { return null; } set { } }
        [XmlElement("proxy-port")]
        [Obsolete]
        public int WebProxyPort { get { return 0; } set { } }
        [XmlElement("proxy-bypass-local")]
        [Obsolete]
        public bool WebProxyBypassOnLocal { get { return false; } set { } }
        [XmlElement("proxy-credentials-username")]
        [Obsolete]
        public string WebProxyCredentialsUsername { get { return null; } set { } }
        /// <summary>
        /// Marked with Password like a credential field, yet the getter always returns null and the
        /// setter stores nothing.
        /// </summary>
        [XmlElement("proxy-credentials-password"), Password]
        [Obsolete]
        public string WebProxyCredentialsPassword { get { return null; } set { } }
        [XmlElement("proxy-credentials-domain")]
        [Obsolete]
        public string WebProxyCredentialsDomain { get { return null; } set { } }

        /// <summary>
        /// Serialized as &lt;i&gt; entries under &lt;target-keywords&gt;. The list instance is
        /// fixed, so edits go through its Add/Remove methods.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_TargetKeywords), ResourceType = typeof(CommonResources))]
        [XmlArray("target-keywords"), XmlArrayItem("i")]
        public ObservableCollection<TargetKeyword> TargetKeywords => targetKeywords;
        /// <summary>
        /// Serialized under &lt;duplicate-content-areas&gt;, with each PageArea written as an
        /// &lt;i&gt; element.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_DuplicateContentAreas), ResourceType = typeof(CommonResources))]
        [XmlArray("duplicate-content-areas"), XmlArrayItem("i")]
        public ObservableCollection<PageArea> DuplicateContentAreas => duplicateContentAreas;

        /// <summary>
        /// Each entry is written as an &lt;i&gt; element under &lt;seo-tips&gt;, using the same
        /// PluginMetadata shape as the Plugins list.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_SeoTips), ResourceType = typeof(CommonResources))]
        [XmlArray("seo-tips"), XmlArrayItem("i")]
        public ObservableCollection<PluginMetadata> SeoTips => seoTips;

        /// <summary>
        /// Uses the same pattern as the other length limits: equality guard, TrackChange with the
        /// old value, assignment, then notification. Any int is accepted here.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_MaxUrlLength), ResourceType = typeof(CommonResources))]
        [XmlElement("seo-max-url")]
        public int MaxUrlLength
        {
            get { return maxUrlLength; }
            set
            {
                if (value != maxUrlLength)
                {
                    TrackChange(maxUrlLength, value, nameof(MaxUrlLength));
                    maxUrlLength = value;
                    OnPropertyChanged(nameof(MaxUrlLength));
                }
            }
        }

        /// <summary>
        /// Accepts any int; this setter does not check it against MaxTitleLength, so a minimum
        /// above the maximum is stored as given.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_MinTitleLength), ResourceType = typeof(CommonResources))]
        [XmlElement("seo-min-title")]
        public int MinTitleLength
        {
            get { return minTitleLength; }
            set
            {
                if (value != minTitleLength)
                {
                    TrackChange(minTitleLength, value, nameof(MinTitleLength));
                    minTitleLength = value;
                    OnPropertyChanged(nameof(MinTitleLength));
                }
            }
        }

        /// <summary>
        /// Pairs with MinTitleLength by name only; neither setter reads the other field.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_MaxTitleLength), ResourceType = typeof(CommonResources))]
        [XmlElement("seo-max-title")]
        public int MaxTitleLength
        {
            get { return maxTitleLength; }
            set
            {
                if (value != maxTitleLength)
                {
                    TrackChange(maxTitleLength, value, nameof(MaxTitleLength));
                    maxTitleLength = value;
                    OnPropertyChanged(nameof(MaxTitleLength));
                }
            }
        }

        /// <summary>
        /// Written as &lt;seo-min-meta-desc&gt;. Changes are recorded with the old value before the
        /// field is replaced.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_MinMetaDescriptionLength), ResourceType = typeof(CommonResources))]
        [XmlElement("seo-min-meta-desc")]
        public int MinMetaDescriptionLength
        {
            get { return minMetaDescriptionLength; }
            set
            {
                if (value != minMetaDescriptionLength)
                {
                    TrackChange(minMetaDescriptionLength, value, nameof(MinMetaDescriptionLength));
                    minMetaDescriptionLength = value;
                    OnPropertyChanged(nameof(MinMetaDescriptionLength));
                }
            }
        }

        /// <summary>
        /// Stored independently of MinMetaDescriptionLength. Setting 160 when the current value is
        /// 160 records nothing and raises no event.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_MaxMetaDescriptionLength), ResourceType = typeof(CommonResources))]
        [XmlElement("seo-max-meta-desc")]
        public int MaxMetaDescriptionLength
        {
            get { return maxMetaDescriptionLength; }
            set
            {
                if (value != maxMetaDescriptionLength)
                {
                    TrackChange(maxMetaDescriptionLength, value, nameof(MaxMetaDescriptionLength));
                    maxMetaDescriptionLength = value;
                    OnPropertyChanged(nameof(MaxMetaDescriptionLength));
                }
            }
        }

        /// <summary>
        /// Heading limits come in min/max pairs for H1 to H3, each a separate field with its own
        /// XML element.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_MinH1Length), ResourceType = typeof(CommonResources))]
        [XmlElement("seo-min-h1")]
        public int MinH1Length
        {
            get { return minH1Length; }
            set
            {
                if (value != minH1Length)
                {
                    TrackChange(minH1Length, value, nameof(MinH1Length));
                    minH1Length = value;
                    OnPropertyChanged(nameof(MinH1Length));
                }
            }
        }

        /// <summary>
        /// Written as &lt;seo-max-h1&gt;, with the same track-then-assign order as the other
        /// setters.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_MaxH1Length), ResourceType = typeof(CommonResources))]
        [XmlElement("seo-max-h1")]
        public int MaxH1Length
        {
            get { return maxH1Length; }
            set
            {
                if (value != maxH1Length)
                {
                    TrackChange(maxH1Length, value, nameof(MaxH1Length));
                    maxH1Length = value;
                    OnPropertyChanged(nameof(MaxH1Length));
                }
            }
        }

        /// <summary>
        /// Accepts any int, with no check against MaxH2Length.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_MinH2Length), ResourceType = typeof(CommonResources))]
        [XmlElement("seo-min-h2")]
        public int MinH2Length
        {
            get { return minH2Length; }
            set
            {
                if (value != minH2Length)
                {
                    TrackChange(minH2Length, value, nameof(MinH2Length));
                    minH2Length = value;
                    OnPropertyChanged(nameof(MinH2Length));
                }
            }
        }

        /// <summary>
        /// Written as &lt;seo-max-h2&gt;. An unchanged value is ignored by the equality guard.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_MaxH2Length), ResourceType = typeof(CommonResources))]
        [XmlElement("seo-max-h2")]
        public int MaxH2Length
        {
            get { return maxH2Length; }
            set
            {
                if (value != maxH2Length)
                {
                    TrackChange(maxH2Length, value, nameof(MaxH2Length));
                    maxH2Length = value;
                    OnPropertyChanged(nameof(MaxH2Length));
                }
            }
        }

        /// <summary>
        /// Accepts any int, with no check against MaxH3Length.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_MinH3Length), ResourceType = typeof(CommonResources))]
        [XmlElement("seo-min-h3")]
        public int MinH3Length
        {
            get { return minH3Length; }
            set
            {
                if (value != minH3Length)
                {
                    TrackChange(minH3Length, value, nameof(MinH3Length));
                    minH3Length = value;
                    OnPropertyChanged(nameof(MinH3Length));
                }
            }
        }

        /// <summary>
        /// Written as &lt;seo-max-h3&gt;, following the same guard, TrackChange, assign and notify
        /// order.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_MaxH3Length), ResourceType = typeof(CommonResources))]
        [XmlElement("seo-max-h3")]
        public int MaxH3Length
        {
            get { return maxH3Length; }
            set
            {
                if (value != maxH3Length)
                {
                    TrackChange(maxH3Length, value, nameof(MaxH3Length));
                    maxH3Length = value;
                    OnPropertyChanged(nameof(MaxH3Length));
                }
            }
        }

        /// <summary>
        /// Keywords are wrapped in StringItem and serialized as &lt;i&gt; entries under
        /// &lt;excluded-keywords&gt;. The list is exposed without a setter, like the other
        /// collections here.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.SEO)]
        [Display(Name = nameof(CommonResources.ProjectSettings_ExcludedKeywords), ResourceType = typeof(CommonResources))]
        [XmlArray("excluded-keywords"), XmlArrayItem("i")]
        public ObservableCollection<StringItem> ExcludedKeywords => excludedKeywords;
    }
}
