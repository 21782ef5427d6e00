/*
 * Holds the project's per-page feature switches as boolean properties that are bound,
 * change-tracked and serialized to XML. Every setter runs the same sequence. It ignores a value
 * equal to the current one, passes the old and new value to TrackChange, stores the value, calls
 * Validate for that property name, and finally raises OnPropertyChanged. Each property's
 * attributes place it in the Features group, give it a localized display-name key and an XML
 * element name, and list the warning codes it affects fully, partly or not at all.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.Libraries.Warnings;

namespace Prirodor.Libraries.Projects
{
    public partial class ProjectSettings : AChangeTracker, INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Backing fields for the switches below. As bool fields they start false, so a newly
        /// constructed instance has every feature off until a setter or the XML deserializer
        /// assigns a value.
        /// </summary>
        private bool includeTargetKeywords;
        private bool includeContentSize;
        private bool includeSeoTips;
        private bool includeRegexDataExtraction;
        private bool includeSpellcheck;
        private bool includeLoadingTime;
        /// <summary>
        /// Writing any of these fields directly skips change tracking, validation and the
        /// property-changed event, because only the setters call those three members.
        /// </summary>
        private bool includeImages;
        private bool includeCookies;
        private bool includeEmails;
        private bool includeCertificates;
        private bool includeKeywords;
        private bool includeLinks;
        private bool includeTagDataExtraction;
        private bool includeDuplicateContent;
        private bool includeInternalBacklinks;
        private bool includeHeadings;
        private bool includeChecksum;
        private bool includeXPathDataExtraction;

        #region Properties

        /// <summary>
        /// Gets or sets whether to include cookies.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeCookies", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings()]
        [XmlElement("include-cookies")]
        public bool IncludeCookies
        {
            get => includeCookies;
            set
            {
                // An equal value returns here before anything else. Re-assigning the current
                // value, as a two-way binding may do, therefore records no change, runs no
                // validation and raises no event.
                if (value == includeCookies) return;

                // This runs while the field still holds the old value, so the tracker receives old
                // then new, for example false then true when the switch is turned on. Moving it
                // below the assignment would pass the new value twice.
                TrackChange(includeCookies, value, nameof(IncludeCookies));
                includeCookies = value;

                // Validation is called only after the field is updated, so anything it reads
                // through IncludeCookies sees the value just set rather than the previous one.
                Validate(nameof(IncludeCookies));
                // The event is raised last, after tracking, storing and validation. A handler that
                // reads the property back therefore gets the new value.
                OnPropertyChanged(nameof(IncludeCookies));
            }
        }

        /// <summary>
        /// Gets or sets whether to include certificates.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeCertificates", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(30201, 30202, 30203, 30204)]
        [XmlElement("include-certificates")]
        public bool IncludeCertificates
        {
            get => includeCertificates;
            set
            {
                if (value == includeCertificates) return;

                // Same order as every other setter here: TrackChange must stay ahead of the
                // assignment, or the recorded old value would already be overwritten.
                TrackChange(includeCertificates, value, nameof(IncludeCertificates));
                includeCertificates = value;

                Validate(nameof(IncludeCertificates));
                OnPropertyChanged(nameof(IncludeCertificates));
            }
        }

        /// <summary>
        /// Gets or sets whether to include content size.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeContentSize", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(40203, 40202, 40209, 40207, 40205, 40208, 40206, 40204)]
        [XmlElement("include-content-size")]
        public bool IncludeContentSize
        {
            get => includeContentSize;
            set
            {
                if (value == includeContentSize) return;

                TrackChange(includeContentSize, value, nameof(IncludeContentSize));
                includeContentSize = value;

                // Validate and OnPropertyChanged both receive the name through nameof. Both stay
                // keyed to the same string, and a rename of the property updates them together.
                Validate(nameof(IncludeContentSize));
                OnPropertyChanged(nameof(IncludeContentSize));
            }
        }

        /// <summary>
        /// Gets or sets whether to include checksum.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeChecksum", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(40103)]
        [XmlElement("include-checksum")]
        public bool IncludeChecksum
        {
            get => includeChecksum;
            set
            {
                // XmlSerializer assigns through this public setter when it reads a file. On a
                // fresh instance, an element holding false stops at this guard, while true is
                // tracked as a change from false to true.
                if (value == includeChecksum) return;

                TrackChange(includeChecksum, value, nameof(IncludeChecksum));
                includeChecksum = value;

                Validate(nameof(IncludeChecksum));
                OnPropertyChanged(nameof(IncludeChecksum));
            }
        }

        /// <summary>
        /// Gets or sets whether to include loading time.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeLoadingTime", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings()]
        [XmlElement("include-loading-time")]
        public bool IncludeLoadingTime
        {
            get => includeLoadingTime;
            set
            {
                // Example: with the field at false, writing false returns here. Writing true
                // continues to TrackChange with false and true, then stores true.
                if (value == includeLoadingTime) return;

                TrackChange(includeLoadingTime, value, nameof(IncludeLoadingTime));
                includeLoadingTime = value;

                Validate(nameof(IncludeLoadingTime));
                OnPropertyChanged(nameof(IncludeLoadingTime));
            }
        }

        /// <summary>
        /// Gets or sets whether to include internal backlinks.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeInternalBacklinks", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(60102)]
        [XmlElement("include-internal-backlinks")]
        public bool IncludeInternalBacklinks
        {
            get => includeInternalBacklinks;
            set
            {
                if (value == includeInternalBacklinks) return;

                // This switch and IncludeLinks list the same affected warning code. Each setter
                // still tracks, validates and notifies only its own name, so changing one raises
                // nothing for the other.
                TrackChange(includeInternalBacklinks, value, nameof(IncludeInternalBacklinks));
                includeInternalBacklinks = value;

                Validate(nameof(IncludeInternalBacklinks));
                OnPropertyChanged(nameof(IncludeInternalBacklinks));
            }
        }

        /// <summary>
        /// Gets or sets whether to include Keywords.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeKeywords", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings()]
        [XmlElement("include-keywords")]
        public bool IncludeKeywords
        {
            get => includeKeywords;
            set
            {
                // The guard compares plain bools, so the only transitions that get past it are
                // false to true and true to false.
                if (value == includeKeywords) return;

                TrackChange(includeKeywords, value, nameof(IncludeKeywords));
                includeKeywords = value;

                Validate(nameof(IncludeKeywords));
                OnPropertyChanged(nameof(IncludeKeywords));
            }
        }

        /// <summary>
        /// Gets or sets whether to include target Keywords.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeTargetKeywords", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings()]
        [XmlElement("include-target-keywords")]
        public bool IncludeTargetKeywords
        {
            get => includeTargetKeywords;
            set
            {
                // No setter in this file reads or changes another switch. Turning on target
                // keywords leaves IncludeKeywords exactly as it was.
                if (value == includeTargetKeywords) return;

                TrackChange(includeTargetKeywords, value, nameof(IncludeTargetKeywords));
                includeTargetKeywords = value;

                Validate(nameof(IncludeTargetKeywords));
                OnPropertyChanged(nameof(IncludeTargetKeywords));
            }
        }

        /// <summary>
        /// Gets or sets whether to include SEO tips.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeSeoTips", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings()]
        [XmlElement("include-seo-tips")]
        public bool IncludeSeoTips
        {
            get => includeSeoTips;
            set
            {
                if (value == includeSeoTips) return;

                TrackChange(includeSeoTips, value, nameof(IncludeSeoTips));
                includeSeoTips = value;

                Validate(nameof(IncludeSeoTips));
                // The event carries only this property's name, so a view bound to other switches
                // is not told to refresh when SEO tips change.
                OnPropertyChanged(nameof(IncludeSeoTips));
            }
        }

        /// <summary>
        /// Gets or sets whether to include duplicate content.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeDuplicateContent", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings()]
        [XmlElement("include-duplicate-content")]
        public bool IncludeDuplicateContent
        {
            get => includeDuplicateContent;
            set
            {
                if (value == includeDuplicateContent) return;

                // The tracked name comes from nameof, so renaming the property renames the name
                // passed to the tracker along with it.
                TrackChange(includeDuplicateContent, value, nameof(IncludeDuplicateContent));
                includeDuplicateContent = value;

                Validate(nameof(IncludeDuplicateContent));
                OnPropertyChanged(nameof(IncludeDuplicateContent));
            }
        }

        /// <summary>
        /// Gets or sets whether to include links and backlinks.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeLinks", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(60102)]
        [PartlyAffectedWarnings(40210)]
        [XmlElement("include-links")]
        public bool IncludeLinks
        {
            get => includeLinks;
            set
            {
                if (value == includeLinks) return;

                TrackChange(includeLinks, value, nameof(IncludeLinks));
                includeLinks = value;

                // Its attributes also list a partly affected warning code that IncludeImages lists
                // as partly affected too. The two switches share that code while keeping separate
                // fields and separate change records.
                Validate(nameof(IncludeLinks));
                OnPropertyChanged(nameof(IncludeLinks));
            }
        }

        /// <summary>
        /// Gets or sets whether to include images.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeImages", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(50701, 40208, 40209, 40301, 40305)]
        [PartlyAffectedWarnings(50601, 50602, 60101, 40309, 40210)]
        [XmlElement("include-images")]
        public bool IncludeImages
        {
            get => includeImages;
            set
            {
                if (value == includeImages) return;

                // This switch lists ten warning codes in its attributes, five fully and five
                // partly affected, and two of the fully affected ones also appear under
                // IncludeContentSize. Its setter still runs the same short sequence as the others.
                TrackChange(includeImages, value, nameof(IncludeImages));
                includeImages = value;

                Validate(nameof(IncludeImages));
                OnPropertyChanged(nameof(IncludeImages));
            }
        }

        /// <summary>
        /// Gets or sets whether to include headings.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeHeadings", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings()]
        [XmlElement("include-headings")]
        public bool IncludeHeadings
        {
            get => includeHeadings;
            set
            {
                if (value == includeHeadings) return;

                TrackChange(includeHeadings, value, nameof(IncludeHeadings));
                includeHeadings = value;

                // Validate is invoked on every real change, including switching headings off. A
                // rule that depends on this value is checked in both directions.
                Validate(nameof(IncludeHeadings));
                OnPropertyChanged(nameof(IncludeHeadings));
            }
        }

        /// <summary>
        /// Gets or sets whether to include spell check.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeSpellcheck", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings()]
        [XmlElement("include-spellcheck")]
        public bool IncludeSpellcheck
        {
            get => includeSpellcheck;
            set
            {
                if (value == includeSpellcheck) return;

                TrackChange(includeSpellcheck, value, nameof(IncludeSpellcheck));
                includeSpellcheck = value;

                // If Validate throws, the field has already been assigned and the change already
                // tracked, but OnPropertyChanged is never reached for this assignment.
                Validate(nameof(IncludeSpellcheck));
                OnPropertyChanged(nameof(IncludeSpellcheck));
            }
        }

        /// <summary>
        /// Gets or sets whether to include emails.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeEmails", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings(50603)]
        [XmlElement("include-emails")]
        public bool IncludeEmails
        {
            get => includeEmails;
            set
            {
                if (value == includeEmails) return;

                TrackChange(includeEmails, value, nameof(IncludeEmails));
                includeEmails = value;

                // The guard is checked before TrackChange. Repeated writes of the same emails
                // value leave a single tracked transition rather than one per write.
                Validate(nameof(IncludeEmails));
                OnPropertyChanged(nameof(IncludeEmails));
            }
        }

        /// <summary>
        /// Gets or sets whether to include regex data extraction.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeRegexDataExtraction", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings()]
        [XmlElement("include-regex-extraction")]
        public bool IncludeRegexDataExtraction
        {
            // Serialized as include-regex-extraction, an element name that leaves out the Data
            // part of the property name. Renaming that element would stop files written with the
            // current name from loading into this property.
            get => includeRegexDataExtraction;
            set
            {
                if (value == includeRegexDataExtraction) return;

                TrackChange(includeRegexDataExtraction, value, nameof(IncludeRegexDataExtraction));
                includeRegexDataExtraction = value;

                Validate(nameof(IncludeRegexDataExtraction));
                OnPropertyChanged(nameof(IncludeRegexDataExtraction));
            }
        }

        /// <summary>
        /// Gets or sets whether to include Xpath data extraction.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeXPathDataExtraction", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings()]
        [XmlElement("include-xpath-extraction")]
        public bool IncludeXPathDataExtraction
        {
            // Stored in XML as include-xpath-extraction rather than a name derived from the
            // property. The element name, not the C# name, is what a saved project file must
            // match.
            get => includeXPathDataExtraction;
            set
            {
                if (value == includeXPathDataExtraction) return;

                TrackChange(includeXPathDataExtraction, value, nameof(IncludeXPathDataExtraction));
                includeXPathDataExtraction = value;

                Validate(nameof(IncludeXPathDataExtraction));
                OnPropertyChanged(nameof(IncludeXPathDataExtraction));
            }
        }

        /// <summary>
        /// Gets or sets whether to include tag data extraction.
        /// </summary>
        [ProjectSettingsGroup(ProjectSettingsGroup.Features)]
        [Display(Name = "ProjectSettings_IncludeTagDataExtraction", ResourceType = typeof(Common.Res.CommonResources))]
        [AffectedWarnings()]
        [XmlElement("include-tag-extraction")]
        public bool IncludeTagDataExtraction
        {
            get => includeTagDataExtraction;
            set
            {
                // Like the other setters, this returns early on an unchanged value, so
                // deserializing a file that repeats the current tag-extraction setting adds no
                // tracked change.
                if (value == includeTagDataExtraction) return;

                TrackChange(includeTagDataExtraction, value, nameof(IncludeTagDataExtraction));
                // The field is assigned between tracking and validation. Code that observes the
                // tracker during TrackChange still sees the previous value through the getter.
                includeTagDataExtraction = value;

                Validate(nameof(IncludeTagDataExtraction));
                // The event is the final step of the setter, mirroring every other property in
                // this file. A new feature switch added here should keep the same guard, track,
                // store, validate and notify order.
                OnPropertyChanged(nameof(IncludeTagDataExtraction));
            }
        }
        #endregion
    }
}
