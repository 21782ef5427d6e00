using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.Warnings;
using Common;
using Common.Res;
using Prirodor.Libraries.Analysis;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Prirodor.Libraries.Projects
{
    public partial class ProjectSettings : AChangeTracker, INotifyPropertyChanged, IDataErrorInfo
    {
        private ObservableCollection<StringItem> ignoredGlobalAttributesAndEvents;
        private ObservableCollection<SupportedContentType> collectLinksContentTypes;
        private ObservableCollection<SupportedContentType> collectKeywordsContentTypes;
        private ObservableCollection<SupportedContentType> contentTypes;
        private ObservableCollection<SupportedContentType> collectSpellcheckContentTypes;
        private bool collectLinksInAllContentTypes;
        private bool analyzeAllContentTypes;
        private bool collectSpellcheckInAllContentTypes;
        private ObservableCollection<StringItem> ignoredTagsAndAttributes;
        private bool collectKeywordsInAllContentTypes;

        [MethodImpl(MethodImplOptions.NoInlining)]
        void YieldsWarnings([CallerMemberName] string propertyName = null)
        {
            // The caller's member name must match exactly one property returned by
            // GetPropertiesAffectingWarnings, or Single throws. A call from outside a listed
            // property setter, or a property listed twice, fails here.
            var combination = GetPropInfo().Single(c => c.Item1.Name == propertyName);
            // The property is read back after the setter has stored it, so the value passed on is
            // the new state of the feature. It must be a bool property, or the cast throws.
            var value = (bool)combination.Item1.GetValue(this, null);
            // The full and partial passes act on different sets (DisabledByFeatures and
            // PartlyDisabledByFeatures) and different status flags, so their order does not change
            // the result.
            UpdateDisabledWarnings(combination.Item2, value, combination.Item3);
            UpdatePartlyDisabledWarnings(combination.Item2, value, combination.Item4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateDisabledWarnings(string feature, bool value, AffectedWarningsAttribute a)
        {
            // No attribute means the feature turns off no warnings completely.
            if (a == null)
                return;
            // AllWarnings widens the change to every WarningCode value, not only the listed ones.
            var codes = a.AllWarnings ? EnumHelper.GetAllValues<WarningCode>() : a.WarningCodes;
            foreach (var code in codes)
            {
                // Codes with no matching warning in Warnings are skipped. If the same code appears
                // twice in Warnings, SingleOrDefault throws.
                var w = Warnings.SingleOrDefault(c => c.Code == code);
                if (w != null)
                {
                    // Each feature is recorded by name in a per-warning set. A warning stays
                    // disabled until every feature that disabled it is turned back on. For
                    // example, if features A and B are both off, enabling A leaves Count at 1 and
                    // the Disabled flag set.
                    if (value)
                        w.DisabledByFeatures.Remove(feature);
                    else
                        w.DisabledByFeatures.Add(feature);
                    // The flag is recomputed from the set on every pass rather than toggled, so
                    // repeated calls with the same value leave the status unchanged.
                    if (w.DisabledByFeatures.Count > 0)
                        w.Status |= WarningStatus.Disabled;
                    else
                        w.Status &= ~WarningStatus.Disabled;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdatePartlyDisabledWarnings(string feature, bool value, PartlyAffectedWarningsAttribute a)
        {
            // No attribute means the feature turns off no warnings partly.
            if (a == null)
                return;
            var codes = a.WarningCodes;
            foreach (var code in codes)
            {
                // Unlike the full pass, every listed code must be present exactly once in
                // Warnings, or Single throws.
                var w = Warnings.Single(c => c.Code == code);
                if (value)
                    w.PartlyDisabledByFeatures.Remove(feature);
                else
                    w.PartlyDisabledByFeatures.Add(feature);
                // Only the PartlyDisabled bit is touched, so a Disabled bit set by the full pass
                // is kept.
                if (w.PartlyDisabledByFeatures.Count > 0)
                    w.Status |= WarningStatus.PartlyDisabled;
                else
                    w.Status &= ~WarningStatus.PartlyDisabled;
            }
        }

        /// <summary>
        /// Gets or sets whether to analyze the content of all documents without considering their content type.
        /// </summary>
        [XmlElement("analyze-all")]
        [ProjectSettingsGroup(ProjectSettingsGroup.ContentTypes)]
        [Display(Name = nameof(CommonResources.ProjectSettings_AnalyzeAllContentTypes), ResourceType = typeof(CommonResources))]
        public bool AnalyzeAllContentTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return analyzeAllContentTypes;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning the current value records no change and raises no notification.
                if (value!= analyzeAllContentTypes)
                {
                    // The change is recorded while the field still holds the old value, so the
                    // tracker receives both the old and the new value.
                    this.TrackChange(analyzeAllContentTypes, value, nameof(AnalyzeAllContentTypes));
                    analyzeAllContentTypes = value;
                    this.OnPropertyChanged(nameof(AnalyzeAllContentTypes));
                }
            }
        }

        /// <summary>
        /// Gets a list of supported content types (for example, HTML). On this way you can limit analysis to certain types.
        /// </summary>
        [XmlArray("analyze-types")]
        [XmlArrayItem("i")]
        [ProjectSettingsGroup(ProjectSettingsGroup.ContentTypes)]
        [Display(Name = nameof(CommonResources.ProjectSettings_ContentTypes), ResourceType = typeof(CommonResources))]
        public ObservableCollection<SupportedContentType> ContentTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return contentTypes; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Gets or sets whether to collect links in all documents without considering their content type.
        /// </summary>
        [XmlElement("links-all")]
        [ProjectSettingsGroup(ProjectSettingsGroup.ContentTypes)]
        [Display(Name = nameof(CommonResources.ProjectSettings_CollectLinksInAllContentTypes), ResourceType = typeof(CommonResources))]
        public bool CollectLinksInAllContentTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return collectLinksInAllContentTypes; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning the current value records no change and raises no notification.
                if (value != collectLinksInAllContentTypes)
                {
                    this.TrackChange(collectLinksInAllContentTypes, value, nameof(CollectLinksInAllContentTypes));
                    collectLinksInAllContentTypes = value;
                    this.OnPropertyChanged(nameof(CollectLinksInAllContentTypes));
                }
            }
        }

        /// <summary>
        /// Gets a list of supported content types (for example, HTML). On this way you can limit analysis to certain types.
        /// </summary>
        [XmlArray("links-types")]
        [XmlArrayItem("i")]
        [ProjectSettingsGroup(ProjectSettingsGroup.ContentTypes)]
        [Display(Name = nameof(CommonResources.ProjectSettings_CollectLinksContentTypes), ResourceType = typeof(CommonResources))]
        public ObservableCollection<SupportedContentType> CollectLinksContentTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return collectLinksContentTypes; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {  }
        }

        /// <summary>
        /// Gets or sets whether to collect keywords in all documents without considering their content type.
        /// </summary>
        [XmlElement("keywords-all")]
        [ProjectSettingsGroup(ProjectSettingsGroup.ContentTypes)]
        [Display(Name = nameof(CommonResources.ProjectSettings_CollectKeywordsInAllContentTypes), ResourceType = typeof(CommonResources))]
        public bool CollectKeywordsInAllContentTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return collectKeywordsInAllContentTypes; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning the current value records no change and raises no notification.
                if (value != collectKeywordsInAllContentTypes)
                {
                    this.TrackChange(collectKeywordsInAllContentTypes, value, nameof(CollectKeywordsInAllContentTypes));
                    collectKeywordsInAllContentTypes = value;
                    this.OnPropertyChanged(nameof(CollectKeywordsInAllContentTypes));
                }
            }
        }

        /// <summary>
        /// Gets a list of supported content types (for example, HTML). On this way you can limit analysis to certain types.
        /// </summary>
        [XmlArray("keywords-types")]
        [XmlArrayItem("i")]
        [ProjectSettingsGroup(ProjectSettingsGroup.ContentTypes)]
        [Display(Name = nameof(CommonResources.ProjectSettings_CollectKeywordsContentTypes), ResourceType = typeof(CommonResources))]
        public ObservableCollection<SupportedContentType> CollectKeywordsContentTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return collectKeywordsContentTypes; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {  }
        }

        /// <summary>
        /// Gets or sets whether to collect spellcheck words in all documents without considering their content type.
        /// </summary>
        [XmlElement("spellcheck-all")]
        [ProjectSettingsGroup(ProjectSettingsGroup.ContentTypes)]
        [Display(Name = nameof(CommonResources.ProjectSettings_CollectSpellcheckInAllContentTypes), ResourceType = typeof(CommonResources))]
        public bool CollectSpellcheckInAllContentTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return collectSpellcheckInAllContentTypes; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning the current value records no change and raises no notification.
                if (value != collectSpellcheckInAllContentTypes)
                {
                    this.TrackChange(collectSpellcheckInAllContentTypes, value, nameof(CollectSpellcheckInAllContentTypes));
                    collectSpellcheckInAllContentTypes = value;
                    this.OnPropertyChanged(nameof(CollectSpellcheckInAllContentTypes));
                }
            }
        }

        /// <summary>
        /// Gets a list of supported content types (for example, HTML). On this way you can limit analysis to certain types.
        /// </summary>
        [XmlArray("spellcheck-types")]
        [XmlArrayItem("i")]
        [ProjectSettingsGroup(ProjectSettingsGroup.ContentTypes)]
        [Display(Name = nameof(CommonResources.ProjectSettings_CollectSpellcheckContentTypes), ResourceType = typeof(CommonResources))]
        public ObservableCollection<SupportedContentType> CollectSpellcheckContentTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return collectSpellcheckContentTypes; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Determines whether specified content type must be analyzed.
        /// </summary>
        /// <param name="type">Content type.</param>
        /// <returns>True is specified content type must be analyzed. False otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AnalyzeContent(SupportedContentType type)
        {
            // Unknown is never analysed, even when AnalyzeAllContentTypes is true.
            if (type == SupportedContentType.None)
                return false;
            // The "all" switch overrides the list, so the list is consulted only when the switch
            // is off.
            return this.AnalyzeAllContentTypes || this.ContentTypes.Contains(type);
        }

        /// <summary>
        /// Determines whether to collect links for specified content type.
        /// </summary>
        /// <param name="type">Content type.</param>
        /// <returns>True is links must be collected for specified content type. False otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CollectLinks(SupportedContentType type)
        {
            // Unknown never has links collected, even when CollectLinksInAllContentTypes is true.
            if (type == SupportedContentType.None)
                return false;
            return this.CollectLinksInAllContentTypes || this.CollectLinksContentTypes.Contains(type);
        }

        /// <summary>
        /// Determines whether to collect keywords for specified content type.
        /// </summary>
        /// <param name="type">Content type.</param>
        /// <returns>True is keywords must be extracted for specified content type. False otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CollectKeywords(SupportedContentType type)
        {
            // Unknown never has keywords collected, even when CollectKeywordsInAllContentTypes is
            // true.
            if (type == SupportedContentType.None)
                return false;
            return this.CollectKeywordsInAllContentTypes || this.CollectKeywordsContentTypes.Contains(type);
        }

        /// <summary>
        /// Determines whether to collect spell words for specified content type.
        /// </summary>
        /// <param name="type">Content type.</param>
        /// <returns>True is spell words must be collected for specified content type; otherwise, false.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CollectSpellcheck(SupportedContentType type)
        {
            // Unknown never has spelling collected, even when CollectSpellcheckInAllContentTypes
            // is true.
            if (type == SupportedContentType.None)
                return false;
            return this.CollectSpellcheckInAllContentTypes || this.CollectSpellcheckContentTypes.Contains(type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void CollectSpellcheckContentTypes_Changed(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Added and removed items are both recorded under the property name. For a reset, both
            // lists may be null.
            this.TrackCollectionChange(e.OldItems, e.NewItems, ReflectionHelper.GetPropertyName(() => this.CollectSpellcheckContentTypes));
            this.OnPropertyChanged(() => this.CollectSpellcheckContentTypes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void CollectKeywordsContentTypes_Changed(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.TrackCollectionChange(e.OldItems, e.NewItems, ReflectionHelper.GetPropertyName(() => this.CollectKeywordsContentTypes));
            this.OnPropertyChanged(() => this.CollectKeywordsContentTypes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void CollectLinksContentTypes_Changed(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.TrackCollectionChange(e.OldItems, e.NewItems, ReflectionHelper.GetPropertyName(() => this.CollectLinksContentTypes));
            this.OnPropertyChanged(() => this.CollectLinksContentTypes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ContentTypes_Changed(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.TrackCollectionChange(e.OldItems, e.NewItems, ReflectionHelper.GetPropertyName(() => this.ContentTypes));
            this.OnPropertyChanged(() => this.ContentTypes);
        }

        /// <summary>
        /// The change is tracked before items are validated, so invalid entries are still recorded
        /// as changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IgnoredTagsAndAttributes_Changed(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.TrackCollectionChange(e.OldItems, e.NewItems, ReflectionHelper.GetPropertyName(() => this.IgnoredTagsAndAttributes));
            // Validation runs before the change notification, so listeners see the validation
            // state for the new items.
            AttachChangeTrackers(e);
            this.OnPropertyChanged(() => this.IgnoredTagsAndAttributes);
        }

        /// <summary>
        /// Gets the list of the ignored tag attribute written as "class" or "span@class".
        /// </summary>
        [XmlArray("ignored-tags-attributes")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Html)]
        [XmlArrayItem("i")]
        [Display(Name = nameof(CommonResources.ProjectSettings_IgnoredTagsAndAttributes), ResourceType = typeof(CommonResources))]
        public ObservableCollection<StringItem> IgnoredTagsAndAttributes { [MethodImpl(MethodImplOptions.NoInlining)]
        get { return ignoredTagsAndAttributes; } }

        /// <summary>
        /// Gets the list of the ignored global attributes and events.
        /// </summary>
        [XmlArray("ignored-global-attributes")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Html)]
        [XmlArrayItem("i")]
        [Display(Name = nameof(CommonResources.ProjectSettings_IgnoredGlobalAttributesAndEvents), ResourceType = typeof(CommonResources))]
        public ObservableCollection<StringItem> IgnoredGlobalAttributesAndEvents { [MethodImpl(MethodImplOptions.NoInlining)]
        get { return ignoredGlobalAttributesAndEvents; } }

        /// <summary>
        /// Determines whether the specified tag name is configured as "ignored".
        /// </summary>
        /// <param name="tagName">Name of the tag.</param>
        /// <returns>True if theh specified tag name is ignored by user; false otherwise.</returns>
        /// <exception cref="ArgumentNullOrEmptyException" />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsIgnoredTag(string tagName)
        {
            // Empty or null names are rejected rather than treated as not ignored.
            if (String.IsNullOrEmpty(tagName))
                throw new ArgumentNullOrEmptyException(nameof(tagName));
            // A bare entry such as "class" matches here only when the tag name itself equals it.
            // Pair entries never match a tag name alone.
            return this.IgnoredTagsAndAttributes.Any(c => c.Content == tagName);
        }

        /// <summary>
        /// Determines whether the specified combination of tag name and attribute name is configured as "ignored".
        /// </summary>
        /// <param name="tagName">Name of the tag.</param>
        /// <param name="attributeName">Name of the attribute or event.</param>
        /// <returns>True if specified combination of tag name and attribute name is ignored by user; false otherwise.</returns>
        /// <exception cref="ArgumentNullOrEmptyException"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsIgnoredTagAndAttribute(string tagName, string attributeName)
        {
            if (String.IsNullOrEmpty(tagName))
                throw new ArgumentNullOrEmptyException(nameof(tagName));
            if (String.IsNullOrEmpty(attributeName))
                throw new ArgumentNullOrEmptyException(nameof(attributeName));
            // An ignored pair is stored as "tag@attribute". For example, "span" and "class" give
            // "span@class". The comparison is ordinal and case-sensitive.
            var name = String.Join("@", tagName, attributeName);
            return this.IgnoredTagsAndAttributes.Any(c => c.Content == name);
        }

        /// <summary>
        /// Determines whether the specified name is configured as "ignored" global atribute or event.
        /// </summary>
        /// <param name="attributeOrEventName">Name of the attribute or event.</param>
        /// <returns>True if the specified tag naem is configured as "ignored" global atribute or event; false otherwise.</returns>
        /// <exception cref="ArgumentNullOrEmptyException"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsIgnoredGlobalAttributeOrEvent(string attributeOrEventName)
        {
            if (String.IsNullOrEmpty(attributeOrEventName))
                throw new ArgumentNullOrEmptyException(nameof(attributeOrEventName));
            // Entries may be written with or without the "on" prefix. For example, a stored
            // "onclick" matches the argument "click" as well as "onclick".
            return this.IgnoredGlobalAttributesAndEvents.Any(c => c.Content == attributeOrEventName) || 
                this.IgnoredGlobalAttributesAndEvents.Any(c => c.Content == "on" + attributeOrEventName);
        }
    }
}
