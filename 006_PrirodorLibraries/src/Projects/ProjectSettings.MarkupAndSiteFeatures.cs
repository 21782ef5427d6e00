/*
 * Defines seventeen on/off feature switches of the project settings, each kept in a private bool
 * field and exposed through a property that XmlSerializer reads and writes under a kebab-case
 * element name. Every setter follows the same order: skip when the value is unchanged, record the
 * change with the old and new values, store the field, raise the ordinary property notification,
 * then raise the warnings-related notification. The attributes attach a settings group, a
 * localized display-name resource key and lists of warning numbers to each switch, so
 * metadata-driven code can find them by reflection. IncludePlugins is the one setter that also
 * notifies a second property, HasPluginsEnabled.
 */
using Prirodor.Libraries.Warnings;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Xml;

namespace Prirodor.Libraries.Projects
{       
    public partial class ProjectSettings : AChangeTracker, INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Backing fields for the properties below; each starts false by language default until
        /// assigned, and should only be written through its property so tracking and notifications
        /// are not bypassed.
        /// </summary>
        private bool includeMinification;
        private bool includeStyles;
        private bool includeWarnings;
        private bool includeDoctypes;
        private bool includeEmbeddedContent;
        private bool includeDtd;
        private bool includeMetaTags;
        private bool includeLinksChecker;
        private bool includeResourceLinks;
        private bool includeHtmlSource;
        private bool includeScripts;
        private bool includeDnsLists;
        private bool includeDns;
        private bool includeWhois;
        private bool includeForms;
        private bool includePlugins;
        private bool includeContentTypes;

        /// <summary>
        /// The XmlElement name is the serialized form, so renaming it breaks reading of previously
        /// saved settings while renaming the C# property does not.
        /// </summary>
        [XmlElement("include-doctypes")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludeDoctypes", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(60201, 60202, 60203, 60204, 60205)]
        public bool IncludeDoctypes
        {
            get { return includeDoctypes; }
            set
            {
                // The equality guard keeps re-assigning the current value a no-op: nothing is
                // tracked and no event fires. For example, setting true when the field is already
                // true returns at once, while false to true runs all four steps.
                if (value != includeDoctypes)
                {
                    // The old value must be passed before the field is overwritten below, because
                    // after the assignment it is gone; every other setter in this class repeats
                    // this order.
                    TrackChange(includeDoctypes, value);
                    includeDoctypes = value;
                    // Raised after the assignment so handlers that read the property back see the
                    // new value.
                    OnPropertyChanged("IncludeDoctypes");
                    // The warnings-related notification comes last, after the standard change
                    // event, and passes the same property name string.
                    RaiseWarningsRelatedPropertyChanged("IncludeDoctypes");
                }
            }
        }

        /// <summary>
        /// The same pattern as IncludeDoctypes, with its own element name, resource key and set of
        /// four warning numbers.
        /// </summary>
        [XmlElement("include-dtd")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludeDtd", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(50804, 50803, 50801, 50802)]
        public bool IncludeDtd
        {
            get { return includeDtd; }
            set
            {
                if (value != includeDtd)
                {
                    TrackChange(includeDtd, value);
                    includeDtd = value;
                    OnPropertyChanged("IncludeDtd");
                    RaiseWarningsRelatedPropertyChanged("IncludeDtd");
                }
            }
        }

        /// <summary>
        /// This switch carries the longest AffectedWarnings list in the class; the numbers are
        /// given unsorted, so search the whole list before adding a number to avoid a duplicate.
        /// </summary>
        [XmlElement("include-html-source")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludeHtmlSource", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(50201, 50202, 50203, 50305, 50306, 50904, 50901, 51001, 51004, 51005, 51006, 51007, 51008, 50204, 50304, 50301, 50302, 50303, 50905, 50902, 50906, 50903, 51002, 51003)]
        public bool IncludeHtmlSource
        {
            get { return includeHtmlSource; }
            set
            {
                if (value != includeHtmlSource)
                {
                    TrackChange(includeHtmlSource, value);
                    includeHtmlSource = value;
                    OnPropertyChanged("IncludeHtmlSource");
                    RaiseWarningsRelatedPropertyChanged("IncludeHtmlSource");
                }
            }
        }

        /// <summary>
        /// Besides a single fully affected warning, this property uses the separate
        /// PartlyAffectedWarnings attribute; 50206 is also listed as partly affected by
        /// IncludeResourceLinks, so one warning number can be tied to more than one switch.
        /// </summary>
        [XmlElement("include-meta-tags")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludeMetaTags", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(50401)]
        [PartlyAffectedWarnings(50206)]
        public bool IncludeMetaTags
        {
            get { return includeMetaTags; }
            set
            {
                if (value != includeMetaTags)
                {
                    TrackChange(includeMetaTags, value);
                    includeMetaTags = value;
                    OnPropertyChanged("IncludeMetaTags");
                    RaiseWarningsRelatedPropertyChanged("IncludeMetaTags");
                }
            }
        }

        [XmlElement("include-forms")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludeForms", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(50501, 50502)]
        public bool IncludeForms
        {
            get { return includeForms; }
            set
            {
                if (value != includeForms)
                {
                    TrackChange(includeForms, value);
                    includeForms = value;
                    OnPropertyChanged("IncludeForms");
                    RaiseWarningsRelatedPropertyChanged("IncludeForms");
                }
            }
        }

        /// <summary>
        /// Its partly affected numbers 50601, 60101, 40309 and 40210 also appear under
        /// IncludeResourceLinks and IncludeEmbeddedContent, and 40206 and 40307 recur in
        /// IncludeLinksChecker's full list.
        /// </summary>
        [XmlElement("include-scripts")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludeScripts", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(40206, 40207, 40303, 40307)]
        [PartlyAffectedWarnings(50601, 60101, 40309, 40210)]
        public bool IncludeScripts
        {
            get { return includeScripts; }
            set
            {
                if (value != includeScripts)
                {
                    TrackChange(includeScripts, value);
                    includeScripts = value;
                    OnPropertyChanged("IncludeScripts");
                    RaiseWarningsRelatedPropertyChanged("IncludeScripts");
                }
            }
        }

        /// <summary>
        /// AffectedWarnings is given an explicit empty array here, so the attribute is present but
        /// names no warning numbers; the setter still raises the warnings-related notification like
        /// the others.
        /// </summary>
        [XmlElement("include-styles")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludeStyles", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(new int[] { })]
        public bool IncludeStyles
        {
            get { return includeStyles; }
            set
            {
                if (value != includeStyles)
                {
                    TrackChange(includeStyles, value);
                    includeStyles = value;
                    OnPropertyChanged("IncludeStyles");
                    RaiseWarningsRelatedPropertyChanged("IncludeStyles");
                }
            }
        }

        /// <summary>
        /// 40204 and 40205 from the full list also appear in IncludeLinksChecker's list, while the
        /// partly affected list overlaps with IncludeMetaTags, IncludeScripts and
        /// IncludeEmbeddedContent.
        /// </summary>
        [XmlElement("include-resource-links")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludeResourceLinks", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(40204, 40205, 40302, 40306)]
        [PartlyAffectedWarnings(50206, 50601, 50101, 60101, 40309, 40210)]
        public bool IncludeResourceLinks
        {
            get { return includeResourceLinks; }
            set
            {
                if (value != includeResourceLinks)
                {
                    TrackChange(includeResourceLinks, value);
                    includeResourceLinks = value;
                    OnPropertyChanged("IncludeResourceLinks");
                    RaiseWarningsRelatedPropertyChanged("IncludeResourceLinks");
                }
            }
        }

        /// <summary>
        /// Its full list, 40302 and 40306, is a subset of IncludeResourceLinks' full list; 50602 is
        /// the only partly affected number here not shared with IncludeScripts or
        /// IncludeResourceLinks.
        /// </summary>
        [XmlElement("include-embedded-content")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludeEmbeddedContent", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(40302, 40306)]
        [PartlyAffectedWarnings(50601, 50602, 60101, 40309, 40210)]
        public bool IncludeEmbeddedContent
        {
            get { return includeEmbeddedContent; }
            set
            {
                if (value != includeEmbeddedContent)
                {
                    TrackChange(includeEmbeddedContent, value);
                    includeEmbeddedContent = value;
                    OnPropertyChanged("IncludeEmbeddedContent");
                    RaiseWarningsRelatedPropertyChanged("IncludeEmbeddedContent");
                }
            }
        }

        /// <summary>
        /// Tied to a single warning number; the setter differs from the rest by raising one extra
        /// notification.
        /// </summary>
        [XmlElement("include-plugins")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludePlugins", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(10101)]
        public bool IncludePlugins
        {
            get { return includePlugins; }
            set
            {
                if (value != includePlugins)
                {
                    TrackChange(includePlugins, value);
                    includePlugins = value;
                    OnPropertyChanged("IncludePlugins");
                    // Uses the expression-based OnPropertyChanged overload so listeners of
                    // HasPluginsEnabled are told to re-read it whenever this flag flips; it sits
                    // between the plain notification and the warnings notification.
                    this.OnPropertyChanged(() => HasPluginsEnabled);
                    RaiseWarningsRelatedPropertyChanged("IncludePlugins");
                }
            }
        }

        /// <summary>
        /// Uses the boolean form of AffectedWarnings instead of a number list, and lists its
        /// attributes in a different order, which does not change their meaning.
        /// </summary>
        [XmlElement("include-warnings")]
        [AffectedWarnings(true)] [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludeWarnings", ResourceType = typeof(Common.Res.CommonResources))]
        public bool IncludeWarnings
        {
            get { return includeWarnings; }
            set
            {
                if (value != includeWarnings)
                {
                    TrackChange(includeWarnings, value);
                    includeWarnings = value;
                    OnPropertyChanged("IncludeWarnings");
                    RaiseWarningsRelatedPropertyChanged("IncludeWarnings");
                }
            }
        }

        /// <summary>
        /// Lists nineteen fully affected numbers plus 40202 as partly affected; many of them, such
        /// as 60101 and 40309, are also listed as partly affected by the script, resource link and
        /// embedded content switches.
        /// </summary>
        [XmlElement("include-links-checker")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludeLinksChecker", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(60101, 40203, 40204, 40205, 40206, 40207, 40208, 40209, 40301, 40302, 40303, 40304, 40305, 40306, 40307, 40308, 40309, 40104, 60103)]
        [PartlyAffectedWarnings(40202)]
        public bool IncludeLinksChecker
        {
            get { return includeLinksChecker; }
            set
            {
                if (value != includeLinksChecker)
                {
                    TrackChange(includeLinksChecker, value);
                    includeLinksChecker = value;
                    OnPropertyChanged("IncludeLinksChecker");
                    RaiseWarningsRelatedPropertyChanged("IncludeLinksChecker");
                }
            }
        }

        /// <summary>
        /// Like IncludeStyles, declared with an empty warning list yet still routed through both
        /// notifications.
        /// </summary>
        [XmlElement("include-content-types")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludeContentTypes", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(new int[] { })]
        public bool IncludeContentTypes
        {
            get { return includeContentTypes; }
            set
            {
                if (value != includeContentTypes)
                {
                    TrackChange(includeContentTypes, value);
                    includeContentTypes = value;
                    OnPropertyChanged("IncludeContentTypes");
                    RaiseWarningsRelatedPropertyChanged("IncludeContentTypes");
                }
            }
        }

        /// <summary>
        /// Same empty-list declaration as IncludeContentTypes; the element name
        /// include-minification must stay stable for saved files.
        /// </summary>
        [XmlElement("include-minification")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludeMinification", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(new int[] { })]
        public bool IncludeMinification
        {
            get { return includeMinification; }
            set
            {
                if (value != includeMinification)
                {
                    TrackChange(includeMinification, value);
                    includeMinification = value;
                    OnPropertyChanged("IncludeMinification");
                    RaiseWarningsRelatedPropertyChanged("IncludeMinification");
                }
            }
        }

        /// <summary>
        /// Tied to the single warning number 20501; otherwise identical to the other setters.
        /// </summary>
        [XmlElement("include-dns")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludeDns", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(20501)]
        public bool IncludeDns
        {
            get { return includeDns; }
            set
            {
                if (value != includeDns)
                {
                    TrackChange(includeDns, value);
                    includeDns = value;
                    OnPropertyChanged("IncludeDns");
                    RaiseWarningsRelatedPropertyChanged("IncludeDns");
                }
            }
        }

        /// <summary>
        /// Tied to 20402, a neighbour in numbering of IncludeWhois' 20401, though each switch lists
        /// only its own number.
        /// </summary>
        [XmlElement("include-dns-lists")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludeDnsLists", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(20402)]
        public bool IncludeDnsLists
        {
            get { return includeDnsLists; }
            set
            {
                if (value != includeDnsLists)
                {
                    TrackChange(includeDnsLists, value);
                    includeDnsLists = value;
                    OnPropertyChanged("IncludeDnsLists");
                    RaiseWarningsRelatedPropertyChanged("IncludeDnsLists");
                }
            }
        }

        /// <summary>
        /// The last switch of the group, tied to the single warning number 20401, and following the
        /// same guard, track, store and notify order as every other setter here.
        /// </summary>
        [XmlElement("include-whois")]
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)] [Display(Name = "ProjectSettings_IncludeWhois", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(20401)]
        public bool IncludeWhois
        {
            get { return includeWhois; }
            set
            {
                if (value != includeWhois)
                {
                    TrackChange(includeWhois, value);
                    includeWhois = value;
                    OnPropertyChanged("IncludeWhois");
                    RaiseWarningsRelatedPropertyChanged("IncludeWhois");
                }
            }
        }
    }
}
